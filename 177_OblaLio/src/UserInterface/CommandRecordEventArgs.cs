/*
 * Event data carrying one command, which only the constructor sets.
 */
using System;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
	public class CommandRecordEventArgs : EventArgs
	{
		public CommandRecordEventArgs(ICommand command)
		{
			this.Command = command;
		}

		public ICommand Command { get; private set; }
	}
}
