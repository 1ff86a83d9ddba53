/*
 * Wraps a native vertex buffer pointer; Dispose() calls Dispose(true), which reaches
 * DisposeUnmanaged, where the native buffer is deleted once and the pointer nulled so repeated
 * disposal is harmless.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace DxWrapper.Direct3D
{
    public partial class VertexBuffer : System.IDisposable
    {
        public int m_size;
        internal unsafe CNativeVertexBuffer* m_ptNative;

        public int Size
        {
            get
            {
                return this.m_size;
            }
        }

        /// <summary>
        /// Takes no size, so Size reads 0 unless the public m_size field is assigned afterwards.
        /// </summary>
        internal unsafe VertexBuffer(CNativeVertexBuffer* A_0)
        {
            this.m_ptNative = A_0;
            this.m_size = 0;
        }
        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Either flag value reaches DisposeUnmanaged, so both paths free the native buffer.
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
                CNativeVertexBuffer.Delete(this.m_ptNative);
                this.m_ptNative = null;
            }
        }
    }

}
