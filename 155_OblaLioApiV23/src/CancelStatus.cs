using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The cancel flag that a CancelHandler receives (as V19's): derives from MarshalByRefObject so
    /// a cancel set by an add-in in another domain reaches the forwarder that copies it back to the
    /// program's status. Once set it never resets.
    /// </summary>
    public class CancelStatus : MarshalByRefObject
    {
        public void Cancel()
        {
            this.IsCanceled = true;
        }

        public bool IsCanceled { get; private set; }
    }
}
