using System;

using Melmedex.Common.Interop.ComDefinedInterfacesLib;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Wrapper class for COM interface for proper unmanaged resource disposure
    /// </summary>
    public class StreamWrapper : IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Managed property for easy communication with Melmedex API
        /// </summary>
        /// <value> IAnsStream interface to Melmedex </value>
        public IAnsStream Stream { get; set; }

        /// <summary>
        /// Conctructor for the <see cref="SyreNor.Utilities.StreamWrapper"/>
        /// </summary>
        /// <param name="stream"></param>
        public StreamWrapper(IAnsStream stream)
        {
            Stream = stream;
        }

        /// <summary>
        /// Unmanaged resource release
        /// </summary>
        private void ReleaseUnmanagedResources()
        {
            // The flag limits the release to one call, so Dispose followed by the finalizer, or
            // repeated Dispose calls, never release the COM reference twice.
            if (!_disposed)
            {
                if (Stream != null)
                {
                    // Whatever Stream holds at the first release is released, including a value
                    // assigned through the setter after construction; any other managed reference
                    // to that same wrapper object becomes unusable afterwards.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Stream);
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// <see cref="System.IDisposable"/> resource release
        /// </summary>
        /// <param name="disposing">Indicates if <see cref="SyreNor.Utilities.StreamWrapper.Dispose(bool)"/> has been deliberately called</param>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Disposure of the object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once disposed explicitly, the finalizer is skipped; it would only find the flag
            // already set.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposure in case <see cref="SyreNor.Utilities.StreamWrapper.Dispose()"/> is not called by user
        /// </summary>
        ~StreamWrapper()
        {
            Dispose(false);
        }
    }
}
