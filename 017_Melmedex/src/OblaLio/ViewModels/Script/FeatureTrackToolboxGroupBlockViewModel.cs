/*
 * A toolbox entry for a group block in a feature track. It turns off dropping, dragging,
 * selection, info, children and script-change handling by returning fixed values and ignoring
 * setters. It reports itself as a variable block that is not added to the interpreter. The only
 * live state is its options panel, which follows the inherited Expanded flag.
 */
using System.Collections.Generic;
using OblaLio.Scripting;
using RalvoLio.ViewModels.Script;
using Melmedex.HistoryTracking.Actions;

namespace OblaLio.ViewModels.Script
{
    class FeatureTrackToolboxGroupBlockViewModel : Melmedex.HistoryTracking.ViewModels.FeatureTrackGroupBlockViewModel, Melmedex.HistoryTracking.ViewModels.IOblaLioToolboxGroupBlockViewModel, IFeatureTrackToolBlockViewModel
    {
        public FeatureTrackToolboxGroupBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker)
            : base(manager, moniker, false)
        { }
        public override string BlockIdText => string.Empty;
        public override bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
        {
            return false;
        }
        public override UndoState DisplayState => UndoState.Normal;
        public override void OnScriptChanged(ScriptChangedArgs args)
        {
        }
        /// <summary>
        /// The setter discards the value, so ShowDrop reads false however the view sets it.
        /// </summary>
        public override bool ShowDrop
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public override bool HasInfo => false;
        public override bool JustOptions => true;
        public override bool HasChildren => false;
        public override bool ShowFullOptions => false;
        /// <summary>
        /// Options visibility is stored in Expanded. The setter raises a ShowOptions notification
        /// so bindings to this name refresh along with Expanded.
        /// </summary>
        public override bool ShowOptions
        {
            get
            {
                return Expanded;
            }
            set
            {
                Expanded = value;
                Notify("ShowOptions");
            }
        }
        /// <summary>
        /// Selected and CanDrag both ignore writes and stay false, so the toolbox entry can't be
        /// selected or dragged.
        /// </summary>
        public override bool Selected
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public override bool IsVariableBlock => true;
        public override bool CanDrag
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public override bool AddBlockToInterpreter => false;
        public bool FromToolbox => true;
    }
}
