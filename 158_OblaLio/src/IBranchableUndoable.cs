/*
 * An undoable history whose future marks can be detached, reattached or removed.
 */
using OblaLio.Collections;

namespace OblaLio{
	public interface IBranchableUndoable : IUndoable {
		void RemoveFutureMarks();
		void ReattachFutureMarks( LazyList<BasicUndoMark> futureMarks );
		LazyList<BasicUndoMark> DetachFutureMarks();
	}
}
