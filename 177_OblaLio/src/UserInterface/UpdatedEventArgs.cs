/*
 * Event data saying whether an update came from a do, an undo or a redo.
 */
using System;

namespace OblaLio.UserInterface
{
	public class UpdatedEventArgs : EventArgs
	{
		readonly UpdatedOriginator originator;

		public UpdatedEventArgs(UpdatedOriginator originator)
		{
			this.originator = originator;
		}

		public UpdatedOriginator Originator
		{
			get { return originator; }
		}
	}
}
