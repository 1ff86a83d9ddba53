/*
 * Event data that keeps its byte payload in a MarshalByRefObject, so handlers in other application
 * domains share a single holder.
 */
using System;

namespace OblaLio.Api.V19
{
    [Serializable]
    public class DataEventArgs : EventArgs
    {
        internal DataArgs Args { get; }

        internal DataEventArgs()
        {
            Args = new DataArgs();
        }
    }

    internal class DataArgs : MarshalByRefObject
    {
        internal byte[] Data { get; set; }
    }
}
