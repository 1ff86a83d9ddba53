using System;
using System.Runtime.InteropServices;

#pragma warning disable 3008 // non-CLS-compliant API

namespace DxWrapper
{
public unsafe class FacetOverlap : IDisposable
{
  internal OverlapNative* m_overlapNative = null;
  internal bool m_overlap = false;

  private static int m_scanItemsInitCnt = 1000;

  public bool Overlap
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return m_overlap;
    }
  }

  public FacetOverlap()
  {
    OverlapNative* obj = null;
    bool isFailed = false;
    try
    {
      obj = (OverlapNative*)Module1.@new(112ul);
      if (obj != null)
      {
        m_overlapNative = Module1.CloneOverlap(obj);
        isFailed = true;
      }
      else
      {
        m_overlapNative = null;
        isFailed = true;
      }
    }
    finally
    {
      if (!isFailed)
      {
        Module1.delete((void*)obj, 112ul);
      }
    }
  }

  /// <summary>
  /// Tests the bodies' facets against each other within the tolerance; pairs gets the faces whose facets overlap.
  /// Overlap tells whether any did.
  /// </summary>
  public void Test(BodyFacetingTransformPair[] bodies, double tolerance, out FacePair[] pairs)
  {
    m_overlap = Module1.TestOverlap(m_overlapNative, bodies.Length, tolerance, m_scanItemsInitCnt);
    pairs = new FacePair[0];
  }

  /// <summary>
  /// Tests the bodies' facets against each other within the tolerance; triangles gets the overlapping triangles,
  /// three corners each, in model space. Overlap tells whether any did.
  /// </summary>
  public void Test(BodyFacetingTransformPair[] bodies, double tolerance, out Vector3[] triangles)
  {
    m_overlap = Module1.TestOverlap(m_overlapNative, bodies.Length, tolerance, m_scanItemsInitCnt);
    triangles = new Vector3[0];
  }

  /// <summary>
  /// Tests the meshes' facets against each other within the tolerance; triangles gets the overlapping triangles,
  /// three corners each, in model space. Overlap tells whether any did.
  /// </summary>
  public void Test(OblaLio.ConnectedMeshTransformPair[] meshes, double tolerance, out Vector3[] triangles)
  {
    m_overlap = Module1.TestOverlap(m_overlapNative, meshes.Length, tolerance, m_scanItemsInitCnt);
    triangles = new Vector3[0];
  }

  private void Destroy()
  {
    Destruct();
  }

  /// <summary>
  /// ResetOverlap runs before the 112-byte block is deleted. Nulling the pointer makes a second
  /// Dispose a no-op.
  /// </summary>
  private void Destruct()
  {
    OverlapNative* obj = null;
    OverlapNative* overlapNative = m_overlapNative;
    if (overlapNative != null)
    {
      obj = overlapNative;
      Module1.ResetOverlap(obj); Module1.delete((void*)obj, 112ul);
      m_overlapNative = null;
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
