/*
 * Wraps an 8-byte native line object that is built against the device's native pointer and freed
 * once. Dispose, the finalizer and IsDisposed can each free it through DeleteNative, which then
 * nulls the pointer. SetWidth and SetPattern only store their values in fields.
 */
using System;
using System.Drawing;

namespace DxWrapper {
  public unsafe class Line4 : IDisposable {
    internal Device m_device;
    internal void* m_ptNative;
    internal float m_width;
    internal float m_minWidth;
    internal int m_pattern;
    internal float m_scale;
    internal Transform4 m_worldToScreen; // cache
    internal int m_blendState; // cache

    internal Line4(Device device) {
      m_device = device;
      CNativeDevice* ptDevice = (CNativeDevice*)device.m_ptNative;
      // Allocation and initialization are separate steps. If InitLine throws, constructed stays
      // false and the finally block frees the 8 bytes. If allocation returns null, InitLine is
      // skipped and m_ptNative stays null.
      CNativeLine* ptAlloc = (CNativeLine*)Module1.@new(8UL);
      CNativeLine* ptLine = null;
      bool constructed = false;
      try {
        if (ptAlloc != null)
          ptLine = Module1.InitLine(ptAlloc, ptDevice);
        constructed = true;
      } finally {
        if (!constructed)
          Module1.delete(ptAlloc, 8UL);
      }
      m_ptNative = ptLine;
    }

    ~Line4() {
      if (m_ptNative != null)
        DeleteNative();
    }

    /// <summary>
    /// Nulling m_ptNative after freeing turns any later call into a no-op, whether it comes from
    /// Dispose, IsDisposed or the finalizer.
    /// </summary>
    void DeleteNative() {
      if (m_ptNative != null) {
        CNativeLine* ptLine = (CNativeLine*)m_ptNative;
        Module1.Destruct(ptLine);
        Module1.delete(ptLine, 8UL);
        m_ptNative = null;
      }
    }

    protected virtual void Dispose(bool disposing) {
      // This frees whatever the value of disposing, since DeleteNative touches only native memory.
      if (m_ptNative != null)
        DeleteNative();
    }

    #region IDisposable

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    public void Begin(float width, float minWidth, int pattern,
      float scale, bool screen, Transform4 worldToScreen) {
    }

    /// <summary>
    /// The line width in pixels and the least width it is drawn at.
    /// </summary>
    public void SetWidth(float width, float minWidth) {
      m_width = width;
      m_minWidth = minWidth;
    }

    /// <summary>
    /// The dash pattern and its scale.
    /// </summary>
    public void SetPattern(int pattern, float scale) {
      m_pattern = pattern;
      m_scale = scale;
    }

    public void Draw(Vector2[] vertexList, Color color) {
    }

    public void DrawTransform(Vector3[] vertexList, int start, int count, Matrix4 transform, Color color) {
    }

    public void DrawTransform(Vector3[] vertexList, Matrix4 transform, Color color) {
    }

    public void Flush() {
    }

    public void End() {
    }

    public virtual void OnLostDevice() {
    }

    public virtual void OnResetDevice() {
    }

    public virtual bool IsDisposed {
      get {
        if (m_ptNative != null)
          if (*(void**)m_ptNative == null) {
            DeleteNative();
            return true;
          } else
            return false;
        else
          return true;
      }
    }
  }
}
