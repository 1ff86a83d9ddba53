using System;
using System.Threading;

namespace OblaLioPlugInBase
{
    /// <summary> 
    /// Class that encapsulates a resource
    /// </summary>
    public class AddInGateKeeper : IDisposable
    {
        /// <summary> 
        /// A counter used to keep track of whether a resource is busy
        /// </summary>
        private static long busy = 0;

        /// <summary>
        /// Check to see if the resource is busy. When 
        /// busy is incremented by one it means that 
        /// the resources has been requested. To release
        /// the resource invoke the Dispose() method.
        /// </summary>
        public AddInGateKeeper()
        {
            // Atomically increment the value of busy counter by one to
            // indicate that the resource has been requested
            Interlocked.Increment(ref busy);
        }

        /// <summary>
        /// Release the resource for other People to use.
        /// </summary>
        public void Dispose()
        {
            // Atomically decrement the value of busy counter by one to
            // indicate that the resource has been free. 
            Interlocked.Decrement(ref busy);
        }

        /// <summary>
        /// Return true if the resource is busy. If the value of busy counter
        /// is greater than 0, that means the resource still remain busy.
        /// </summary>
        public static bool Busy
        {
            // The counter is static, so every instance in this application domain shares it; any
            // undisposed instance keeps this true, and disposing one instance twice drops the
            // count below its true value.
            get
            {
                // Atomically get the value of busy counter.
                return Interlocked.Read(ref busy) != 0;
            }
        }
    }
}
