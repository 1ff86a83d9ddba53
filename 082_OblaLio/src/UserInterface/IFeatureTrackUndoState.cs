using System;
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Snapshot of a block's undo state, along with its neighbouring blocks in the track.
    /// </summary>
    public interface IFeatureTrackUndoState
    {
        bool RegenerateRequired { get; }
        string BlockState { get; }
        string ModelState { get; }

        IFeatureTrackUndoStep ModelStep { get; }
        IFeatureTrackUndoStep ModelTemp { get; }

        IFeatureTrackUpdateable PreviousBlock { get; }
        IFeatureTrackUpdateable NextBlock { get; }
        IFeatureTrackUpdateable Block { get; }

        /// <summary>
        /// The callback receives the undo steps to replay when redo is prepared.
        /// </summary>
        void PrepareRedo(Action<IList<IFeatureTrackUndoStep>> undo);
        /// <summary>
        /// When keepUndo is true (the default), the existing undo step is kept instead of being replaced.
        /// </summary>
        void UpdateModel(string newModelState, bool keepUndo = true);
        /// <summary>
        /// With force set, the model state is cleared without the usual checks. With
        /// preservePostState set, only the model state and its undo step are cleared: the temporary
        /// steps kept around the block stay.
        /// </summary>
        void ClearModelState(bool force = false, bool preservePostState = false);

        /// <summary>
        /// Folds the temporary step and the model step into the last undo entry, so they count as
        /// one.
        /// </summary>
        void MergeToLast(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep modelStep);
    }
}
