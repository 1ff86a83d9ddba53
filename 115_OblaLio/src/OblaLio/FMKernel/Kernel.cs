/*
 * Exposes static calls that start and stop the native kernel, each returning the native routine's
 * bool result unchanged. Instances keep no state: their constructor, dispose and finalize hooks
 * are empty.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace OblaLio.FMKernel
{
    public class Kernel : IDisposable
    {
        // Constructors
        public Kernel()
        {
        }

        private void OnDispose()
        {
        }

        private void OnFinalize()
        {
        }

        // Methods
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Start([MarshalAs(UnmanagedType.U1)] bool option)
        {
            // Passes the flag to the native start routine and returns its result unchanged.
            return global::Module1.StartKernel(option);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Stop()
        {
            // Always passes true to the native stop routine; Stop takes no parameter to change
            // that flag.
            return global::Module1.StopKernel(true);
        }

        #region Proper dispose logic
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        #endregion

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
