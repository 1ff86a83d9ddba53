/*
 * Event arguments for a redo request: a handler sets Args.Action, and the raiser reads it back
 * after the event returns.
 */
using System;

namespace OblaLio.Api.V23
{
    /// <exclude/>
    [Serializable]
    public class GetRedoEventArgs : EventArgs
    {
        /// <exclude/>
        internal GetRedoArgs Args { get; }

        /// <exclude/>
        internal GetRedoEventArgs()
        {
            Args = new GetRedoArgs();
        }
    }

    /// <exclude/>
    internal class GetRedoArgs : MarshalByRefObject
    {
        /// <exclude/>
        internal InnerUndoAction Action { get; set; }
    }
}
