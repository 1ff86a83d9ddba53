/*
 * Undo history contracts. Actions apply and yield their redo action, and marks stand for points in
 * the history. An undoable creates, visits, compares, deletes and recovers marks, and opens
 * transactions. A provider walks its undoables.
 */
using System.Collections.Generic;

namespace OblaLio {
	public interface IUndoAction {
		IUndoAction GetRedoAction();
		void Apply();
	}
	public interface IUndoMark{
		bool IsEmpty { get; }
		bool IsDeleted { get; }
		int Target { get; }
	}
	public interface IUndoMarkUndoAction : IUndoAction{
		IUndoable Undoable { get; }
		IUndoMark TargetMark { get; }
	}
	public interface IUndoable {
		IUndoMark CreateUndoMark();
		IUndoMark CurrentUndoMark { get; }
		IList<IUndoMark> UndoMarks { get; }
		void GotoMark( IUndoMark mark );
		bool Recover();
		void DeleteMarkAndOlder( IUndoMark mark );
		void DeleteAllMarks( int target, bool force );
		IUndoMark RootMark { get; }
		bool AnyChangesAfterRootMark { get; }
		/// <summary>
		/// Returns a nullable int, so a comparison of two marks may yield no order.
		/// </summary>
		int? CompareOrderOfMark(
				IUndoMark mark1,
				IUndoMark mark2 );
		bool DoesContainUndoMark( IUndoMark mark );
		ITransaction CreateTransaction();
	}
	public interface IUndoableProvider {
		IEnumerable<IUndoable> WalkUndoables( bool activeOnly );
		bool Contains( IUndoable undoable );
	}
}
