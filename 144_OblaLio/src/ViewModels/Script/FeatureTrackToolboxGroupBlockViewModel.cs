/*
 * Presents a toolbox group as an options-only block. It reports no children, no info and no id
 * text, always displays as active, and ignores script changes. It refuses drops, dragging and
 * selection by returning false from those properties and discarding their setters.
 */
using System.Collections.Generic;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script
{
    internal class FeatureTrackToolboxGroupBlockViewModel : FeatureTrackGroupBlockViewModel, IOblaLioToolboxGroupBlockViewModel
    {
        #region Constructors

        public FeatureTrackToolboxGroupBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker) : base(manager, moniker, false)
        {
        }

        #endregion

        public override string BlockIdText => string.Empty;

        public override bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
        {
            return false;
        }

        public override UndoState DisplayState => UndoState.ActiveState;

        /// <summary>
        /// Empty override, so script changes never reach the base handling.
        /// </summary>
        public override void OnScriptChanged(ScriptChangedArgs args)
        {

        }

        public override bool ShowDrop
        {
            get { return false; }
            set { }
        }

        public override bool HasInfo => false;

        public override bool JustOptions => true;

        public override bool HasChildren => false;

        public override bool ShowFullOptions => false;

        /// <summary>
        /// Showing options is the same as being expanded; setting it sets Expanded and raises a
        /// ShowOptions change.
        /// </summary>
        public override bool ShowOptions
        {
            get { return Expanded; }
            set
            {
                Expanded = value;
                Notify("ShowOptions");
            }
        }
        public override bool Selected { get => false; set { } }

        public override bool IsVariableBlock => true;

        public override bool CanDrag { get => false; set { } }

        /// <summary>
        /// Kept out of the interpreter, while IsVariableBlock and FromToolbox are always true.
        /// </summary>
        public override bool AddBlockToInterpreter => false;

        public bool FromToolbox => true;

    }
}
