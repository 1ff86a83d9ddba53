/*
 * Gathers bytes in a byte array of bufferSize bytes and passes them to the wrapped stream in one
 * Write call when Flush runs. offset counts the bytes waiting in the array. Both dispose paths
 * flush but do not close the stream.
 */
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    public class BinaryStreamWriter : IDisposable
    {
        private Stream stream;
        private byte[] buffer;
        private int offset;
        private int bufferSize;

        public BinaryStreamWriter(Stream stream, int bufferSize)
        {
            this.stream = stream;
            this.bufferSize = bufferSize;
            buffer = new byte[bufferSize];
        }

        public void Flush()
        {
            int offset = this.offset;
            // With nothing buffered no Write is issued; resetting offset afterwards lets the array
            // be reused from its start.
            if (offset != 0)
            {
                stream.Write(buffer, 0, offset);
                this.offset = 0;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                Flush();
                return;
            }
            Flush();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
