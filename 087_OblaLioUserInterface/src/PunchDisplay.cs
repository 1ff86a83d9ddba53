/*
 * Builds and draws GPU buffers for punch geometry. PunchCapDisplay keeps one face, vertex buffer,
 * facet index buffer and edge index buffer per cap face, and draws them instanced with instance
 * buffers taken from a caller-supplied array starting at its offset. PunchWallDisplay merges each
 * punch body's faces, except its two designated faces, into one vertex and index buffer pair, and
 * owns an instance buffer of per-placement transforms. For either class, BuildFaceting must run
 * before BuildRendering, and BuildRendering before drawing; rebuilding releases the old buffers
 * first, and Dispose frees them.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using DxWrapper.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Geometry.Internal;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  internal class PunchCapDisplay : IDisposable
  {
    /// <summary>
    /// Position in the caller's instance-buffer array of the buffer for this cap's first face; face
    /// i uses entry offset + i.
    /// </summary>
    internal short offset;
    internal FaceInfo[] faces;

    internal VertexBuffer[] facesVB;
    internal IndexBuffer[] facesIB;
    /// <summary>
    /// Line-list edge indices kept per face until BuildRendering uploads them.
    /// </summary>
    internal ushort[][] edgesIndices;
    internal IndexBuffer[] edgesIB;

    internal PunchCapDisplay(short index)
    {
      this.offset = index;
    }

    /// <summary>
    /// For each face/rendering pair, builds the face's facets and a line-list of edge indices. The
    /// array is sized at two indices per segment, counted from Segments for every edge rendering,
    /// including those written from Polyline. A polyline of 4 points writes the pairs 0-1, 1-2 and
    /// 2-3, which is 6 indices. Indices are narrowed to 16 bits.
    /// </summary>
    internal void BuildFaceting(List<Pair<IFace, IFaceRendering>> patterns)
    {
      this.faces = new FaceInfo[patterns.Count];
      this.edgesIndices = new ushort[patterns.Count][];
      int index = 0;
      foreach (Pair<IFace, IFaceRendering> pattern in patterns)
      {
        // The box is only needed by BuildFaceRendering and is not kept.
        Box box = Box.Empty;
        this.faces[index] = new FaceInfo();
        BodyDisplay.BuildFaceRendering(pattern.First, pattern.Second, this.faces[index], ref box, false);

        int count = 0;
        foreach (IEdgeRendering rendering in pattern.Second.EdgeRendering.Values)
          count += rendering.Segments.Count * 2;
        this.edgesIndices[index] = new ushort[count];
        ushort[] indices = this.edgesIndices[index];
        int j = 0;
        foreach (IEdgeRendering rendering in pattern.Second.EdgeRendering.Values)
        {
          IList<int> polyline = rendering.Polyline;
          if (polyline != null)
          {
            // The index i advances only once per pair, so consecutive pairs share a point and form
            // a chain.
            count = polyline.Count - 1;
            for (int i = 0; i < count;)
            {
              indices[j++] = (ushort)polyline[i++];
              indices[j++] = (ushort)polyline[i];
            }
          }
          else
          {
            count = rendering.Segments.Count;
            foreach (Segment segment in rendering.Segments)
            {
              indices[j++] = (ushort)segment.Start;
              indices[j++] = (ushort)segment.End;
            }
          }
        }
        index++;
      }
    }

    /// <summary>
    /// Creates, for each face, a position-only vertex buffer plus 16-bit index buffers for facets
    /// and edges, at 2 bytes per index. Needs faces and edgesIndices from BuildFaceting.
    /// </summary>
    internal void BuildRendering()
    {
      // Rebuilding releases the previous buffers first, so repeated calls do not keep old GPU
      // resources.
      if (this.facesVB != null)
        this.DisposeGraphics();
      int count = this.faces.Length;
      this.facesVB = new VertexBuffer[count];
      this.facesIB = new IndexBuffer[count];
      this.edgesIB = new IndexBuffer[count];
      for (int index = 0; index < count; ++index)
      {
        int verticesCount = this.faces[index].FacetsVerticesCount;
        int indicesCount = this.faces[index].FacetsIndicesCount;
        VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(verticesCount * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
        GraphicsBuffer<CustomVertex.PositionOnly> vertexData = vertexBuffer.Lock<CustomVertex.PositionOnly>(verticesCount, LockFlags.None);
        FacetsVertices facetsVertices = this.faces[index].GetFacetsVertices();
        for (int i = 0; i < facetsVertices.Count; ++i)
        {
          FaceVertex faceVertex = facetsVertices[i];
          Point3D p = faceVertex.Position;
          vertexData.Write(new CustomVertex.PositionOnly((float)p.X, (float)p.Y, (float)p.Z));
        }
        vertexBuffer.Unlock();
        IndexBuffer indexBuffer = Gx.Device.CreateIndexBuffer(indicesCount * 2, Usage.WriteOnly);
        GraphicsBuffer indexData = indexBuffer.Lock(indicesCount * 2, LockFlags.None);
        FacetsIndices facetsIndices = this.faces[index].GetFacetsIndices();
        for (int i = 0; i < facetsIndices.Count; ++i)
          indexData.SetData<short>(i, (short)facetsIndices[i]);
        indexBuffer.Unlock();
        this.facesVB[index] = vertexBuffer;
        this.facesIB[index] = indexBuffer;
        int edgeIndicesCount = this.edgesIndices[index].Length;
        indexBuffer = Gx.Device.CreateIndexBuffer(edgeIndicesCount * 2, Usage.WriteOnly);
        indexData = indexBuffer.Lock(edgeIndicesCount * 2, LockFlags.None);
        for (int i = 0; i < this.edgesIndices[index].Length; ++i)
          indexData.SetData<short>(i, (short)this.edgesIndices[index][i]);
        indexBuffer.Unlock();
        this.edgesIB[index] = indexBuffer;
      }
    }

    /// <summary>
    /// Stream 0 holds face positions and stream 1 holds per-instance transforms. The instance count
    /// is the instance buffer's bytes divided by the transform stride, and the triangle count is
    /// the index bytes divided by 2 and then by 3, so a 600-byte buffer draws 100 triangles.
    /// </summary>
    internal void DrawPunchesCaps(VertexBuffer[] instanceVB)
    {
      for (int index = 0; index < this.faces.Length; ++index)
      {
        Gx.Device.SetVertexBuffer(0, this.facesVB[index], 0, CustomVertex.PositionOnly.StrideSize);
        Gx.Device.SetVertexBuffer(1, instanceVB[this.offset + index], 0, CustomVertex.TransformPosition.StrideSize);
        Gx.Device.SetIndexBuffer(this.facesIB[index]);
        int instanceCount = instanceVB[this.offset + index].Size / CustomVertex.TransformPosition.StrideSize;
        Gx.Device.DrawIndexedTriangleListInstanced(this.facesVB[index].Size / CustomVertex.PositionOnly.StrideSize, 0, this.facesIB[index].Size / 3 / 2, instanceCount);
      }
    }

    /// <summary>
    /// Reuses each face's vertex buffer with its edge index buffer as a line list. The line count
    /// is the index bytes divided by 2 and then by 2.
    /// </summary>
    internal void DrawPunchesEdges(VertexBuffer[] instanceVB)
    {
      for (int index = 0; index < this.faces.Length; ++index)
      {
        Gx.Device.SetVertexBuffer(0, this.facesVB[index], 0, CustomVertex.PositionOnly.StrideSize);
        Gx.Device.SetVertexBuffer(1, instanceVB[this.offset + index], 0, CustomVertex.TransformPosition.StrideSize);
        Gx.Device.SetIndexBuffer(this.edgesIB[index]);
        int instanceCount = instanceVB[this.offset + index].Size / CustomVertex.TransformPosition.StrideSize;
        Gx.Device.DrawIndexedLineListInstanced(this.facesVB[index].Size / CustomVertex.PositionOnly.StrideSize, 0, this.edgesIB[index].Size / 2 / 2, instanceCount);
      }
    }

    /// <summary>
    /// Calling this more than once is harmless, because facesVB is the null check. The other two
    /// arrays are assumed to be allocated and released together with it.
    /// </summary>
    internal void DisposeGraphics()
    {
      if (this.facesVB == null)
        return;
      foreach (VertexBuffer vb in this.facesVB)
        vb.Dispose();
      this.facesVB = null;
      foreach (IndexBuffer ib in this.facesIB)
        ib.Dispose();
      this.facesIB = null;
      foreach (IndexBuffer ib in this.edgesIB)
        ib.Dispose();
      this.edgesIB = null;
    }

    public void Dispose()
    {
      this.DisposeGraphics();
    }
  }

  internal class PunchWallDisplay : IDisposable
  {
    internal Matrix transform;
    /// <summary>
    /// Per punch body, one matrix for each placed instance; the number of matrices becomes that
    /// body's instance count.
    /// </summary>
    internal IList<Matrix>[] translations;
    internal FaceInfo[][] faces;

    internal VertexBuffer[] facesVB;
    internal IndexBuffer[] facesIB;
    internal VertexBuffer[] instanceVB;

    internal PunchWallDisplay(Matrix transform)
    {
      this.transform = transform;
    }

    /// <summary>
    /// Collects the faces of each punch body except face1 and face2, building their facets with the
    /// flag set to true. The box is only needed by BuildFaceRendering and is discarded.
    /// </summary>
    internal void BuildFaceting(List<TranslationsBodyRenderingFace1Face2> punchBodies)
    {
      this.translations = new IList<Matrix>[punchBodies.Count];
      this.faces = new FaceInfo[punchBodies.Count][];
      int bodyIndex = 0;
      foreach (TranslationsBodyRenderingFace1Face2 punchBody in punchBodies)
      {
        Box box = Box.Empty;
        this.translations[bodyIndex] = punchBody.translations;
        // Sized as the face count minus two, so it fills exactly only when both excluded faces are
        // keys of the face rendering.
        this.faces[bodyIndex] = new FaceInfo[punchBody.rendering.FaceRendering.Count - 2];
        int faceIndex = 0;
        foreach (KeyValuePair<IFace, IFaceRendering> kvp in punchBody.rendering.FaceRendering)
        {
          if (kvp.Key != punchBody.face1 && kvp.Key != punchBody.face2)
          {
            FaceInfo faceInfo = new FaceInfo();
            BodyDisplay.BuildFaceRendering(kvp.Key, kvp.Value, faceInfo, ref box, true);
            this.faces[bodyIndex][faceIndex++] = faceInfo;
          }
        }
        ++bodyIndex;
      }
    }

    /// <summary>
    /// Concatenates all faces of a body into one vertex and index buffer. A stride equal to
    /// PositionNormal writes positions and normals; any other stride writes the textured layout.
    /// Normals are negated when written.
    /// </summary>
    internal void BuildRendering(int strideSize)
    {
      if (this.facesVB != null)
        this.DisposeGraphics();
      int length = this.translations.Length;
      this.facesVB = new VertexBuffer[length];
      this.facesIB = new IndexBuffer[length];
      this.instanceVB = new VertexBuffer[length];
      for (int index = 0; index < length; ++index)
      {
        int indexCount = 0;
        int vertexCount = 0;
        foreach (FaceInfo face in this.faces[index])
        {
          vertexCount += face.FacetsVerticesCount;
          indexCount += face.FacetsIndicesCount;
        }
        VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(vertexCount * strideSize, Usage.WriteOnly);
        IndexBuffer indexBuffer = Gx.Device.CreateIndexBuffer(indexCount * 2, Usage.WriteOnly);
        GraphicsBuffer vertexData = vertexBuffer.Lock(vertexCount * strideSize, LockFlags.None);
        GraphicsBuffer indexData = indexBuffer.Lock(indexCount * 2, LockFlags.None);
        int vertexIndex = 0;
        // The counters are reset and reused as running offsets while writing.
        vertexCount = 0;
        indexCount = 0;
        foreach (FaceInfo face in this.faces[index])
        {
          FacetsVertices facetsVertices = face.GetFacetsVertices();
          for (int i = 0; i < facetsVertices.Count; ++i)
          {
            FaceVertex faceVertex = facetsVertices[i];
            if (strideSize == CustomVertex.PositionNormal.StrideSize)
              vertexData.SetData(vertexIndex, new CustomVertex.PositionNormal((float)faceVertex.P.X, (float)faceVertex.P.Y, (float)faceVertex.P.Z, -(float)faceVertex.N.X, -(float)faceVertex.N.Y, -(float)faceVertex.N.Z));
            else
              vertexData.SetData(vertexIndex, new CustomVertex.PositionNormalTextured((float)faceVertex.P.X, (float)faceVertex.P.Y, (float)faceVertex.P.Z, -(float)faceVertex.N.X, -(float)faceVertex.N.Y, -(float)faceVertex.N.Z, (float)faceVertex.T.U, (float)faceVertex.T.V));
            ++vertexIndex;
          }
          FacetsIndices facetsIndices = face.GetFacetsIndices();
          for (int i = 0; i < facetsIndices.Count; ++i)
            indexData.SetData<short>(indexCount++, (short)((int)facetsIndices[i] + vertexCount));
          vertexCount = vertexIndex;
        }
        vertexBuffer.Unlock();
        this.facesVB[index] = vertexBuffer;
        indexBuffer.Unlock();
        this.facesIB[index] = indexBuffer;
        // One instance per translation, holding the 3x4 part of the converted matrix: the first
        // three entries of each of its four rows.
        int capacity = this.translations[index].Count;
        vertexBuffer = Gx.Device.CreateVertexBuffer(capacity * CustomVertex.TransformPosition.StrideSize, Usage.WriteOnly);
        GraphicsBuffer<CustomVertex.TransformPosition> instanceData = vertexBuffer.Lock<CustomVertex.TransformPosition>(capacity, LockFlags.None);
        for (int i = 0; i < this.translations[index].Count; ++i)
        {
          Matrix4 matrix4 = ConvertMatrix.ToDirectX(this.translations[index][i]);
          instanceData.Write(new CustomVertex.TransformPosition(matrix4.M11, matrix4.M12, matrix4.M13, matrix4.M21, matrix4.M22, matrix4.M23, matrix4.M31, matrix4.M32, matrix4.M33, matrix4.M41, matrix4.M42, matrix4.M43));
        }
        vertexBuffer.Unlock();
        this.instanceVB[index] = vertexBuffer;
      }
    }

    /// <summary>
    /// The strideSize must match the one given to BuildRendering, or the vertex count and layout
    /// will be read wrongly.
    /// </summary>
    internal void Draw(int strideSize)
    {
      for (int index = 0; index < this.translations.Length; ++index)
      {
        Gx.Device.SetVertexBuffer(0, this.facesVB[index], 0, strideSize);
        Gx.Device.SetVertexBuffer(1, this.instanceVB[index], 0, CustomVertex.TransformPosition.StrideSize);
        Gx.Device.SetIndexBuffer(this.facesIB[index]);
        int instanceCount = this.instanceVB[index].Size / CustomVertex.TransformPosition.StrideSize;
        Gx.Device.DrawIndexedTriangleListInstanced(this.facesVB[index].Size / strideSize, 0, this.facesIB[index].Size / 3 / 2, instanceCount);
      }
    }

    /// <summary>
    /// Calling this more than once is harmless; all three arrays are released together and set to
    /// null.
    /// </summary>
    internal void DisposeGraphics()
    {
      if (this.facesVB == null)
        return;
      foreach (VertexBuffer vb in this.facesVB)
        vb.Dispose();
      this.facesVB = null;
      foreach (IndexBuffer ib in this.facesIB)
        ib.Dispose();
      this.facesIB = null;
      foreach (VertexBuffer vb in this.instanceVB)
        vb.Dispose();
      this.instanceVB = null;
    }

    public void Dispose()
    {
      this.DisposeGraphics();
    }
  }
}
