/*
 * Reads binary values from a stream through a pinned byte buffer, so each Read method can
 * reinterpret bytes at a raw pointer instead of copying them. The constructor fills the buffer
 * once; Take then hands out slices, sliding leftover bytes to the front and topping the buffer up
 * when a request runs past what is filled. The stream, buffer, pin and pointer stay live until
 * Dispose frees the pin, and no Read call may follow that.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace OblaLio
{
    public class BinaryStreamReader : IDisposable
    {
        // Constructors
        public unsafe BinaryStreamReader(System.IO.Stream stream, int bufferSize)
        {
            this.stream = stream;
            long length = stream.Length;
            this.length = length;
            this.bufferSize = bufferSize;
            // Clamps only the local copy, so a short stream gets a buffer no larger than itself: a
            // 100-byte stream with bufferSize 4096 gets a 100-byte buffer and this.length drops to
            // 0.
            if (bufferSize > length)
            {
                bufferSize = (int)length;
            }
            byte[] arr = new byte[bufferSize];
            this.buffer = arr;
            // Pinning keeps the array from moving, so the raw pointer in data stays valid until
            // the handle is freed.
            GCHandle gch = GCHandle.Alloc(arr, GCHandleType.Pinned);
            this.gch = gch;
            IntPtr data = gch.AddrOfPinnedObject();
            this.data = (byte*)data.ToPointer();
            stream.Read(this.buffer, 0, bufferSize);
            this.filled = bufferSize;
            this.length -= (long)bufferSize;
        }

        /// <summary>
        /// The next size bytes of the stream, in the buffer. When fewer are left in the buffer, the unread bytes move
        /// to its start and the rest of it is filled from the stream; past the stream's end, EndOfStreamException.
        /// </summary>
        private unsafe byte* Take(int size)
        {
            if (this.offset + size > this.filled)
            {
                // Example: with filled 8, offset 6 and size 4, the 2 unread bytes move to the
                // front, then up to 6 more are read before the value is served from offset 0.
                int left = this.filled - this.offset;
                Buffer.BlockCopy(this.buffer, this.offset, this.buffer, 0, left);
                this.filled = left;
                while (this.filled < this.buffer.Length && this.length > 0)
                {
                    // Asks for no more than the buffer's free space or the bytes still left in the
                    // stream, whichever is smaller.
                    int read = this.stream.Read(this.buffer, this.filled, (int)Math.Min(this.buffer.Length - this.filled, this.length));
                    if (read <= 0)
                        break;
                    this.filled += read;
                    this.length -= read;
                }
                this.offset = 0;
                if (size > this.filled)
                    throw new System.IO.EndOfStreamException();
            }
            byte* p = this.data + this.offset;
            this.offset += size;
            return p;
        }

        public unsafe int ReadInt32()
        {
            // Bytes are taken in the machine's byte order; every Read method advances offset by
            // its own size through Take.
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

        private void OnDispose()
        {
            this.OnFinalize();
        }

        private unsafe void OnFinalize()
        {
            // The null check lets the release happen once, so a second Dispose does not free the
            // handle again.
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
        /// <summary>
        /// Bytes of the stream not yet copied into the buffer; Take stops refilling when it reaches
        /// zero.
        /// </summary>
        private long length;
        private int offset;
        private int bufferSize;
        // The bytes of the buffer that hold stream data.
        private int filled;
    }
}
