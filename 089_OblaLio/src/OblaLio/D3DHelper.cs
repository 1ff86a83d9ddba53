using System;
using System.Collections.Generic;
using OblaLio;
using System.Runtime.InteropServices;
using OblaLio.Modeler;
using Melmedex.Common.Interop.HydraMesh;

#pragma warning disable 3008 // non-CLS-compliant API

namespace OblaLio
{
/// <summary>
/// All buffers and counters are static, so disposing any instance frees memory shared by every user
/// of this class.
/// </summary>
public partial class D3DHelper : IDisposable {
  static public long MemSize = 0;

  static internal DxWrapper.GraphicsBuffer graphicsBuffer;
  static internal ushort[] indexBuffer;

  static unsafe internal int* m_indices;
  static internal uint m_count;
  static unsafe internal uint* m_counts;
  static internal int m_indicesSize;

  /// <summary>
  /// Every instance replaces the static buffers, as DxWrapper.D3DHelper's does: the vertex buffer holds
  /// D3DHelperIndexBufferLength (32768) vertices at the PositionNormalTextured stride, the index array as many
  /// ushorts.
  /// </summary>
  public D3DHelper()
  {
    graphicsBuffer = new DxWrapper.GraphicsBuffer(DxWrapper.Device.D3DHelperIndexBufferLength * DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);
    indexBuffer = new ushort[DxWrapper.Device.D3DHelperIndexBufferLength];
  }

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
    // The indexed stride (the analysis mesh's) carries the vertex's value too: 0 for the body faceting.
    bool indexed = mbd.strideSize == DxWrapper.CustomVertex.PositionNormalIndexed.StrideSize;
    if (!indexed && mbd.strideSize != DxWrapper.CustomVertex.PositionNormal.StrideSize)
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
        if (indexed)
          graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionNormalIndexed(vertex.X, vertex.Y, vertex.Z, vertex.Nx, vertex.Ny, vertex.Nz, 0f));
        else
          graphicsBuffer.SetData(mbd.vc, vertex);
        indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
      }
    }
    if (mbd.ic > mbd.io)
      mbd.faceDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc, mbd.io, (mbd.ic - mbd.io) / 3));
  }

  /// <summary>
  /// The distance along the ray (origin o, direction d) at which it crosses the triangle, or -1 when
  /// it misses it (Moller-Trumbore, both sides of the triangle).
  /// </summary>
  static double IntersectTriangle(OblaLio.Geometry.Point3D o, OblaLio.Geometry.Direction d, OblaLio.Geometry.Point3D p0, OblaLio.Geometry.Point3D p1, OblaLio.Geometry.Point3D p2)
  {
    double e1x = p1.X - p0.X, e1y = p1.Y - p0.Y, e1z = p1.Z - p0.Z;
    double e2x = p2.X - p0.X, e2y = p2.Y - p0.Y, e2z = p2.Z - p0.Z;
    double px = d.Y * e2z - d.Z * e2y, py = d.Z * e2x - d.X * e2z, pz = d.X * e2y - d.Y * e2x;
    double det = e1x * px + e1y * py + e1z * pz;
    if (Math.Abs(det) < 1e-20)
      return -1.0;
    double inv = 1.0 / det;
    double sx = o.X - p0.X, sy = o.Y - p0.Y, sz = o.Z - p0.Z;
    double u = (sx * px + sy * py + sz * pz) * inv;
    if (u < 0.0 || u > 1.0)
      return -1.0;
    double qx = sy * e1z - sz * e1y, qy = sz * e1x - sx * e1z, qz = sx * e1y - sy * e1x;
    double v = (d.X * qx + d.Y * qy + d.Z * qz) * inv;
    if (v < 0.0 || u + v > 1.0)
      return -1.0;
    return (e2x * qx + e2y * qy + e2z * qz) * inv;
  }

  /// <summary>
  /// Intersects the ray with the facets (three points a facet) and answers the hit nearest along
  /// the ray: its point and its distance along the ray from the ray's origin.
  /// </summary>
  static public bool HitTestFacets(ref RayInfo ray, OblaLio.Geometry.Point3D[] facets, out OblaLio.Geometry.Point3D point, out double distance)
  {
    point = OblaLio.Geometry.Point3D.Origin;
    distance = double.MaxValue;
    if (facets == null)
      return false;
    OblaLio.Geometry.Point3D o = ray.ray.Origin;
    OblaLio.Geometry.Direction d = ray.ray.Direction;
    for (int i = 0; i + 2 < facets.Length; i += 3)
    {
      double t = IntersectTriangle(o, d, facets[i], facets[i + 1], facets[i + 2]);
      if (t >= 0.0 && t < distance)
        distance = t;
    }
    if (distance == double.MaxValue)
      return false;
    point = new OblaLio.Geometry.Point3D(o.X + distance * d.X, o.Y + distance * d.Y, o.Z + distance * d.Z);
    return true;
  }

  /// <summary>
  /// Whether the window's clipping hides the point (given in the window's space): a cut plane hides
  /// the side its normal points away from, the union planes together hide only what each of them
  /// hides, and the clip view hides what lies outside its box, sphere or cylinder (of the clip
  /// radius around its centre, the cylinder taken as the sphere). No clip info hides nothing.
  /// </summary>
  static bool IsClipped(OblaLio.UserInterface.HitTestClipInfo clipInfo, OblaLio.Geometry.Point3D p)
  {
    if (clipInfo == null)
      return false;
    if (clipInfo.ClipPlanes != null)
    {
      bool anyUnion = false, unionShows = false;
      foreach (var plane in clipInfo.ClipPlanes)
      {
        double side = (p.X - plane.Origin.X) * plane.Direction.X + (p.Y - plane.Origin.Y) * plane.Direction.Y + (p.Z - plane.Origin.Z) * plane.Direction.Z;
        if (plane.Union)
        {
          anyUnion = true;
          unionShows |= side >= 0.0;
        }
        else if (side < 0.0)
          return true;
      }
      if (anyUnion && !unionShows)
        return true;
    }
    switch (clipInfo.ClipViewShape)
    {
      case OblaLio.UserInterface.ClipViewShape.Box:
        return !clipInfo.ClipViewBox.IsInside(p);
      case OblaLio.UserInterface.ClipViewShape.Sphere:
      case OblaLio.UserInterface.ClipViewShape.Cylinder:
        double dx = p.X - clipInfo.ClipViewCenter.X, dy = p.Y - clipInfo.ClipViewCenter.Y, dz = p.Z - clipInfo.ClipViewCenter.Z;
        return dx * dx + dy * dy + dz * dz > clipInfo.ClipViewRadius * clipInfo.ClipViewRadius;
      default:
        return false;
    }
  }

  /// <summary>
  /// Intersects the ray (in the mesh's space) with every facet of the connected mesh and answers the
  /// hit nearest along it that the clipping does not hide (the hit is taken to the window's space by
  /// fromMaster for that test): the facet, its corners and vertex normals, and the distance along the
  /// ray. meshLoops (the incubating loop picking) finds the facet hit the same way.
  /// </summary>
  static public bool HitTestConnectedMesh(ref RayInfo ray, bool meshLoops, ConnectedMesh mesh, OblaLio.UserInterface.HitTestClipInfo clipInfo, OblaLio.Geometry.Matrix fromMaster, out MeshHitInfoInternal info)
  {
    info = null;
    if (mesh == null)
      return false;
    OblaLio.Geometry.Point3D o = ray.ray.Origin;
    OblaLio.Geometry.Direction d = ray.ray.Direction;
    ConnectedMesh.FaceList faces = mesh.Faces;
    ConnectedMesh.VertexList vertices = mesh.Vertices;
    double best = double.MaxValue;
    int bestFacet = -1;
    ConnectedMeshFace bestFace = default(ConnectedMeshFace);
    for (int f = 0; f < faces.Count; f++)
    {
      ConnectedMeshFace face = faces[f];
      double t = IntersectTriangle(o, d, vertices[face.V0].Position, vertices[face.V1].Position, vertices[face.V2].Position);
      if (t < 0.0 || t >= best)
        continue;
      var hit = new OblaLio.Geometry.Point3D(o.X + t * d.X, o.Y + t * d.Y, o.Z + t * d.Z);
      if (IsClipped(clipInfo, fromMaster == null ? hit : fromMaster * hit))
        continue;
      best = t;
      bestFacet = f;
      bestFace = face;
    }
    if (bestFacet < 0)
      return false;
    ConnectedMeshVertex v0 = vertices[bestFace.V0], v1 = vertices[bestFace.V1], v2 = vertices[bestFace.V2];
    info = new MeshHitInfoInternal(new OblaLio.Geometry.Point3D(o.X + best * d.X, o.Y + best * d.Y, o.Z + best * d.Z), bestFacet,
      v0.Position, v1.Position, v2.Position, v0.Normal, v1.Normal, v2.Normal, MeshPointCode.Facet, best, null, null);
    return true;
  }

  /// <summary>
  /// Writes the connected mesh's edges at the given indices as PositionOnly segments; the caller
  /// closes the run of the last page.
  /// </summary>
  static void BuildMeshEdges(ConnectedMesh mesh, IEnumerable<int> edgeIndices, ref MeshBuildData mbd)
  {
    ConnectedMesh.EdgeList edges = mesh.Edges;
    ConnectedMesh.VertexList vertices = mesh.Vertices;
    foreach (int e in edgeIndices)
    {
      if (e < 0 || e >= edges.Count)
        continue;
      ConnectedMeshEdge edge = edges[e];
      AddSegment(ref mbd, vertices[edge.Start].Position, vertices[edge.End].Position);
    }
  }

  /// <summary>The indices of the connected mesh's edges whose count of faces passes the test.</summary>
  static IEnumerable<int> EdgesWithFaces(ConnectedMesh mesh, Func<int, bool> test)
  {
    ConnectedMesh.EdgeList edges = mesh.Edges;
    for (int e = 0; e < edges.Count; e++)
    {
      int[] faces = edges[e].Faces;
      if (test(faces == null ? 0 : faces.Length))
        yield return e;
    }
  }

  /// <summary>
  /// The marked edges of the connected mesh (visible: their edge indices) as segments.
  /// </summary>
  static public void BuildMeshCustomEdgeRendering(ConnectedMesh mesh, int[] visible, ref MeshBuildData mbd)
  {
    if (mesh != null && visible != null)
      BuildMeshEdges(mesh, visible, ref mbd);
  }

  /// <summary>
  /// The connected mesh's regular edges (those between two facets) as segments; open and
  /// non-manifold edges have renderings of their own.
  /// </summary>
  static public void BuildMeshRegularEdgeRendering(ConnectedMesh mesh, ref MeshBuildData mbd)
  {
    if (mesh != null)
      BuildMeshEdges(mesh, EdgesWithFaces(mesh, n => n == 2), ref mbd);
  }

  /// <summary>
  /// The connected mesh's open (laminar) edges, those of a single facet, as segments.
  /// </summary>
  static public void BuildMeshOpenEdgeRendering(ConnectedMesh mesh, ref MeshBuildData mbd)
  {
    if (mesh != null)
      BuildMeshEdges(mesh, EdgesWithFaces(mesh, n => n == 1), ref mbd);
  }

  /// <summary>
  /// The connected mesh's non-manifold edges, those shared by more than two facets, as segments.
  /// </summary>
  static public void BuildMeshNonManifoldEdgeRendering(ConnectedMesh mesh, ref MeshBuildData mbd)
  {
    if (mesh != null)
      BuildMeshEdges(mesh, EdgesWithFaces(mesh, n => n > 2), ref mbd);
  }

  /// <summary>
  /// Every edge range of the face mesh (the face's model edges) as segments, as BuildEdgeRendering
  /// writes one.
  /// </summary>
  static public void BuildMeshEdgeRendering(FaceInfoInternal faceInfo, ref MeshBuildData mbd)
  {
    if (faceInfo == null)
      return;
    for (int i = 0; i < faceInfo.EdgesRangesCount; i++)
      BuildEdgeRendering(i, faceInfo, ref mbd);
  }

  /// <summary>
  /// Writes one triangle to the shared buffers at the mesh's stride (PositionNormal, or
  /// PositionNormalIndexed with index as the vertices' value), one vertex a corner, all three with
  /// the triangle's normal. A page that would overflow the reserve closes the face run (pc, io) and
  /// the body run (bpc, bio) and is flushed by AddPage. Any other stride builds nothing.
  /// </summary>
  static void AddTriangle(ref MeshBuildData mbd, OblaLio.Geometry.Point3D p0, OblaLio.Geometry.Point3D p1, OblaLio.Geometry.Point3D p2, float index)
  {
    bool indexed = mbd.strideSize == DxWrapper.CustomVertex.PositionNormalIndexed.StrideSize;
    if (!indexed && mbd.strideSize != DxWrapper.CustomVertex.PositionNormal.StrideSize)
      return;
    if (mbd.vc + 3 > mbd.tmpPositionBufferSize || mbd.ic + 3 > mbd.tmpIndexBufferSize)
    {
      if (mbd.ic > mbd.io)
        mbd.faceDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc, mbd.io, (mbd.ic - mbd.io) / 3));
      if (mbd.ic > mbd.bio)
        mbd.bodyDxRenderingList?.Add(new DxWrapper.MeshRenderingRun(mbd.bpc, mbd.bio, (mbd.ic - mbd.bio) / 3));
      AddPage(ref mbd);
    }
    double ax = p1.X - p0.X, ay = p1.Y - p0.Y, az = p1.Z - p0.Z;
    double bx = p2.X - p0.X, by = p2.Y - p0.Y, bz = p2.Z - p0.Z;
    double nx = ay * bz - az * by, ny = az * bx - ax * bz, nz = ax * by - ay * bx;
    double length = Math.Sqrt(nx * nx + ny * ny + nz * nz);
    if (length > 0.0)
    {
      nx /= length;
      ny /= length;
      nz /= length;
    }
    foreach (OblaLio.Geometry.Point3D p in new[] { p0, p1, p2 })
    {
      if (indexed)
        graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionNormalIndexed(p.X, p.Y, p.Z, nx, ny, nz, index));
      else
        graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionNormal(p.X, p.Y, p.Z, nx, ny, nz));
      indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
    }
  }

  /// <summary>
  /// Writes one segment to the shared buffers at the PositionOnly stride. A page that would overflow
  /// the reserve closes the edges run (pc2, io2) and is flushed by AddPage; the caller records the run
  /// of the last page.
  /// </summary>
  static void AddSegment(ref MeshBuildData mbd, OblaLio.Geometry.Point3D p0, OblaLio.Geometry.Point3D p1)
  {
    if (mbd.vc + 2 > mbd.tmpPositionBufferSize || mbd.ic + 2 > mbd.tmpIndexBufferSize)
    {
      if (mbd.ic > mbd.io2)
        mbd.edgesDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc2, mbd.io2, (mbd.ic - mbd.io2) / 2));
      AddPage(ref mbd);
    }
    graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionOnly(p0.X, p0.Y, p0.Z));
    indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
    graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionOnly(p1.X, p1.Y, p1.Z));
    indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
  }

  /// <summary>
  /// The corner nodes of a mesh element, in order around it: three for triangles, four for quads,
  /// the polygon's count for polygons, two for line, edge and beam elements (their end nodes).
  /// Other elements (solids, points) have none here.
  /// </summary>
  static int CornerCount(ElemInfoGraphics info)
  {
    switch (info._ElementType)
    {
      case ElementTypeEnum.ELEM_TYPE_TRI_3:
      case ElementTypeEnum.ELEM_TYPE_TRI_6:
        return 3;
      case ElementTypeEnum.ELEM_TYPE_QUAD_4:
      case ElementTypeEnum.ELEM_TYPE_QUAD_8:
        return 4;
      case ElementTypeEnum.ELEM_TYPE_PENTAGON_5:
        return 5;
      case ElementTypeEnum.ELEM_TYPE_HEXAGON_6:
        return 6;
      case ElementTypeEnum.ELEM_TYPE_HEPTAGON_7:
        return 7;
      case ElementTypeEnum.ELEM_TYPE_OCTAGON_8:
        return 8;
      case ElementTypeEnum.ELEM_TYPE_POLYGON:
        return info._NumId >= 3 && info._NumId <= 10 ? (int)info._NumId : 0;
      case ElementTypeEnum.ELEM_TYPE_LINE_2:
      case ElementTypeEnum.ELEM_TYPE_LINE_3:
      case ElementTypeEnum.ELEM_TYPE_EDGE_2:
      case ElementTypeEnum.ELEM_TYPE_EDGE_3:
      case ElementTypeEnum.ELEM_TYPE_BEAM_3:
      case ElementTypeEnum.ELEM_TYPE_BEAM_4:
      case ElementTypeEnum.ELEM_TYPE_EMAG_LINE:
        return 2;
      default:
        return 0;
    }
  }

  /// <summary>
  /// Node k of the element; a line element's second corner is its end node (node 1 of its
  /// list, the mid nodes of LINE_3/EDGE_3/BEAM_3 following it).
  /// </summary>
  static OblaLio.Geometry.Point3D Node(ElemInfoGraphics info, int k)
  {
    return new OblaLio.Geometry.Point3D(info._CoordList[3 * k], info._CoordList[3 * k + 1], info._CoordList[3 * k + 2]);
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
      IRegionMeshDisplay display = RegionMeshDisplay;
      if (display != null)
      {
        displayState = (int)display.GetDisplayState();
        coloringMode = (int)display.GetActiveMeshColoring();
      }
    }

    /// <summary>
    /// The region mesh display behind pRegDisplay, or null when the info was made without one.
    /// </summary>
    IRegionMeshDisplay RegionMeshDisplay
    {
      get { return pRegDisplay == IntPtr.Zero ? null : Marshal.GetObjectForIUnknown(pRegDisplay) as IRegionMeshDisplay; }
    }

    /// <summary>
    /// The elements the region mesh display lists for a face reference (faces) or an edge or beam
    /// reference (edges). The display hands the id list back in memory the caller frees (COM task
    /// memory).
    /// </summary>
    unsafe List<ElemInfoGraphics> GetElements(uint refId, bool faces)
    {
      var elements = new List<ElemInfoGraphics>();
      IRegionMeshDisplay display = RegionMeshDisplay;
      if (display == null)
        return elements;
      uint count;
      IntPtr list = IntPtr.Zero;
      if (faces)
        display.GetFaceElemIdListByRef(refId, out count, (IntPtr)(&list));
      else
        display.GetEdgeElemIdListByRef(refId, out count, (IntPtr)(&list));
      if (list == IntPtr.Zero)
        return elements;
      uint* ids = (uint*)list;
      for (uint i = 0; i < count; i++)
      {
        var info = new ElemInfoGraphics();
        if (faces)
          display.GetFaceElemInfo(ids[i], ref info);
        else
          display.GetEdgeElemInfo(ids[i], ref info);
        if (info._CoordList != null)
          elements.Add(info);
      }
      Marshal.FreeCoTaskMem(list);
      return elements;
    }

    /// <summary>
    /// The interior (slice) elements the display computed for its slice planes: faces or edges.
    /// </summary>
    List<ElemInfoGraphics> GetInteriorElements(bool faces)
    {
      var elements = new List<ElemInfoGraphics>();
      IRegionMeshDisplay display = RegionMeshDisplay;
      if (display == null)
        return elements;
      uint count = faces ? display.NumInteriorFaceElem() : display.NumInteriorEdgeElem();
      for (uint i = 0; i < count; i++)
      {
        ElemInfoGraphics info = faces ? display.GetInteriorFaceElemInfo(i) : display.GetInteriorEdgeElemInfo(i);
        if (info._CoordList != null)
          elements.Add(info);
      }
      return elements;
    }

    /// <summary>
    /// Writes face elements as triangles (a polygon as a fan from its first corner), each vertex
    /// valued with the element's mesh attribute. faceDxRenderingList is started anew and holds the
    /// runs; answers whether any triangle was written.
    /// </summary>
    static bool BuildElementFaces(List<ElemInfoGraphics> elements, ref MeshBuildData mbd)
    {
      mbd.faceDxRenderingList.Clear();
      mbd.pc = mbd.vbPagesList.Count;
      mbd.io = mbd.ic;
      bool built = false;
      foreach (ElemInfoGraphics info in elements)
      {
        int corners = CornerCount(info);
        if (corners < 3)
          continue;
        for (int k = 1; k + 1 < corners; k++)
        {
          AddTriangle(ref mbd, Node(info, 0), Node(info, k), Node(info, k + 1), info._MeshAttrVal);
          built = true;
        }
      }
      if (mbd.ic > mbd.io)
        mbd.faceDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc, mbd.io, (mbd.ic - mbd.io) / 3));
      return built;
    }

    /// <summary>
    /// Writes the outline of each element (a line element's segment, a face element's sides) as
    /// PositionOnly segments; the caller closes the run of the last page. Answers whether any
    /// segment was written.
    /// </summary>
    static bool BuildElementWire(List<ElemInfoGraphics> elements, ref MeshBuildData mbd)
    {
      bool built = false;
      foreach (ElemInfoGraphics info in elements)
      {
        int corners = CornerCount(info);
        if (corners == 2)
        {
          AddSegment(ref mbd, Node(info, 0), Node(info, 1));
          built = true;
        }
        else if (corners >= 3)
        {
          for (int k = 0; k < corners; k++)
            AddSegment(ref mbd, Node(info, k), Node(info, (k + 1) % corners));
          built = true;
        }
      }
      return built;
    }

    /// <summary>
    /// Writes the connected mesh's facets to the shared buffers at the PositionNormal stride (any
    /// other stride trips the assert and builds nothing), one vertex a corner with the mesh's vertex
    /// normals. A page that would overflow the reserve closes the body run (bpc, bio) and is flushed
    /// by AddPage; the caller closes the run of the last page.
    /// </summary>
    public virtual void BuildMesh(ConnectedMesh mesh, ref MeshBuildData mbd)
    {
      if (mbd.strideSize != DxWrapper.CustomVertex.PositionNormal.StrideSize)
      {
        System.Diagnostics.Debug.Assert(false, "strideSize");
        return;
      }
      if (mesh == null)
        return;
      ConnectedMesh.FaceList faces = mesh.Faces;
      ConnectedMesh.VertexList vertices = mesh.Vertices;
      for (int f = 0; f < faces.Count; f++)
      {
        if (mbd.vc + 3 > mbd.tmpPositionBufferSize || mbd.ic + 3 > mbd.tmpIndexBufferSize)
        {
          if (mbd.ic > mbd.bio)
            mbd.bodyDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.bpc, mbd.bio, (mbd.ic - mbd.bio) / 3));
          AddPage(ref mbd);
        }
        ConnectedMeshFace face = faces[f];
        foreach (int v in new[] { face.V0, face.V1, face.V2 })
        {
          ConnectedMeshVertex vertex = vertices[v];
          graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionNormal(vertex.Position, vertex.Normal));
          indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
        }
      }
    }

    /// <summary>
    /// Writes loose facets (three indices into vertices a triangle, normals a vertex each) to the
    /// shared buffers as BuildMesh(ConnectedMesh) writes a connected mesh: PositionNormal stride, one
    /// vertex a corner, a page that would overflow closing the body run and flushed by AddPage; the
    /// caller closes the run of the last page.
    /// </summary>
    public virtual void BuildMesh(Vector3f[] vertices, Vector3f[] normals, int[] indices, ref MeshBuildData mbd)
    {
      if (mbd.strideSize != DxWrapper.CustomVertex.PositionNormal.StrideSize)
      {
        System.Diagnostics.Debug.Assert(false, "strideSize");
        return;
      }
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
          Vector3f p = vertices[indices[i + k]];
          Vector3f n = normals[indices[i + k]];
          graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionNormal(p.X, p.Y, p.Z, n.X, n.Y, n.Z));
          indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
        }
      }
    }

    /// <summary>
    /// Builds the facets of the faces (each taken through its transform, when it has one) as
    /// PositionOnly triangles, flushes the last page and records in faceRun the triangles from the
    /// start of the first page, the entry count being their vertices (three a triangle).
    /// </summary>
    public unsafe void BuildFlatMesh(FaceInfoWithTransform[] faces, ref MeshBuildData mbd)
    {
      mbd.faceRun = DxWrapper.RenderingRun.Empty;
      if (faces == null)
        return;
      int vertexCount = 0;
      foreach (FaceInfoWithTransform item in faces)
      {
        FaceInfoInternal faceInfo = item.faceInfo;
        if (faceInfo == null || faceInfo.FacetsIndicesCount < 3 || faceInfo.FacetsVerticesCount == 0)
          continue;
        // A block holds the pointer to its elements at offset 8; long index blocks hold 32-bit indices.
        byte* indices = *(byte**)(faceInfo.m_ptFacetsIndices + 8);
        bool longIndices = (*(uint*)faceInfo.m_ptFacetsIndices & 0x80000000u) != 0;
        FaceVertex* vertices = *(FaceVertex**)(faceInfo.m_ptFacetsVertices + 8);
        int count = faceInfo.FacetsIndicesCount;
        for (int f = 0; f + 2 < count; f += 3)
        {
          if (mbd.vc + 3 > mbd.tmpPositionBufferSize || mbd.ic + 3 > mbd.tmpIndexBufferSize)
            AddPage(ref mbd);
          for (int k = 0; k < 3; k++)
          {
            FacePosition p = vertices[longIndices ? ((int*)indices)[f + k] : ((ushort*)indices)[f + k]].P;
            var point = new OblaLio.Geometry.Point3D(p.X, p.Y, p.Z);
            if (item.transofrm != null)
              point = item.transofrm * point;
            graphicsBuffer.SetData(mbd.vc, new DxWrapper.CustomVertex.PositionOnly(point.X, point.Y, point.Z));
            indexBuffer[mbd.ic++] = (ushort)mbd.vc++;
          }
          vertexCount += 3;
        }
      }
      if (mbd.ic > 0)
        AddPage(ref mbd);
      if (vertexCount > 0)
        mbd.faceRun = new DxWrapper.RenderingRun(0, 0, vertexCount);
    }

    /// <summary>
    /// Builds the analysis mesh of the face reference: its face elements as triangles, runs in
    /// faceDxRenderingList. False when the display lists no element for it.
    /// </summary>
    public bool BuildMesh(ref MeshBuildData mbd, uint reference)
    {
      return BuildElementFaces(GetElements(reference, true), ref mbd);
    }

    /// <summary>
    /// Builds the wire of a face or edge reference: the edge elements the display lists for it, or,
    /// for a face reference with none, the sides of its face elements.
    /// </summary>
    public bool BuildWire(ref MeshBuildData mbd, uint reference)
    {
      List<ElemInfoGraphics> edges = GetElements(reference, false);
      if (edges.Count == 0)
        edges = GetElements(reference, true);
      return BuildElementWire(edges, ref mbd);
    }

    /// <summary>
    /// Builds the interior face elements the slice planes cut, runs in faceDxRenderingList.
    /// </summary>
    public bool BuildSliceMesh(ref MeshBuildData mbd)
    {
      return BuildElementFaces(GetInteriorElements(true), ref mbd);
    }

    /// <summary>
    /// Builds the wire of the interior elements the slice planes cut: the interior edge elements, or
    /// the sides of the interior face elements when the display lists no edge element.
    /// </summary>
    public bool BuildSliceWire(ref MeshBuildData mbd)
    {
      List<ElemInfoGraphics> edges = GetInteriorElements(false);
      if (edges.Count == 0)
        edges = GetInteriorElements(true);
      return BuildElementWire(edges, ref mbd);
    }

    /// <summary>
    /// Builds a block mesh: polygons are triangles (three vertex indices a triangle), valued per
    /// vertex from vertexSizes (a value a vertex), or per triangle when vertexSizes holds a value
    /// a triangle, else 0. faceDxRenderingList is started anew and holds the runs.
    /// </summary>
    public void BuildMesh(OblaLio.Geometry.Point3D[] positions, int[] polygons, float[] vertexSizes, ref MeshBuildData mbd)
    {
      mbd.faceDxRenderingList.Clear();
      mbd.pc = mbd.vbPagesList.Count;
      mbd.io = mbd.ic;
      if (positions != null && polygons != null)
      {
        bool perVertex = vertexSizes != null && vertexSizes.Length == positions.Length;
        for (int i = 0; i + 2 < polygons.Length; i += 3)
        {
          float value = 0f;
          if (perVertex)
            value = (vertexSizes[polygons[i]] + vertexSizes[polygons[i + 1]] + vertexSizes[polygons[i + 2]]) / 3f;
          else if (vertexSizes != null && i / 3 < vertexSizes.Length)
            value = vertexSizes[i / 3];
          AddTriangle(ref mbd, positions[polygons[i]], positions[polygons[i + 1]], positions[polygons[i + 2]], value);
        }
      }
      if (mbd.ic > mbd.io)
        mbd.faceDxRenderingList.Add(new DxWrapper.MeshRenderingRun(mbd.pc, mbd.io, (mbd.ic - mbd.io) / 3));
    }

    /// <summary>
    /// Builds a block mesh's edges: two vertex indices a segment. The caller closes the run of
    /// the last page.
    /// </summary>
    public void BuildWire(OblaLio.Geometry.Point3D[] positions, int[] edges, ref MeshBuildData mbd)
    {
      if (positions == null || edges == null)
        return;
      for (int i = 0; i + 1 < edges.Length; i += 2)
        AddSegment(ref mbd, positions[edges[i]], positions[edges[i + 1]]);
    }

    /// <summary>
    /// The mesh along a beam reference: its line elements chained in the display's order.
    /// meshPoints holds the elements' end nodes (the first element's start, then each element's
    /// end), meshPoly every node along the chain (mid nodes too) and meshStep the segments an
    /// element spans in meshPoly, so that colours can alternate element by element.
    /// </summary>
    public bool BuildBeamWire(uint refId, out OblaLio.Geometry.Point3D[] meshPoints, out int meshStep, out DxWrapper.Vector3[] meshPoly)
    {
      meshPoints = null;
      meshPoly = null;
      meshStep = 1;
      List<ElemInfoGraphics> edges = GetElements(refId, false).FindAll(e => CornerCount(e) == 2);
      if (edges.Count == 0)
        return false;
      bool midNode = edges[0]._ElementType == ElementTypeEnum.ELEM_TYPE_LINE_3
        || edges[0]._ElementType == ElementTypeEnum.ELEM_TYPE_EDGE_3
        || edges[0]._ElementType == ElementTypeEnum.ELEM_TYPE_BEAM_3;
      meshStep = midNode ? 2 : 1;
      var points = new List<OblaLio.Geometry.Point3D>(edges.Count + 1);
      var poly = new List<DxWrapper.Vector3>(edges.Count * meshStep + 1);
      points.Add(Node(edges[0], 0));
      poly.Add(new DxWrapper.Vector3(Node(edges[0], 0)));
      foreach (ElemInfoGraphics e in edges)
      {
        if (midNode)
          poly.Add(new DxWrapper.Vector3(Node(e, 2)));
        points.Add(Node(e, 1));
        poly.Add(new DxWrapper.Vector3(Node(e, 1)));
      }
      meshPoints = points.ToArray();
      meshPoly = poly.ToArray();
      return true;
    }

    /// <summary>
    /// Appends the face reference's face elements: their corners to vertices and, a triangle
    /// (a polygon as a fan) at a time, three indices into vertices to triangles.
    /// </summary>
    public bool TryGetFacets(uint refId, ref List<DxWrapper.Vector3> vertices, ref List<int> triangles)
    {
      bool found = false;
      foreach (ElemInfoGraphics info in GetElements(refId, true))
      {
        int corners = CornerCount(info);
        if (corners < 3)
          continue;
        int first = vertices.Count;
        for (int k = 0; k < corners; k++)
          vertices.Add(new DxWrapper.Vector3(Node(info, k)));
        for (int k = 1; k + 1 < corners; k++)
        {
          triangles.Add(first);
          triangles.Add(first + k);
          triangles.Add(first + k + 1);
        }
        found = true;
      }
      return found;
    }

    /// <summary>
    /// Appends the reference's edge elements: their end nodes to vertices and two indices into
    /// vertices a segment to segments.
    /// </summary>
    public bool TryGetEdges(uint refId, ref List<DxWrapper.Vector3> vertices, ref List<int> segments)
    {
      bool found = false;
      foreach (ElemInfoGraphics info in GetElements(refId, false))
      {
        if (CornerCount(info) != 2)
          continue;
        segments.Add(vertices.Count);
        vertices.Add(new DxWrapper.Vector3(Node(info, 0)));
        segments.Add(vertices.Count);
        vertices.Add(new DxWrapper.Vector3(Node(info, 1)));
        found = true;
      }
      return found;
    }

    /// <summary>
    /// Writes the face's facets to the shared buffers at the PositionNormal or PositionNormalIndexed
    /// stride (value 0; any other stride trips the assert and builds nothing). faceDxRenderingList is started anew and holds this face's
    /// runs; the body run left open at the end is closed by the caller.
    /// </summary>
    public virtual void BuildMesh(FaceInfoInternal faceInfo, ref MeshBuildData mbd)
    {
      BuildFaceMesh(faceInfo, null, ref mbd);
    }

    /// <summary>
    /// Writes the faces of a Stride body: the facets its display made (mbd.perfaceInfo, which the
    /// caller sets to the display's faces), each face as BuildMesh(FaceInfoInternal) writes it, with
    /// its runs kept in the face's FaceRendering. Faces without facets are skipped.
    /// </summary>
    public virtual void BuildMesh(OblaLio.Modeler.IStrideBody body, ref MeshBuildData mbd)
    {
      if (mbd.perfaceInfo == null)
        return;
      foreach (OblaLio.Modeler.IFaceInfo info in mbd.perfaceInfo.Values)
      {
        FaceInfoInternal faceInfo = (FaceInfoInternal)info;
        if (faceInfo.FacetsVerticesCount > 0)
        {
          BuildMesh(faceInfo, ref mbd);
          faceInfo.FaceRendering = mbd.faceDxRenderingList.ToArray();
        }
      }
    }

    /// <summary>
    /// Writes the edges of a Stride body, as the Stride kernel gives them: each edge's polyline a
    /// segment at a time (PositionOnly). The caller closes the run of the last page.
    /// </summary>
    public void BuildWire(OblaLio.Modeler.IStrideBody body, ref MeshBuildData mbd)
    {
      foreach (OblaLio.Modeler.IEdge edge in ((OblaLio.Modeler.IBodyWithEdgesInternal)body).Edges)
      {
        OblaLio.Geometry.Point3D[] polyline = edge.GetPolyline();
        for (int i = 0; i + 1 < polyline.Length; i++)
          AddSegment(ref mbd, polyline[i], polyline[i + 1]);
      }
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
