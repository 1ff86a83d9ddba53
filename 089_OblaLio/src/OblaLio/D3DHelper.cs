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
    internal unsafe IRegionMeshDisplay* pRegDisplay;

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
