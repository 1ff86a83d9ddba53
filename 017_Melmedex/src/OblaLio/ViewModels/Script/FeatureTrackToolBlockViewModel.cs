/*
 * A group block view model for tools whose FromToolbox flag is fixed at construction from
 * viewOnly. With the flag set, the block acts as a toolbox entry. It shows no block id, rejects
 * drops, reports the Normal undo state, stays draggable without a drag button while previewing,
 * and reports that it should not be initialized. Once a run completes, the base handles the given
 * undo steps and each direct child block then gets its own run-complete call.
 */
using System.Linq;
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script.ReplayData.V2;

namespace OblaLio.ViewModels.Script
{
    internal class FeatureTrackToolBlockViewModel : FeatureTrackGroupBlockViewModel, IOblaLioFeatureTrackToolBlockViewModel
    {
        public FeatureTrackToolBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool viewOnly)
            : base(manager, moniker, viewOnly)
        {
            FromToolbox = viewOnly;
        }

        public override string BlockIdText
        {
            get
            {
                if (FromToolbox)
                    return string.Empty;

                return base.BlockIdText;
            }
        }

        public override bool CanDrop(System.Collections.Generic.IList<IFeatureTrackBlockViewModel> items)
        {
            return !FromToolbox && base.CanDrop(items);
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayToolData(this);
        }

        public override void OnRunComplete(IFeatureTrackUndoStep tempStep, IFeatureTrackUndoStep undoStep, bool onCreate)
        {
            base.OnRunComplete(tempStep, undoStep, onCreate);

            // Only direct children that are FeatureTrackBlockViewModel instances are visited, and
            // any other child types are skipped.
            foreach (var child in Children.OfType<FeatureTrackBlockViewModel>())
            {
                // Each child gets two new empty steps rather than tempStep and undoStep, so the
                // caller's steps reach only the base.
                child.OnRunComplete(new EmptyFeatureTrackUndoStep(true),
                    new EmptyFeatureTrackUndoStep(true), onCreate);
            }
        }

        public override UndoState DisplayState
        {
            get
            {
                if(FromToolbox)
                    return UndoState.Normal;

                return base.DisplayState;
            }
        }

        public bool FromToolbox { get; }

        public override bool Previewing
        {
            get { return base.Previewing;}
            set
            {
                // The base setter runs first, so the drag settings below are applied after
                // whatever it changes.
                base.Previewing = value;

                if(!FromToolbox)
                    return;

                CanDrag = true;
                ShowDragButton = false;
            }
        }

        public override UndoState State
        {
            get
            {
                if (FromToolbox)
                    return UndoState.Normal;

                return base.State;
            }
            set { base.State = value; }
        }

        /// <summary>
        /// The explicit interface version repeats the toolbox rule, so callers going through
        /// IFeatureTrackBlockViewModel also see Normal.
        /// </summary>
        UndoState IFeatureTrackBlockViewModel.DisplayState
        {
            get
            {
                if (FromToolbox)
                    return UndoState.Normal;

                return base.DisplayState;
            }
        }

        public override bool IsVariableBlock
        {
            get
            {
                // This is true only when Block is an IReadonlyScriptBlock with a non-null return
                // type. Any other block type, or a null Block, gives false.
                return (this.Block as IReadonlyScriptBlock)?.__ReturnType != null;
            }
        }

        public bool ShouldInitialize => !FromToolbox;

    }
}
