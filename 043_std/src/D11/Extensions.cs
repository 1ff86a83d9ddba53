/*
 * Binds D11 wrapper classes to native objects held through the m_ptNative pointer of their
 * DxWrapper bases, and decides when those objects are destroyed and freed. Each class overrides
 * Dispose(bool): an explicit dispose goes through DisposeSafeHandle, while the finalizer path
 * calls DisposeFinalize directly. Both paths end in base.Dispose with the same flag. Freeing means
 * Destruct and then a sized delete, after which m_ptNative is null so a later dispose skips the
 * native work. Texture, CubeTexture and EffectHandle register their pointer in a device list when
 * built, and Mesh removes its pointer from the device's mesh list when deleted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using DxWrapper;
using static Module1;

namespace D11
{
  public class OcclusionQuery : DxWrapper.OcclusionQuery
  {
    internal unsafe OcclusionQuery(DxWrapper.Device device, void* ptNative) : base(device, ptNative)
    {
      // success stays false if anything in the try throws, so the finally passes the half-built
      // object to base.Dispose(true) before the exception propagates.
      var success = false;
      try
      {
        m_ptNative = ptNative;
        success = true;
      }
      finally
      {
        if (!success)
          base.Dispose(true);
      }
    }
    #region Dispose Methods
[HandleProcessCorruptedStateExceptions] protected override
      void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
    {
      // true means an explicit Dispose call, false the finalizer path; in both branches the
      // finally runs base.Dispose even if the native cleanup throws.
      if (disposing)
      {
        try
        {
          DisposeSafeHandle();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          DisposeFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
private void DisposeSafeHandle() {
      DisposeFinalize();
    }
private unsafe void DisposeFinalize() {
      if (m_ptNative != null)
        DeleteNative();
    }
    #endregion
    #region Resource Management Methods
    internal unsafe void DeleteNative()
    {
      // The fields are cleared before the native delete, so a repeated call finds m_ptNative null
      // and frees nothing twice.
      var ptNative = (CNativeOcclusionQuery*)m_ptNative;
      m_ptNative = null;
      m_device = null;
      if (ptNative != null)
      {
        Destruct(ptNative);
        // The size handed to the sized delete is 16 bytes, the same figure Font uses for its
        // native object.
        delete(ptNative, 16UL);

      }
    }
    #endregion
  }

  public class Mesh : DxWrapper.Mesh
  {
    internal VertexBuffer m_vBuffer;
    internal IndexBuffer m_iBuffer;
    public override DxWrapper.VertexBuffer VertexBuffer
    {
      get
      {
        return m_vBuffer;
      }
    }

    public override DxWrapper.IndexBuffer IndexBuffer
    {
      get
      {
        return m_iBuffer;
      }
    }
    public override unsafe bool IsDisposed
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        var ptNative = (byte*)m_ptNative;
        if (ptNative == null)
          return true;
        // A native object whose first 8 bytes are zero counts as disposed. Reading this property
        // then frees the native side, together with the vertex and index buffers, as a side
        // effect.
        var isDisposed = (*(long*)ptNative == 0L);
        if (isDisposed)
          DisposeFinalize();
        return isDisposed;
      }
    }
    #region Dispose Methods
[HandleProcessCorruptedStateExceptions] protected override
    void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeSafeHandle();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          DisposeFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
private unsafe void DisposeFinalize() {
      if (m_ptNative != null)
      {
        // The buffers are disposed before the mesh's own native object; the null-conditional calls
        // skip a buffer that is absent.
        m_vBuffer?.Dispose();
        m_iBuffer?.Dispose();
        DeleteNative();
      }
    }
private void DisposeSafeHandle() {
      DisposeFinalize();
    }
    #endregion
    #region Resource Management Methods
    internal unsafe void DeleteNative()
    {
      var device = m_device;
      // Removal from the device's mesh list runs before any null check and reads m_device
      // directly, so DeleteNative expects m_device to be non-null when called.
      device.Remove(device.m_meshes, m_ptNative);
      var ptNative = (CNativeMesh*)m_ptNative;
      if (ptNative != null)
      {
        Destruct(ptNative);
        delete(ptNative, 80UL);

      }
      // The pointer is cleared only after the delete, and DisposeFinalize's null check relies on
      // this to skip a second delete.
      m_ptNative = null;
      m_device = null;
    }
    #endregion
  }

  public class Font : DxWrapper.Font
  {
    #region Dispose Methods
[HandleProcessCorruptedStateExceptions] protected override
      void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeSafeHandle();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          DisposeFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
private void DisposeSafeHandle() {
      DisposeFinalize();
    }
private unsafe void
      DisposeFinalize()
    {
      // Font frees its native object here directly instead of through a DeleteNative method:
      // Destruct, a 16-byte delete, then null.
      CNativeFont* ptNative;
      var ptr = m_ptNative;
      if (ptr != null)
      {
        ptNative = (CNativeFont*)ptr;
        Destruct(ptNative);
        delete(ptNative, 16UL);
        m_ptNative = null;
      }
    }
    #endregion
    #region Resource Management Methods
    public override unsafe bool IsDisposed
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
        {
          CNativeFont* ptNative;
          var ptr = m_ptNative;
          if (ptr != null)
          {
            ptNative = (CNativeFont*)ptr;
            // Same zero-first-8-bytes rule as Mesh; a true result also releases the native object,
            // so the getter mutates state.
            if (*(long*)ptNative == 0L)
            {
              Destruct(ptNative);
              delete(ptNative, 16UL);
              m_ptNative = null;
              return true;
            }
            return false;

          }
          return true;

        }
    }
    /// <summary>
    /// The constructor only forwards to the base; unlike Texture and EffectHandle, it registers
    /// nothing with the device.
    /// </summary>
    internal unsafe Font(DxWrapper.Device device, void* ptNative) : base(device, ptNative)
    {

    }
    #endregion
  }

  public partial class EffectHandle : DxWrapper.EffectHandle
  {
    internal unsafe EffectHandle(DxWrapper.Device device, void* ptNative) : base(device, ptNative)
    {
      var success = false;
      try
      {
        var device_ = m_device;
        // Registers the pointer the base constructor stored. If Add throws, the finally disposes
        // the base, so no half-registered handle survives.
        device_.Add(device_.m_effects, m_ptNative);
        success = true;
      }
      finally
      {
        if (!success)
          base.Dispose(true);
      }
    }
    #region Dispose Methods
[HandleProcessCorruptedStateExceptions] protected override
      void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeSafeHandle();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          DisposeFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
private void
      DisposeSafeHandle() {
      DisposeFinalize();
    }
private unsafe void
      DisposeFinalize()
    {
      if (m_ptNative != null)
        DeleteNative();
    }
    #endregion
  }

  public partial class Texture : DxWrapper.Texture
  {
    #region Dispose Methods
[HandleProcessCorruptedStateExceptions] protected override
      void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeSafeHandle();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          DisposeFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
private void
      DisposeSafeHandle() {
      DisposeFinalize();
    }
private unsafe void
      DisposeFinalize()
    {
      if (m_ptNative != null)
        DeleteNative();
    }
    #endregion
    internal unsafe Texture(DxWrapper.Device device, void* ptNative, int width, int height) : base (device, ptNative, width, height)
    {
      var success = false;
      try
      {
        // A null native pointer counts as success and skips registration, so m_textures never
        // receives a null entry from this path.
        if (ptNative == null)
        {
          success = true;
          return;
        }
        var device_ = m_device;
        device_.Add(device_.m_textures, ptNative);
        success = true;
      }
      finally
      {
        if (!success)
          base.Dispose(true);
      }
    }
  }

  public partial class CubeTexture : DxWrapper.CubeTexture
  {
    #region Dispose Methods
[HandleProcessCorruptedStateExceptions] protected override
      void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeSafeHandle();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          DisposeFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
private void
    DisposeSafeHandle() {
      DisposeFinalize();
    }
private unsafe void
      DisposeFinalize()
    {
      // The cast selects the m_ptNative declared on DxWrapper.Texture, the same field the
      // constructor's cast writes through.
      if (((DxWrapper.Texture)this).m_ptNative != null)
        DeleteNative();
    }
    #endregion

    internal unsafe CubeTexture(DxWrapper.Device device, void* ptNative, int width, int height)
        : base(device, ptNative, width, height)
    {
      var success = false;
      try
      {
        ((DxWrapper.Texture)this).m_device = device;
        // m_device is set on the Texture base before this check, so even a cube texture built with
        // a null pointer keeps its device.
        if (ptNative == null)
        {
          success = true;
          return;
        }
        // Registers with the device parameter rather than m_device; both refer to the same object
        // after the assignment above.
        device.Add(device.m_cubeTextures, ptNative);
        success = true;
      }
      finally
      {
        if (!success)
          base.Dispose(true);
      }
    }
  }

  public class Line4 : DxWrapper.Line4
  {
    internal float m_width;
    internal float m_minWidth;
    internal int m_pattern;
    internal float m_scale;
    internal DxWrapper.Transform4 m_worldToScreen;
    internal int m_blendState;

    internal unsafe Line4(DxWrapper.Device device) : base(device)
    {
      var success = false;
      try
      {
        var ptDevice = (CNativeDevice*)device.m_ptNative;
        // Requests 8 bytes; if @new returns null, m_ptNative ends up null and IsDisposed reports
        // the line as disposed.
        var ptLine = (CNativeLine*)@new(8UL);
        void* nativeObject;
        var constructed = false;
        // This inner try frees the raw 8-byte block if InitLine throws; the outer finally then
        // disposes the base.
        try {
        if (ptLine != null)
        {
          nativeObject = InitLine(ptLine, ptDevice);
        }
        else
        {
          nativeObject = null;
        }
        constructed = true;
        } finally {
        if (!constructed) delete((void*)ptLine, 8UL);
        }
        // m_ptNative takes InitLine's return value rather than the raw allocation, and
        // DisposeFinalize later frees that value with an 8-byte delete.
        m_ptNative = nativeObject;
        success = true;
      }
      finally
      {
        if (!success)
          base.Dispose(true);
      }
    }
    #region Dispose Methods
[HandleProcessCorruptedStateExceptions] protected override
      void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeSafeHandle();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          DisposeFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
private void
      DisposeSafeHandle() {
      DisposeFinalize();
    }
private unsafe void
      DisposeFinalize()
    {
      CNativeLine* ptNative;
      var ptr = m_ptNative;
      if (ptr != null)
      {
        ptNative = (CNativeLine*)ptr;
        Destruct(ptNative);
        delete(ptNative, 8UL);
        m_ptNative = null;
      }
    }
    #endregion
    #region Resource Management Methods
    /// <summary>
    /// Both device-event overrides are empty, so lost and reset events leave the native line
    /// untouched.
    /// </summary>
    public override void OnLostDevice()
    {
    }
    public override void OnResetDevice()
    {
    }

    /// <summary>
    /// Same zero-first-8-bytes rule as Mesh and Font; a true result frees the 8-byte native line
    /// and nulls the pointer.
    /// </summary>
    public override unsafe bool IsDisposed
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
        {
          CNativeLine* ptNative;
          var ptr = m_ptNative;
          if (ptr != null)
          {
            ptNative = (CNativeLine*)ptr;
            if (*(long*)ptNative == 0L)
            {
              Destruct(ptNative);
              delete(ptNative, 8UL);
              m_ptNative = null;
              return true;
            }
            return false;

          }
          return true;

        }
    }
    #endregion
  }
}
