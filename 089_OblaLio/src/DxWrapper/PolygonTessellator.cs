/*
 * Wraps a native polygon tessellator kept in an 88-byte block. StartPolygon creates the
 * tessellator on first use and begins a polygon of the given size. AddVertex feeds it the
 * polygon's corners. Tessellate then copies the triangle indices and any added points into managed
 * arrays. m_ptTess is the only state, so AddVertex and Tessellate need a prior StartPolygon.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using OblaLio.Geometry;

#pragma warning disable 3008 // non-CLS-compliant API

namespace DxWrapper
{
[StructLayout(LayoutKind.Sequential, Size = 88)]
unsafe struct PolygonTessellatorNative
{
  /// <summary>
  /// Opaque storage, sized to match the 88 bytes passed to Module1.@new and Module1.delete.
  /// </summary>
  fixed byte unknown[88];
}

  public unsafe class PolygonTessellator : IDisposable
  {
    internal PolygonTessellatorNative* m_ptTess;

    public PolygonTessellator()
    {
      m_ptTess = null;
    }

    private void Destroy()
    {
      Destruct();
    }

    private void Destruct()
    {
      PolygonTessellatorNative* obj;
      PolygonTessellatorNative* tess = m_ptTess;
      if (tess != null)
      {
        obj = tess;
        // The native object is torn down before its memory is freed. The pointer is then nulled,
        // so a second Dispose does nothing.
        Module1.anw(obj);
        Module1.delete((void*)obj, 88ul);
        m_ptTess = null;
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool StartPolygon(int size, [MarshalAs(UnmanagedType.U1)] bool useColor)
    {
      // useColor takes effect only when the tessellator is created; later calls reuse the existing
      // one.
      if (m_ptTess == null)
      {
        PolygonTessellatorNative* obj = null;
        var isFailed = false;
        try
        {
          obj = (PolygonTessellatorNative*)Module1.@new(88ul);
          if (obj != null)
          {
            m_ptTess = Module1.anv(obj, useColor);
            isFailed = true;
          }
          else
          {
            m_ptTess = null;
            isFailed = true;
          }
        }
        finally
        {
          // isFailed is set only after anv returns, so the block is freed here only if anv threw.
          if (!isFailed)
          {
            Module1.delete((void*)obj, 88ul);
          }
        }
      }
      return Module1.anx(m_ptTess, size);
    }

    /// <summary>
    /// Adds a corner of the polygon StartPolygon began; index is the corner's number in the caller's list.
    /// </summary>
    public void AddVertex(double x, double y, double z, int index)
    {
      Module1.AddTessVertex(m_ptTess, x, y, z, index);
    }

    /// <summary>
    /// Triangulates the polygon: polygons gets the triangles' vertex indices (an index of the corner count or more
    /// is a point the tessellator added, in newVertices); both stay null when nothing was tessellated.
    /// </summary>
    public void Tessellate(ref int[] polygons, ref Vector2[] newVertices)
    {
      int indexCount = Module1.TessIndexCount(m_ptTess);
      // On an empty result the ref arrays are left as the caller passed them.
      if (indexCount <= 0)
      {
        return;
      }
      polygons = new int[indexCount];
      newVertices = new Vector2[Module1.TessAddedVertexCount(m_ptTess)];
      // Both arrays are pinned so the native copy writes straight into them.
      fixed (int* indices = polygons)
      fixed (Vector2* added = newVertices)
      {
        Module1.TessCopyResult(m_ptTess, indices, added);
      }
    }
#region IDisposable Members
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      if (A_0)
      {
        Destruct();
      }
      else
      {
        Destruct();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
#endregion
  }
}
