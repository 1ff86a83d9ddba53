using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    /// <summary>
    /// Reads a stream through a pinned buffer that is filled on construction and refilled as the reads reach its end.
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
        // The bytes of the buffer that hold stream data.
        private int filled;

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
            filled = bufferSize;
            // length counts the bytes left in the stream. For example, a 1000-byte stream with a
            // requested size of 4096 gives a 1000-byte array and 0 remaining.
            this.length = this.length - (long)bufferSize;
        }

        /// <summary>
        /// The next size bytes of the stream, in the buffer. When fewer are left in the buffer, the unread bytes move
        /// to its start and the rest of it is filled from the stream; past the stream's end, EndOfStreamException.
        /// </summary>
        private unsafe byte* Take(int size)
        {
            if (offset + size > filled)
            {
                int left = filled - offset;
                Buffer.BlockCopy(buffer, offset, buffer, 0, left);
                filled = left;
                while (filled < buffer.Length && length > 0)
                {
                    int read = stream.Read(buffer, filled, (int)Math.Min(buffer.Length - filled, length));
                    if (read <= 0)
                        break;
                    filled += read;
                    length -= read;
                }
                offset = 0;
                if (size > filled)
                    throw new EndOfStreamException();
            }
            byte* p = ptr + offset;
            offset += size;
            return p;
        }

        public unsafe int ReadInt32()
        {
            return *(int*)Take(4);
        }

        public unsafe double ReadDouble()
        {
            return *(double*)Take(8);
        }

        public unsafe float ReadSingle()
        {
            return *(float*)Take(4);
        }

        public unsafe ushort ReadUInt16()
        {
            return *(ushort*)Take(2);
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
