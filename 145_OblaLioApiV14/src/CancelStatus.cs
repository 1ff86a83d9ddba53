/*
 * Cancel sets a flag once; IsCanceled then stays true, with no way to reset it.
 */
using System;

namespace OblaLio.Api.V14
{
    public class CancelStatus : MarshalByRefObject
    {
        public void Cancel()
        {
            this.IsCanceled = true;
        }

        public bool IsCanceled { get; private set; }
    }
}
