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

  /// <summary>
  /// Writes the segments of one edge of a face mesh (the range at faceEdgeTableIndex in the face's edge
  /// ranges: count segments of two edge indices from index start, each indexing the face's vertices) to the
  /// shared buffers at the PositionOnly stride. A page that would overflow the reserve is closed into an
  /// edges run and flushed by AddPage; the caller records the run of the last page (from pc2, io2).
  /// </summary>
  static unsafe public void BuildEdgeRendering(int faceEdgeTableIndex, FaceInfoInternal faceInfo, ref MeshBuildData mbd)
  {
    if (faceInfo == null || faceEdgeTableIndex < 0 || faceEdgeTableIndex >= faceInfo.EdgesRangesCount)
      return;
    // A block holds the pointer to its elements at offset 8; long index blocks hold 32-bit indices.
    EdgeRange range = (*(EdgeRange**)(faceInfo.m_ptEdgesRanges + 8))[faceEdgeTableIndex];
    byte* indices = *(byte**)(faceInfo.m_ptEdgesIndices + 8);
    bool longIndices = (*(uint*)faceInfo.m_ptEdgesIndices & 0x80000000u) != 0;
    FaceVertex* vertices = *(FaceVertex**)(faceInfo.m_ptFacetsVertices + 8);
    for (int i = range.start, end = range.start + range.count * 2; i + 1 < end; i += 2)
    {
      if (mbd.vc + 2 > mbd.tmpPositionBufferSize || mbd.ic + 2 > mbd.tmpIndexBufferSize)
      {
        if (mbd.ic > mbd.io2)
          mbd.edgesDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc2, mbd.io2, (mbd.ic - mbd.io2) / 2));
        AddPage(ref mbd);
      }
      for (int k = 0; k < 2; k++)
      {
        int index = longIndices ? ((int*)indices)[i + k] : ((ushort*)indices)[i + k];
        FacePosition p = vertices[index].P;
        graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionOnly(p.X, p.Y, p.Z));
        indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
      }
    }
  }

  /// <summary>
  /// Intersects the ray with every facet of the face mesh (three facet indices a facet, each indexing
  /// the face's vertices) and answers the hit nearest along the ray's direction: the facet, its
  /// corners and normals, and the distance along the ray from its origin.
  /// </summary>
  static unsafe public bool HitTestFaceMesh(ref RayInfo ray, FaceInfoInternal faceInfo, out MeshHitInfoInternal info)
  {
    info = null;
    int count = faceInfo.FacetsIndicesCount;
    if (count < 3 || faceInfo.FacetsVerticesCount == 0)
      return false;
    // A block holds the pointer to its elements at offset 8; long index blocks hold 32-bit indices.
    byte* indices = *(byte**)(faceInfo.m_ptFacetsIndices + 8);
    bool longIndices = (*(uint*)faceInfo.m_ptFacetsIndices & 0x80000000u) != 0;
    FaceVertex* vertices = *(FaceVertex**)(faceInfo.m_ptFacetsVertices + 8);
    OblaLio.Geometry.Point3D o = ray.ray.Origin;
    OblaLio.Geometry.Direction d = ray.ray.Direction;
    double best = double.MaxValue;
    int bestFacet = -1;
    for (int f = 0; f + 2 < count; f += 3)
    {
      FaceVertex v0 = vertices[longIndices ? ((int*)indices)[f] : ((ushort*)indices)[f]];
      FaceVertex v1 = vertices[longIndices ? ((int*)indices)[f + 1] : ((ushort*)indices)[f + 1]];
      FaceVertex v2 = vertices[longIndices ? ((int*)indices)[f + 2] : ((ushort*)indices)[f + 2]];
      double e1x = v1.P.X - v0.P.X, e1y = v1.P.Y - v0.P.Y, e1z = v1.P.Z - v0.P.Z;
      double e2x = v2.P.X - v0.P.X, e2y = v2.P.Y - v0.P.Y, e2z = v2.P.Z - v0.P.Z;
      double px = d.Y * e2z - d.Z * e2y, py = d.Z * e2x - d.X * e2z, pz = d.X * e2y - d.Y * e2x;
      double det = e1x * px + e1y * py + e1z * pz;
      if (Math.Abs(det) < 1e-20)
        continue;
      double inv = 1.0 / det;
      double sx = o.X - v0.P.X, sy = o.Y - v0.P.Y, sz = o.Z - v0.P.Z;
      double u = (sx * px + sy * py + sz * pz) * inv;
      if (u < 0.0 || u > 1.0)
        continue;
      double qx = sy * e1z - sz * e1y, qy = sz * e1x - sx * e1z, qz = sx * e1y - sy * e1x;
      double v = (d.X * qx + d.Y * qy + d.Z * qz) * inv;
      if (v < 0.0 || u + v > 1.0)
        continue;
      double t = (e2x * qx + e2y * qy + e2z * qz) * inv;
      if (t < best)
      {
        best = t;
        bestFacet = f;
      }
    }
    if (bestFacet < 0)
      return false;
    FaceVertex[] corners = new FaceVertex[3];
    for (int k = 0; k < 3; k++)
      corners[k] = vertices[longIndices ? ((int*)indices)[bestFacet + k] : ((ushort*)indices)[bestFacet + k]];
    var hit = new OblaLio.Geometry.Point3D(o.X + best * d.X, o.Y + best * d.Y, o.Z + best * d.Z);
    info = new MeshHitInfoInternal(hit, bestFacet / 3,
      new OblaLio.Geometry.Point3D(corners[0].P.X, corners[0].P.Y, corners[0].P.Z),
      new OblaLio.Geometry.Point3D(corners[1].P.X, corners[1].P.Y, corners[1].P.Z),
      new OblaLio.Geometry.Point3D(corners[2].P.X, corners[2].P.Y, corners[2].P.Z),
      new OblaLio.Geometry.Direction(corners[0].N.X, corners[0].N.Y, corners[0].N.Z),
      new OblaLio.Geometry.Direction(corners[1].N.X, corners[1].N.Y, corners[1].N.Z),
      new OblaLio.Geometry.Direction(corners[2].N.X, corners[2].N.Y, corners[2].N.Z),
      MeshPointCode.Facet, best, null, null);
    return true;
  }

  /// <summary>
  /// The face build of MeshBuildInfo.BuildMesh: one vertex a facet corner, the face run (pc, io) and
  /// the body run (bpc, bio) closed whenever a page is flushed, the face run closed at the end.
  /// </summary>
  static unsafe void BuildFaceMesh(FaceInfoInternal faceInfo, OblaLio.Geometry.Matrix transform, ref MeshBuildData mbd)
  {
    if (mbd.strideSize != DxWrapper.CustomVertex.PositionNormal.StrideSize)
    {
      System.Diagnostics.Debug.Assert(false, "strideSize");
      return;
    }
    mbd.faceDxRenderingList.Clear();
    mbd.lastFaceInfo = faceInfo;
    mbd.pc = mbd.vbPagesList.Count;
    mbd.io = mbd.ic;
    int count = faceInfo.FacetsIndicesCount;
    if (count < 3 || faceInfo.FacetsVerticesCount == 0)
      return;
    // A block holds the pointer to its elements at offset 8; long index blocks hold 32-bit indices.
    byte* indices = *(byte**)(faceInfo.m_ptFacetsIndices + 8);
    bool longIndices = (*(uint*)faceInfo.m_ptFacetsIndices & 0x80000000u) != 0;
    FaceVertex* vertices = *(FaceVertex**)(faceInfo.m_ptFacetsVertices + 8);
    for (int f = 0; f + 2 < count; f += 3)
    {
      if (mbd.vc + 3 > mbd.tmpPositionBufferSize || mbd.ic + 3 > mbd.tmpIndexBufferSize)
      {
        if (mbd.ic > mbd.io)
          mbd.faceDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc, mbd.io, (mbd.ic - mbd.io) / 3));
        if (mbd.ic > mbd.bio)
          mbd.bodyDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.bpc, mbd.bio, (mbd.ic - mbd.bio) / 3));
        AddPage(ref mbd);
      }
      for (int k = 0; k < 3; k++)
      {
        FaceVertex v = vertices[longIndices ? ((int*)indices)[f + k] : ((ushort*)indices)[f + k]];
        DxWrapper.CustomVertex.PositionNormal vertex;
        if (transform == null)
        {
          vertex = new DxWrapper.CustomVertex.PositionNormal(v.P.X, v.P.Y, v.P.Z, v.N.X, v.N.Y, v.N.Z);
        }
        else
        {
          OblaLio.Geometry.Point3D p = transform * new OblaLio.Geometry.Point3D(v.P.X, v.P.Y, v.P.Z);
          OblaLio.Geometry.Direction n = transform * new OblaLio.Geometry.Direction(v.N.X, v.N.Y, v.N.Z);
          vertex = new DxWrapper.CustomVertex.PositionNormal(p, n);
        }
        graphicsBuffer.SetData(mbd.vc, vertex);
        indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
      }
    }
    if (mbd.ic > mbd.io)
      mbd.faceDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc, mbd.io, (mbd.ic - mbd.io) / 3));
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

    /// <summary>
    /// Writes the face's facets to the shared buffers at the PositionNormal stride (any other stride
    /// trips the assert and builds nothing). faceDxRenderingList is started anew and holds this face's
    /// runs; the body run left open at the end is closed by the caller.
    /// </summary>
    public virtual void BuildMesh(FaceInfoInternal faceInfo, ref MeshBuildData mbd)
    {
      BuildFaceMesh(faceInfo, null, ref mbd);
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

    /// <summary>
    /// As the untransformed build, with each vertex and normal taken through transform.
    /// </summary>
    public override void BuildMesh(FaceInfoInternal faceInfo, ref MeshBuildData mbd)
    {
      BuildFaceMesh(faceInfo, transform, ref mbd);
    }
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
