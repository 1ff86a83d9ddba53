using System;

namespace OblaLio {
	/// <summary>
	/// Steps of undo and recovery that work on any undoable: its lock, a mark of its current state,
	/// and moving it back to a mark or to its beginning.
	/// </summary>
	public static class UndoHelper {
		/// <summary>
		/// Locks an undoable that can be locked; null (nothing to dispose) for one that cannot.
		/// </summary>
		public static IDisposable LockIfLockable(IUndoable undoable) {
			ILockableUndoable lockable = undoable as ILockableUndoable;
			return lockable == null ? null : lockable.Lock();
		}

		/// <summary>
		/// A new mark of the undoable's state as it stands now.
		/// </summary>
		public static IUndoMark GetUndoMark(IUndoable undoable) {
			return undoable.CreateUndoMark();
		}

		/// <summary>
		/// The mark to record an undo action with: the recovery mark when there is one, else a new
		/// mark of the undoable's state now. False when there is no usable mark.
		/// </summary>
		public static bool CreateUndoMarkFromRecoveryMarkIfNeeded(IUndoable undoable, IUndoMark recoveryMark, out IUndoMark undoMarkToUse) {
			undoMarkToUse = recoveryMark ?? undoable.CreateUndoMark();
			return undoMarkToUse != null && !undoMarkToUse.IsDeleted;
		}

		/// <summary>
		/// Moves the undoable back to the mark; false when it did not move (no usable mark of
		/// this undoable, or it stands at the mark already).
		/// </summary>
		public static bool RecoverToMark(IUndoable undoable, IUndoMark mark) {
			if (mark == null || mark.IsDeleted || !undoable.DoesContainUndoMark(mark))
				return false;
			if (undoable.CompareOrderOfMark(undoable.CurrentUndoMark, mark) == 0)
				return false;
			undoable.GotoMark(mark);
			return true;
		}

		/// <summary>
		/// Moves the undoable back to its root mark, the state it started from.
		/// </summary>
		public static void RecoverToBeginning(IUndoable undoable) {
			RecoverToMark(undoable, undoable.RootMark);
		}
	}
}
