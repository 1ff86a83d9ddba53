using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    /// <summary>
    /// Reads a stream through a pinned buffer that is filled once on construction.
    /// </summary>
    public class BinaryStreamReader : IDisposable
    {
        private Stream stream;
        private byte[] buffer;
        private GCHandle gch;

        private unsafe byte* ptr;

        private long length;
        private int offset;
        private int bufferSize;

        public unsafe BinaryStreamReader(Stream stream, int bufferSize)
        {
            this.stream = stream;
            // Stream.Length requires a seekable stream.
            long length = stream.Length;
            this.length = length;
            this.bufferSize = bufferSize;
            // Only the array is clamped. The bufferSize field keeps the requested size.
            if (bufferSize > length)
                bufferSize = (int)length;
            var buffer = new byte[bufferSize];
            this.buffer = buffer;
            // Pinning keeps ptr valid until ReleaseBuffer frees the handle.
            gch = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            var intPtr = gch.AddrOfPinnedObject();
            ptr = (byte*)intPtr.ToPointer();
            stream.Read(buffer, 0, bufferSize);
            // length counts the bytes left in the stream. For example, a 1000-byte stream with a
            // requested size of 4096 gives a 1000-byte array and 0 remaining.
            this.length = this.length - (long)bufferSize;
        }

        private unsafe void ReleaseBuffer()
        {
            // The ptr check makes repeat calls no-ops, because freeing the handle twice would
            // throw.
            if (ptr != null)
            {
                ptr = (byte*)0;
                gch.Free();
                stream = null;
                buffer = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseBuffer();
                return;
            }
            ReleaseBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
