/*
 * Declares VertexShader and PixelShader with the same dispose shape and no fields. Dispose() calls
 * Dispose(true) and suppresses finalization; the true path runs DisposeManaged and the false path
 * runs DisposeUnmanaged.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    public class VertexShader : IDisposable
    {
        private void DisposeManaged() {}
        private void DisposeUnmanaged() {}

        public VertexShader() {}

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Each path runs one helper and returns; the managed helper is reached only through
            // Dispose(), since the class declares no finalizer.
            if (A_0)
            {
                DisposeManaged();
                return;
            }
            DisposeUnmanaged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public class PixelShader : IDisposable
    {
        private void DisposeManaged() {}
        private void DisposeUnmanaged() {}

        public PixelShader() {}

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                DisposeManaged();
                return;
            }
            DisposeUnmanaged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
