using System;
using System.Collections.Generic;
using OblaLio;
using System.Runtime.InteropServices;
using OblaLio.Modeler;

#pragma warning disable 3008 // non-CLS-compliant API

namespace OblaLio
{
/// <summary>
/// All buffers and counters are static, so disposing any instance frees memory shared by every user
/// of this class.
/// </summary>
public class D3DHelper : IDisposable {
  static public long MemSize = 0;

  static internal DxWrapper.GraphicsBuffer graphicsBuffer;
  static internal ushort[] indexBuffer;

  static unsafe internal int* m_indices;
  static internal uint m_count;
  static unsafe internal uint* m_counts;
  static internal int m_indicesSize;

  private void Destruct()
  {
    Unload();
  }

  unsafe void Unload()
  {
    // m_counts is freed only under the m_indices check, so the two must be allocated together.
    if (m_indices != null)
    {
      Module1.free((void*)m_indices);
      Module1.free((void*)m_counts);
      m_indices = null;
    }

    // Nulling pd after release lets Unload run again without freeing the block twice.
    if (Module1.pd != null)
    {
      Module1.ReleaseBlock((void*)Module1.pd);
      Module1.pd = null;
    }
  }

  public static DxWrapper.GraphicsBuffer GraphicsBuffer
  {
    get { return graphicsBuffer; }
  }

  public static ushort[] IndexBuffer
  {
    get { return indexBuffer; }
  }

  /// <summary>
  /// Page size in bytes is primCount * strideSize, for example 1000 * 32 = 32000. graphicsBuffer
  /// must be assigned first because its Data seeds the buffer.
  /// </summary>
  static unsafe public void AddPage(int primCount, int strideSize, List<DxWrapper.VertexBuffer> list)
  {
    var buffer = DxWrapper.Gx.Device.CreateVertexBuffer(primCount * strideSize, graphicsBuffer.Data);
    list.Add(buffer);
    // Counts pages added through every list, not per list.
    m_count++;
  }

  /// <summary>
  /// Copies the page being filled into device buffers: mbd.vc vertices of mbd.strideSize bytes from the
  /// shared vertex buffer and mbd.ic indices from the shared index buffer. The next page starts empty.
  /// </summary>
  static unsafe public void AddPage(ref MeshBuildData mbd)
  {
    var vertices = DxWrapper.Gx.Device.CreateVertexBuffer(mbd.vc * mbd.strideSize, graphicsBuffer.Data);
    mbd.vbPagesList.Add(vertices);
    var indices = DxWrapper.Gx.Device.CreateIndexBuffer(mbd.ic * sizeof(ushort), DxWrapper.Usage.WriteOnly);
    indices.Lock<ushort>(mbd.ic, DxWrapper.LockFlags.None).Write(indexBuffer, mbd.ic);
    indices.Unlock();
    mbd.ibPagesList.Add(indices);
    m_count++;

    mbd.pc = mbd.pc2 = mbd.bpc = mbd.vbPagesList.Count;
    mbd.vc = mbd.ic = 0;
    mbd.vo = mbd.io = 0;
    mbd.vo2 = mbd.io2 = 0;
    mbd.bvo = mbd.bio = 0;
  }

