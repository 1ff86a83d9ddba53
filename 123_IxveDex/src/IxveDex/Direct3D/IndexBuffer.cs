/*
 * Wraps a native index buffer pointer together with the size given at construction. Dispose()
 * calls Dispose(true), which reaches DisposeUnmanaged; that deletes the native buffer once and
 * nulls the pointer, so later calls free nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace DxWrapper.Direct3D
{
    public partial class IndexBuffer : System.IDisposable
    {
        /// <summary>
        /// Public and writable, so Size reports whatever was last stored here, not a value read
        /// from the native buffer.
        /// </summary>
        public int m_size;
        internal unsafe CNativeIndexBuffer* m_ptNative;

        public int Size
        {
            get
            {
                return this.m_size;
            }
        }

        /// <summary>
        /// Stores the pointer as given; disposing later passes it to CNativeIndexBuffer.Delete.
        /// </summary>
        internal unsafe IndexBuffer(CNativeIndexBuffer* ptNative, int size)
        {
            this.m_size = size;
            this.m_ptNative = ptNative;
        }

        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Both branches end in DisposeUnmanaged, so the flag does not change what is released.
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        /// <summary>
        /// Releases the native buffer and frees its block; a second call finds nothing to free.
        /// </summary>
        private unsafe void DisposeUnmanaged()
        {
            if (this.m_ptNative != null)
            {
                CNativeIndexBuffer.Delete(this.m_ptNative);
                this.m_ptNative = null;
            }
        }
    }
}
