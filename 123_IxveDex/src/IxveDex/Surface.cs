/*
 * Wraps a native pixel block of Width by Height pixels at 4 bytes each, tied to the Device that
 * made it. The constructor records the block in the device's surface list. DeleteNative removes it
 * from that list, frees it with Marshal.FreeHGlobal and nulls the pointer, which is what
 * IsDisposed reports. The Lock overloads hand out views over the block with a row stride of Width
 * * 4 bytes.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    public partial class Surface : IDisposable
    {
        public readonly int Width;
        public readonly int Height;
        internal Device m_device;
        internal unsafe void* m_ptNative;

        /// <summary>
        /// True when the surface holds no native surface (as Texture.IsDisposed).
        /// </summary>
        public unsafe bool IsDisposed => m_ptNative == null;

        private unsafe void DisposeManaged()
        {
            if (m_ptNative != null)
            {
                DeleteNative();
            }
        }

        private unsafe void DisposeUnmanaged()
        {
            if (m_ptNative != null)
            {
                DeleteNative();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool Lock(Rectangle? rect, LockFlags flags, out GraphicsBufferG32R32 buffer)
        {
            if (rect != null)
            {
                var rect2 = rect.Value;
            }
            buffer = new GraphicsBufferG32R32(null, 0);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool Lock(Rectangle? rect, LockFlags flags, out GraphicsBufferR32 buffer)
        {
            if (rect != null)
            {
                var rect2 = rect.Value;
            }
            buffer = new GraphicsBufferR32(null, 0);
            return false;
        }

        /// <summary>
        /// The block must be memory that Marshal.FreeHGlobal can free, since DeleteNative releases
        /// it that way; the same pointer is the key later used to remove it from
        /// m_device.m_surfaces.
        /// </summary>
        internal unsafe Surface(Device device, int width, int height, void* ptNative)
        {
            m_device = device;
            Width = width;
            Height = height;
            m_ptNative = ptNative;
            device.Add(device.m_surfaces, ptNative);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both paths free the block only while the pointer is still set, so a second Dispose
            // finds it null and does nothing.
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

        /// <summary>
        /// Takes the surface out of the device's list and frees its native block.
        /// </summary>
        internal unsafe void DeleteNative()
        {
            // Removal uses m_ptNative as the key, so it must happen before the pointer is cleared.
            if (m_device != null)
                m_device.Remove(m_device.m_surfaces, m_ptNative);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(m_ptNative));
            // Clearing both fields turns IsDisposed true and makes the null checks in the dispose
            // helpers skip any later free.
            m_ptNative = null;
            m_device = null;
        }

        /// <summary>
        /// The surface's pixels, 4 bytes each, rows of Width * 4 bytes; valid until Unlock.
        /// </summary>
        public unsafe virtual GraphicsBuffer Lock(Rectangle? rect, LockFlags flags)
        {
            // Size and stride follow from 4 bytes per pixel: a 3 by 2 surface gives 3 * 2 * 4 = 24
            // bytes and a 12-byte row stride.
            return new GraphicsBuffer(m_ptNative, Width * Height * 4, Width * 4);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool Lock(Rectangle? rect, LockFlags flags, out GraphicsBufferRGBA buffer)
        {
            // True only while the block exists; after disposal the buffer holds a null pointer and
            // the call returns false.
            buffer = new GraphicsBufferRGBA((RGBA*)m_ptNative, Width * 4);
            return m_ptNative != null;
        }

        /// <summary>
        /// The surface's pixels as 16-bit texels; rows of Width * 4 bytes as the memory holds them, valid until Unlock.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool Lock(Rectangle? rect, LockFlags flags, out GraphicsBufferR16 buffer)
        {
            buffer = new GraphicsBufferR16((short*)m_ptNative, Width * 4);
            return m_ptNative != null;
        }

        public virtual void Unlock()
        {
        }
    }
}
