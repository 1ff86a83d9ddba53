/*
 * Wraps native vertex buffers, index buffers and surfaces in managed objects that a
 * DxWrapper.Device tracks by native pointer. Each wrapper adds its pointer to one of the device's
 * lists when constructed and removes it in DeleteNative, which keeps the device's lists in step
 * with the live wrappers. Disposal follows the Dispose(bool) pattern: the disposing path and the
 * finalizer path both reach DeleteNative while a native pointer is still held, and the base
 * Dispose runs afterward in a finally block. Manager holds a static instance, a resource manager
 * and a WIC imaging factory pointer, and implements IDisposable.
 */
using DxWrapper;
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace D11
{
    public class VertexBuffer : DxWrapper.VertexBuffer
    {
        private void ReleaseManaged() => this.ReleaseNative();

        /// <summary>
        /// A null pointer means DeleteNative has already run, so a second Dispose or a finalizer
        /// run after Dispose does nothing here.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_ptNative == null)
                return;
            this.DeleteNative();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the return inside try skips the finalizer-path block below, but
            // the finally still calls base.Dispose(true), even if ReleaseManaged throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            try
            {
                this.ReleaseNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        public override unsafe bool IsDisposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads the first 8 bytes of the native object. Nonzero means the buffer is still
                // live. Zero means the native object is treated as gone, so the getter tears down
                // this wrapper through DeleteNative and then reports true. Reading this property
                // can therefore unregister and free the buffer.
                CNativeVertexBuffer* mPtNative = (CNativeVertexBuffer*)this.m_ptNative;
                if ((IntPtr)mPtNative != IntPtr.Zero)
                {
                    if (*(long*)mPtNative != 0L)
                        return false;
                    this.DeleteNative();
                }
                return true;
            }
        }

        internal unsafe VertexBuffer(
          DxWrapper.Device device,
          void* ptNative,
          int size)
          : base(device, ptNative, size)
        {
            // If Add throws, registered stays false and the base object is disposed at once, so a
            // half-built wrapper is not left holding the pointer. The exception still propagates
            // to the caller.
            bool registered = false;
            try
            {
                DxWrapper.Device mDevice = this.m_device;
                mDevice.Add(mDevice.m_vBuffers, ptNative);
                registered = true;
            }
            finally
            {
                if (!registered)
                    base.Dispose(true);
            }
        }

        internal unsafe void DeleteNative()
        {
            // Unregisters from the device first, while m_device and m_ptNative still hold valid
            // values. The fields are then cleared before the native calls, so even if those calls
            // throw, ReleaseNative and IsDisposed will see null afterward.
            DxWrapper.Device mDevice = this.m_device;
            mDevice.Remove(mDevice.m_vBuffers, this.m_ptNative);
            CNativeVertexBuffer* ptNative = (CNativeVertexBuffer*)this.m_ptNative;
            this.m_ptNative = null;
            this.m_device = null;
            // A pointer that was already null skips the native cleanup and the free, so only the
            // unregistration and the field clearing take effect.
            if ((IntPtr)ptNative == IntPtr.Zero)
                return;
            Module1.hry(ptNative);
            Module1.delete((void*)ptNative, 16UL);
        }
    }

    public class IndexBuffer : DxWrapper.IndexBuffer
    {
        private void ReleaseManaged() => this.ReleaseNative();

        private unsafe void ReleaseNative()
        {
            if (this.m_ptNative == null)
                return;
            this.DeleteNative();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            try
            {
                this.ReleaseNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        public override unsafe bool IsDisposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Works the same way as VertexBuffer.IsDisposed: a zero first field makes the
                // getter call DeleteNative and return true.
                CNativeIndexBuffer* mPtNative = (CNativeIndexBuffer*)this.m_ptNative;
                if ((IntPtr)mPtNative != IntPtr.Zero)
                {
                    if (*(long*)mPtNative != 0L)
                        return false;
                    this.DeleteNative();
                }
                return true;
            }
        }

        internal unsafe IndexBuffer(
          DxWrapper.Device device,
          void* ptNative,
          int size)
          : base(device, ptNative, size)
        {
            // Same registration guard as VertexBuffer, but the pointer goes into the device's
            // index-buffer list.
            bool registered = false;
            try
            {
                DxWrapper.Device mDevice = this.m_device;
                mDevice.Add(mDevice.m_iBuffers, ptNative);
                registered = true;
            }
            finally
            {
                if (!registered)
                    base.Dispose(true);
            }
        }

        internal unsafe void DeleteNative()
        {
            DxWrapper.Device mDevice = this.m_device;
            mDevice.Remove(mDevice.m_iBuffers, this.m_ptNative);
            CNativeIndexBuffer* ptNative = (CNativeIndexBuffer*)this.m_ptNative;
            // Unlike VertexBuffer.DeleteNative, the native object is freed before the fields are
            // cleared. If a native call throws here, m_ptNative and m_device keep their old
            // values.
            if ((IntPtr)ptNative != IntPtr.Zero)
            {
                Module1.hsb(ptNative);
                Module1.delete((void*)ptNative, 16UL);
            }
            this.m_ptNative = null;
            this.m_device = null;
        }
    }

    public sealed class Manager
      : IDisposable
    {
        /// <summary>
        /// Shared static slot for a Manager instance. Nothing in this class sets it.
        /// </summary>
        internal static Manager m_hInstance;
        internal System.Resources.ResourceManager m_resourceManager;
        internal unsafe IWICImagingFactory* m_ptWicFactory;

        private void ReleaseManaged()
        {
        }

        private void ReleaseNative()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only one of the two release methods runs: ReleaseManaged when called from Dispose(),
            // ReleaseNative otherwise. Both have empty bodies here.
            if (disposing)
                this.ReleaseManaged();
            else
                this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization after Dispose(true) means the ReleaseNative path is not
            // reached from a finalizer for this object.
            GC.SuppressFinalize((object)this);
        }
    }

    public partial class Surface : DxWrapper.Surface
    {
        private void ReleaseManaged() => this.ReleaseNative();

        private unsafe void ReleaseNative()
        {
            if (this.m_ptNative == null)
                return;
            this.DeleteNative();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Lock(
          Rectangle? rect,
          LockFlags flags,
          out GraphicsBufferG32R32 buffer)
        {
            // This overload does not lock anything. It returns false with a buffer built from a
            // null pointer and zero length, so callers must check the return value before using
            // the buffer.
            buffer = new GraphicsBufferG32R32(null, 0);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Lock(
          Rectangle? rect,
          LockFlags flags,
          out GraphicsBufferR32 buffer)
        {
            buffer = new GraphicsBufferR32(null, 0);
            return false;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            try
            {
                this.ReleaseNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// The constructor stores device and ptNative into the fields itself before registering, so
        /// the pointer is added to the surfaces list of the device that was passed in. If Add
        /// throws, the base object is disposed and the exception propagates.
        /// </summary>
        internal unsafe Surface(DxWrapper.Device device, int width, int height, void* ptNative)
          : base(device, width, height, ptNative)
        {
            bool registered = false;
            try
            {
                this.m_device = device;
                this.m_ptNative = ptNative;
                DxWrapper.Device mDevice = this.m_device;
                mDevice.Add(mDevice.m_surfaces, ptNative);
                registered = true;
            }
            finally
            {
                if (!registered)
                    base.Dispose(true);
            }
        }
    }
}
