/*
 * Internal: detaches the redo marks as a tuple of an UndoStep list and a map of marks per
 * IBranchableUndoable, or removes them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio
{
	internal interface IReplayUndoStack
	{
        Tuple<List<UndoStep>, IDictionary<IBranchableUndoable, OblaLio.Collections.LazyList<BasicUndoMark>>> DetachRedoMarks();

        void RemoveRedoMarks();
    }
}
