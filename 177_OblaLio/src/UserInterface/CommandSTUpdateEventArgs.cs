/*
 * Event data carrying one document, set once by the constructor.
 */
using System;

namespace OblaLio.UserInterface
{
	public class CommandSTUpdateEventArgs : EventArgs
	{
		public CommandSTUpdateEventArgs(IDocument document)
		{
			this.Document = document;
		}

		public IDocument Document { get; private set; }
	}
}
