/*
 * Event data that holds the document passed to handlers of CommandUpdateShareTopology.
 */
using System;

namespace OblaLio.SessionCore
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
