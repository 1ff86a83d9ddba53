/*
 * Wraps native vertex buffers, index buffers and surfaces so that each one is tied to its device.
 * Each constructor registers the native pointer in the device list for its kind, and teardown
 * through DeleteNative removes it again. The buffer versions of DeleteNative also release and free
 * the native object and then clear both the pointer and the device reference. Dispose(true) goes
 * through DisposeManaged and Dispose(false) calls ReleaseNative directly. Both paths call the base
 * Dispose in a finally block, so base disposal still runs if native teardown throws.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using DxWrapper;

namespace Ogl
{
   public class VertexBuffer : DxWrapper.VertexBuffer
   {
      void DisposeManaged()
      {
         ReleaseNative();
      }

      unsafe void ReleaseNative()
      {
         // The null check means release happens at most once, because DeleteNative clears
         // m_ptNative and a second call then does nothing.
         if (m_ptNative != null)
            DeleteNative();
      }

      public override unsafe bool IsDisposed
      {
         get
         {
            
            // The pointer is read once into a local, and the first int stored at that address is
            // inspected.
            void* ptNative = m_ptNative;
            if (ptNative != null)
            {
               // When that int is zero, the wrapper tears itself down here, and from then on it
               // reports true through the null-pointer branch.
               if (*((int*) ptNative) == 0)
               {
                  DeleteNative();
                  return true;
               }
               return false;
            }
            return true;
         }
      }

      internal unsafe VertexBuffer(DxWrapper.Device device, void* ptNative, int size) : base(device, ptNative, size)
      {
         // The flag becomes true only after Add returns, so if registration throws, the finally
         // block runs base.Dispose(true) before the exception leaves the constructor.
         bool releaseInInnerConstructor = false;
         try
         {
            m_device.Add(m_device.m_vBuffers, ptNative);
            releaseInInnerConstructor = true;
         }
         finally
         {
            if (!releaseInInnerConstructor)
               base.Dispose(true);
         }
      }

      internal unsafe void DeleteNative()
      {
         // The pointer is taken out of the device list before the native object is released and
         // freed, so the list no longer names it once its memory is gone.
         m_device.Remove(m_device.m_vBuffers, m_ptNative);
         CNativeVertexBuffer* ptBuffer = (CNativeVertexBuffer*) m_ptNative;
         if (ptBuffer != null)
         {
            CNativeVertexBuffer.Release(ptBuffer);
            Module1.delete(ptBuffer, 16);
         }
         // Clearing both fields is what makes ReleaseNative skip further work and makes IsDisposed
         // return true.
         m_ptNative = null;
         m_device = null;
      }

      /// <summary>
      /// On runtimes that honour this attribute, the finally blocks also run when native teardown
      /// raises a corrupted-state exception such as an access violation.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            try
            {
               DisposeManaged();
            }
            finally
            {
               base.Dispose(true);
            }
            return;
         }
         try
         {
            // This is the finalizer path, where only the native pointer is released.
            ReleaseNative();
         }
         finally
         {
            base.Dispose(false);
         }
      }
   }
   
   public class IndexBuffer : DxWrapper.IndexBuffer
   {
      void DisposeManaged()
      {
         ReleaseNative();
      }

      unsafe void ReleaseNative()
      {
         if (m_ptNative != null)
            DeleteNative();
      }
      
      /// <summary>
      /// This mirrors VertexBuffer.IsDisposed: a zero first int at the native pointer triggers
      /// DeleteNative.
      /// </summary>
      public override unsafe bool IsDisposed
      {
         get
         {
            
            void* ptNative = m_ptNative;
            if (ptNative != null)
            {
               if (*((int*) ptNative) == 0)
               {
                  DeleteNative();
                  return true;
               }
               return false;
            }
            return true;
         }
      }

      internal unsafe IndexBuffer(DxWrapper.Device device, void* ptNative, int size) : base(device, ptNative, size){
         // As with VertexBuffer, base disposal runs if registering in m_iBuffers throws.
         bool releaseInInnerConstructor = false;
         try
         {
            m_device.Add(m_device.m_iBuffers, ptNative);
            releaseInInnerConstructor = true;
         }
         finally
         {
            if (!releaseInInnerConstructor)
               base.Dispose(true);
         }
      }

      internal unsafe void DeleteNative()
      {
         // This follows the same order as VertexBuffer: removal from m_iBuffers comes first, then
         // release and free, then the fields are cleared.
         m_device.Remove(m_device.m_iBuffers, m_ptNative);
         CNativeIndexBuffer* ptBuffer = (CNativeIndexBuffer*) m_ptNative;
         if (ptBuffer != null)
         {
            CNativeIndexBuffer.Release(ptBuffer);
            Module1.delete(ptBuffer, 16);
         }
         m_ptNative = null;
         m_device = null;
      }

      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            try
            {
               DisposeManaged();
            }
            finally
            {
               base.Dispose(true);
            }
            return;
         }
         try
         {
            ReleaseNative();
         }
         finally
         {
            base.Dispose(false);
         }
      }
   }
   public partial class Surface : DxWrapper.Surface
   {
      void DisposeManaged()
      {
         ReleaseNative();
      }

      unsafe void ReleaseNative()
      {
         if (m_ptNative != null)
            DeleteNative();
      }
      
      public override unsafe bool Lock(Rectangle? rect, LockFlags flags,
                                       out GraphicsBufferRGBA buffer)
      {
         if (rect != null)
         {
            var r = rect.Value;
         }

         var buf = new GraphicsBufferRGBA(IntPtr.Zero, 0);
         buffer = buf;
         return false;
      }
      /// <summary>
      /// Surfaces register in m_surfaces, with the same base disposal if Add throws.
      /// </summary>
      internal unsafe Surface(DxWrapper.Device device, int width, int height, void* ptNative) : base(device, width, height, ptNative)
      {
         bool releaseInInnerConstructor = false;
         try
         {
            m_device.Add(m_device.m_surfaces, ptNative);
            releaseInInnerConstructor = true;
         }
         finally
         {
            if (!releaseInInnerConstructor)
               base.Dispose(true);
         }
      }

      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         // Surface disposal follows the buffer pattern, with ReleaseNative calling this class's
         // DeleteNative when a pointer is still held.
         if (disposing)
         {
            try
            {
               DisposeManaged();
            }
            finally
            {
               base.Dispose(true);
            }
            return;
         }
         try
         {
            ReleaseNative();
         }
         finally
         {
            base.Dispose(false);
         }
      }
   }
}