  /// <summary>
  /// Writes the triangles of indices (three a triangle, into vertices) to the shared buffers at the
  /// PositionNormal stride, one vertex a corner. A page that would overflow the reserve in
  /// tmpPositionBufferSize / tmpIndexBufferSize is closed into a body run and flushed by AddPage. The
  /// run of the last page is recorded too (bio then equals ic), which the caller flushes.
  /// </summary>
  static unsafe public void BuildFacesRendering(DxWrapper.CustomVertex.PositionNormal[] vertices, int[] indices, ref MeshBuildData mbd)
  {
    if (vertices == null || indices == null)
      return;
    for (int i = 0; i + 2 < indices.Length; i += 3)
    {
      if (mbd.vc + 3 > mbd.tmpPositionBufferSize || mbd.ic + 3 > mbd.tmpIndexBufferSize)
      {
        if (mbd.ic > mbd.bio)
          mbd.bodyDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.bpc, mbd.bio, (mbd.ic - mbd.bio) / 3));
        AddPage(ref mbd);
      }
      for (int k = 0; k < 3; k++)
      {
        graphicsBuffer.SetData(mbd.vc, vertices[indices[i + k]]);
        indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
      }
    }
    if (mbd.ic > mbd.bio)
    {
      mbd.bodyDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.bpc, mbd.bio, (mbd.ic - mbd.bio) / 3));
      mbd.bio = mbd.ic;
    }
  }

  /// <summary>
  /// Writes the segments of indices (two a segment, into vertices) to the shared buffers at the
  /// PositionOnly stride. A page that would overflow the reserve is closed into an edges run and
  /// flushed by AddPage; the caller records the run of the last page (from pc2, io2). A null array
  /// builds nothing.
  /// </summary>
  static unsafe public void BuildEdgesRendering(DxWrapper.CustomVertex.PositionNormal[] vertices, int[] indices, ref MeshBuildData mbd)
  {
    if (vertices == null || indices == null)
      return;
    for (int i = 0; i + 1 < indices.Length; i += 2)
    {
      if (mbd.vc + 2 > mbd.tmpPositionBufferSize || mbd.ic + 2 > mbd.tmpIndexBufferSize)
      {
        if (mbd.ic > mbd.io2)
          mbd.edgesDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc2, mbd.io2, (mbd.ic - mbd.io2) / 2));
        AddPage(ref mbd);
      }
      for (int k = 0; k < 2; k++)
      {
        var v = vertices[indices[i + k]];
        graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionOnly(v.X, v.Y, v.Z));
        indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
      }
    }
  }

  public static OblaLio.Modeler.IEdge GetModelerEdge(int key)
  {
    var edge = StrideEdge.Resolve(key);
    return edge;
  }


#region IDisposable Members
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
  {
    if (A_0)
    {
      Unload();
    }
    else
    {
      Unload();
    }
  }

  public void Dispose()
  {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }
  #endregion

  /// <summary>
  /// Only the OpenMP master thread gets a nonzero result from _vcomp_master_begin. That thread
  /// records the maximum thread count in pe and closes the master region.
  /// </summary>
  static internal void InitThreadCount()
  {
    if (Module1._vcomp_master_begin() != 0)
    {
      Module1.pe = Module1.omp_get_max_threads();
      Module1._vcomp_master_end();
    }
  }

  public class MeshBuildInfo
  {
    public int displayState;
    public int coloringMode;
    internal IntPtr pRegDisplay;

    public MeshBuildInfo()
    {
    }

    /// <summary>
    /// pRegDisplay is the region mesh display's IUnknown; the caller holds its COM reference for
    /// the whole build and releases it.
    /// </summary>
    public MeshBuildInfo(IntPtr pRegDisplay)
    {
      this.pRegDisplay = pRegDisplay;
    }

    public struct FaceInfoWithTransform
    {
      public FaceInfoInternal faceInfo;
      public OblaLio.Geometry.Matrix transofrm;

      public FaceInfoWithTransform(FaceInfoInternal faceInfo, OblaLio.Geometry.Matrix transofrm)
      {
        this.faceInfo = faceInfo;
        this.transofrm = transofrm;
      }
    }
  }

  /// <summary>
  /// A struct: passing it by value copies the counters, while the lists stay shared.
  /// </summary>
  public struct MeshBuildData
  {
    public List<DxWrapper.VertexBuffer> vbPagesList;
    public List<DxWrapper.IndexBuffer> ibPagesList;
    public List<DxWrapper.MeshRenderingRun> bodyDxRenderingList;
    public List<DxWrapper.MeshRenderingRun> faceDxRenderingList;
    public List<DxWrapper.MeshRenderingRun> edgesDxRenderingList;
    public DxWrapper.RenderingRun edgeRun;
    public DxWrapper.RenderingRun faceRun;
    public int strideSize;
    public int vc;
    public int ic;
    public int pc;
    public int vo;
    public int io;
    public int pc2;
    public int vo2;
    public int io2;
    public int bpc;
    public int bvo;
    public int bio;
    public int tmpIndexBufferSize;
    public int tmpPositionBufferSize;
    public FaceInfoInternal lastFaceInfo;
    public Dictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceInfo> perfaceInfo;
  }

  public class MeshBuildInfoTransformed : MeshBuildInfo
  {
    public OblaLio.Geometry.Matrix transform;
  }

  public struct StrideFacetingInfo
  {
    public OblaLio.Modeler.IStrideBody body;
    public IBodyForm bodyForm;
    public IRawFormTemplate formTemplate;
    public Dictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceInfo> perfaceInfo;
    public Dictionary<int, EdgeInfo> perEdgeInfo;
    public int vertxCnt;
    public int facetCnt;
    public int regularEdgesCnt;
  }
}

#pragma warning disable 1591

}
