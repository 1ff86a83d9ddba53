/*
 * Writes binary values into a byte buffer and hands them to the stream in blocks. Each Write
 * reserves space with Reserve, which flushes the buffered bytes first when the value would not
 * fit, then stores the value in the machine's byte order through a briefly pinned pointer. Bytes
 * stay only in the buffer until Flush or Dispose(true) writes them out.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace OblaLio
{
    public class BinaryStreamWriter : IDisposable
    {
        // Constructors
        public BinaryStreamWriter(System.IO.Stream stream, int bufferSize)
        {
            this.stream = stream;
            this.bufferSize = bufferSize;
            this.buffer = new byte[bufferSize];
        }
        // Methods
        public void Flush()
        {
            // Writes only the used part of the buffer and rewinds offset; nothing is written when
            // the buffer is empty.
            int offset = this.offset;
            if (offset != 0)
            {
                this.stream.Write(this.buffer, 0, offset);
                this.offset = 0;
            }
        }

        /// <summary>
        /// The offset of size more bytes at the end of the buffer, flushed first when they do not fit.
        /// </summary>
        private int Reserve(int size)
        {
            // Example: a 16-byte buffer holding 14 bytes cannot take a 4-byte int, so the 14 bytes
            // are flushed and the int lands at offset 0, leaving offset at 4.
            if (this.offset + size > this.buffer.Length)
                this.Flush();
            int at = this.offset;
            this.offset += size;
            return at;
        }

        public unsafe void Write(int value)
        {
            fixed (byte* p = &this.buffer[Reserve(4)])
                *(int*)p = value;
        }

        public unsafe void Write(float value)
        {
            fixed (byte* p = &this.buffer[Reserve(4)])
                *(float*)p = value;
        }

        public unsafe void Write(double value)
        {
            fixed (byte* p = &this.buffer[Reserve(8)])
                *(double*)p = value;
        }

        public unsafe void Write(short value)
        {
            fixed (byte* p = &this.buffer[Reserve(2)])
                *(short*)p = value;
        }

        public unsafe void Write(ushort value)
        {
            fixed (byte* p = &this.buffer[Reserve(2)])
                *(ushort*)p = value;
        }

        private void OnDispose()
        {
            this.Flush();
            this.OnFinalize();
        }

        private void OnFinalize()
        {
            this.offset = 0;
            this.stream = null;
            this.buffer = null;
        }

        #region Proper dispose logic
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Flushing first matters because OnFinalize drops the buffer and stream, so any
                // bytes still buffered would be lost.
                this.Flush();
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
        private int offset;
        private int bufferSize;
    }
}
