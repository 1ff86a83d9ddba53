using System;
using OblaLio.Api.V19.Extensibility;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Provides data for the GetRedoEvent.
    /// </summary>
    [Serializable]
    public class GetRedoEventArgs : EventArgs
    {
        /// <summary>
        /// Forwarders read the add-in's choice from this object after the handlers run.
        /// </summary>
        internal GetRedoArgs Args { get; private set; }

        internal GetRedoEventArgs()
        {
            // Always created here, so Args is never null for code reading it after the event.
            Args = new GetRedoArgs();
        }
    }

    /// <summary>
    /// Holds add-in defined arguments from the GetRedoEvent.
    /// </summary>
    internal class GetRedoArgs : MarshalByRefObject
    {
        /// <summary>
        /// Set this to an <see cref="InnerUndoAction"/> that will be used if the end user redoes.
        /// </summary>
        internal InnerUndoAction Action { get; set; }
    }
}
