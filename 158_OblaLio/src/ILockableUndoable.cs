/*
 * An undoable that can be locked, the lock handed back as an IDisposable.
 */
using System;

namespace OblaLio {
	public interface ILockableUndoable : IUndoable {
		IDisposable Lock();
	}
}
