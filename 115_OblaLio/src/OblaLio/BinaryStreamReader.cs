using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace OblaLio
{
    /// <summary>
    /// Reads a stream through one pinned buffer; the buffer address stays fixed until Dispose frees
    /// the pin.
    /// </summary>
    public class BinaryStreamReader : IDisposable
    {
        // Constructors
        public unsafe BinaryStreamReader(System.IO.Stream stream, int bufferSize)
        {
            this.stream = stream;
            long length = stream.Length;
            this.length = length;
            this.bufferSize = bufferSize;
            // A stream shorter than the buffer shrinks the array to its length, so a 100-byte
            // stream with a 4096 request allocates 100 bytes.
            if (bufferSize > length)
            {
                bufferSize = (int)length;
            }
            byte[] arr = new byte[bufferSize];
            this.buffer = arr;
            GCHandle gch = GCHandle.Alloc(arr, GCHandleType.Pinned);
            this.gch = gch;
            IntPtr data = gch.AddrOfPinnedObject();
            this.data = (byte*)data.ToPointer();
            stream.Read(this.buffer, 0, bufferSize);
            // Length now counts the bytes still left in the stream after the first fill.
            this.length -= (long)bufferSize;
        }

        private void OnDispose()
        {
            this.OnFinalize();
        }

        private unsafe void OnFinalize()
        {
            // The null check makes a second dispose a no-op, so the handle is freed once.
            if (this.data != null)
            {
                this.data = null;
                this.gch.Free();
                this.stream = null;
                this.buffer = null;
            }
        }

        #region Proper dispose logic

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.OnFinalize();
            }
            else
            {
                this.OnFinalize();
            }
        }
        #endregion

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        // Fields
        private System.IO.Stream stream;
        private byte[] buffer;
        private System.Runtime.InteropServices.GCHandle gch;
        private unsafe byte* data;
        private long length;
        private int offset;
        private int bufferSize;
    }
}
