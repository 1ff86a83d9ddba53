/*
 * Extends the group block with a toolbox mode. The FromToolbox flag, taken from the constructor's
 * viewOnly, empties the block id text and rejects every drop. It also reports Skipped for State
 * and DisplayState and enables dragging whenever Previewing is set. Without the flag, each of
 * these members defers to the group behaviour. The block persists as ReplayToolData.
 */
namespace OblaLio.ViewModels.Script
{
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using OblaLio.Commands.FeatureTracking;
    using OblaLio.ViewModels.Script.ReplayData.V2;

    #region Using Directives
    using System.Collections.Generic;
    #endregion
    internal sealed class FeatureTrackToolBlockViewModel : FeatureTrackGroupBlockViewModel, IOblaLioFeatureTrackToolBlockViewModel
    {
        /// <summary>
        /// The viewOnly argument also goes to the base as legacyCounter, so toolbox blocks always
        /// use the legacy counter.
        /// </summary>
        public FeatureTrackToolBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool viewOnly) : base(manager, moniker, viewOnly)
        {
            this.FromToolbox = viewOnly;
        }

        public override string BlockIdText
        {
            get
            {
                if (this.FromToolbox)
                {
                    return string.Empty;
                }

                return base.BlockIdText;
            }
        }

        /// <summary>
        /// A toolbox block rejects every drop, even a null list that the group would accept.
        /// </summary>
        public override bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
        {
            if (this.FromToolbox)
            {
                return false;
            }

            return base.CanDrop(items);
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayToolData(this);
        }

        /// <summary>
        /// Both this override and the explicit interface implementation below report Skipped in
        /// toolbox mode, so callers see the same value through the class and through
        /// IFeatureTrackBlockViewModel.
        /// </summary>
        public override UndoState DisplayState
        {
            get
            {
                if (this.FromToolbox)
                {
                    return UndoState.Skipped;
                }

                return base.DisplayState;
            }
        }

        public bool FromToolbox { get; }
        public override bool Previewing
        {
            get => base.Previewing;
            set
            {
                // The value is always stored. In toolbox mode CanDrag is also set to true and
                // ShowDragButton to false on every assignment, whether the value is true or false.
                base.Previewing = value;
                if (!this.FromToolbox)
                {
                    return;
                }
                this.CanDrag = true;
                this.ShowDragButton = false;
            }
        }
        public override UndoState State
        {
            get
            {
                if (this.FromToolbox)
                {
                    return UndoState.Skipped;
                }

                return base.State;
            }
            // The setter passes the value through even in toolbox mode, so the base keeps it while
            // the getter reports Skipped.
            set => base.State = value;
        }
        UndoState IFeatureTrackBlockViewModel.DisplayState => this.FromToolbox ? UndoState.Skipped : base.DisplayState;
        /// <summary>
        /// True only when Block is an IReadonlyScriptBlock with a non-null ReturnType.
        /// </summary>
        public override bool IsVariableBlock => (Block as IReadonlyScriptBlock)?.ReturnType != null;
    }
}
