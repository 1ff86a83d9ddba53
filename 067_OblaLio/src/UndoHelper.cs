using System;

namespace OblaLio
{
	/// <summary>
	/// What the session, the recovery point and transactions do with any <see cref="IUndoable"/>: lock it while its
	/// marks are read or moved, take a mark to recover to, and move it back to a mark.
	/// </summary>
	public static class UndoHelper
	{
		/// <summary>
		/// Locks the undoable when it can be locked; otherwise returns null (a using block takes it).
		/// </summary>
		public static IDisposable LockIfLockable(IUndoable undoable)
		{
			ILockableUndoable lockable = undoable as ILockableUndoable;
			return lockable != null ? lockable.Lock() : null;
		}

		/// <summary>
		/// A new mark of the undoable's state as it is now, to recover to later.
		/// </summary>
		public static IUndoMark GetUndoMark(IUndoable undoable)
		{
			return undoable.CreateUndoMark();
		}

		/// <summary>
		/// The mark to record an undo action with: the recovery mark when there is one, else a new mark of the
		/// undoable's state now. False when there is no usable mark.
		/// </summary>
		public static bool CreateUndoMarkFromRecoveryMarkIfNeeded(IUndoable undoable, IUndoMark recoveryMark, out IUndoMark undoMarkToUse)
		{
			undoMarkToUse = recoveryMark ?? undoable.CreateUndoMark();
			return undoMarkToUse != null && !undoMarkToUse.IsDeleted;
		}

		/// <summary>
		/// Moves the undoable back to the mark. True when it moved; false when it stands at the mark already or the
		/// mark is gone.
		/// </summary>
		public static bool RecoverToMark(IUndoable undoable, IUndoMark mark)
		{
			if (mark == null || mark.IsDeleted || Equals(undoable.CurrentUndoMark, mark))
				return false;
			undoable.GotoMark(mark);
			return true;
		}

		/// <summary>
		/// Moves the undoable back to its first (root) mark.
		/// </summary>
		public static bool RecoverToBeginning(IUndoable undoable)
		{
			return RecoverToMark(undoable, undoable.RootMark);
		}
	}
}
