/*
 * Exposes undo and redo step ids with name lists, the current state id and the next branch id, and
 * an event carrying PositionChangedEventArgs; OnIncrementalPositionChanged takes that type's
 * nested DirectionType.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public interface IReplayUndoManager
    {
        IList<Int32> UndoStepIds { get; }

        IList<String> UndoNames { get; }

        IList<Int32> RedoStepIds { get; }

        IList<String> RedoNames { get; }

        IList<Int32> AllRedoStepIds { get; }

        event EventHandler<PositionChangedEventArgs> IncrementalPositionChanged;

        Int32 CurrentStateId { get; }

        Int32 NextBranchId { get; }

        void AppendToLastBranch();

        void OnIncrementalPositionChanged(PositionChangedEventArgs.DirectionType type);

        void RollAction(Action action);
    }
}
