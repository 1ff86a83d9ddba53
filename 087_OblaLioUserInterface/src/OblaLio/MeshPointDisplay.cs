/*
 * Holds the GPU data used to draw one mesh point: its positions as a set of triangle-list vertex
 * buffers and, optionally, the start and end points of its edges. Create records update states for
 * persistent mesh points and builds everything. EnsureGraphics rebuilds only the vertex buffers
 * once the first one has been disposed, leaving edges as they were. DrawFacets submits each buffer
 * in turn.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio {
  public class MeshPointDisplay : IDisposable {

    /// <summary>
    /// These hold the update states of the mesh and the mesh point at creation; they are set only
    /// for persistent mesh points and otherwise keep their default.
    /// </summary>
    internal ObjectId meshUpdateState;
    internal ObjectId meshPointUpdateState;

    internal DxWrapper.VertexBuffer[] facets = null;
    internal DxWrapper.Vector3[] edges = null;

    internal static MeshPointDisplay Create(BodyDisplay meshDispay, IMeshPoint mp) {
      MeshPointDisplay ret = new MeshPointDisplay();
      if (mp is IPersistentMeshPoint) {
        ret.meshPointUpdateState = ((IPersistentMeshPoint)mp).Definition.UpdateState;
        ret.meshUpdateState = mp.Parent.Definition.UpdateState;
      }
      ret.CreateGraphics(meshDispay, mp, true);
      return ret;
    }

    internal void EnsureGraphics(BodyDisplay meshDispay, IMeshPoint mp) {
      if (facets != null &&
      facets[0].IsDisposed) {
        DxWrapper.Gx.Delete(ref facets);
        CreateGraphics(meshDispay, mp, false);
      }
    }

    private void CreateGraphics(BodyDisplay meshDispay, IMeshPoint mp, bool edgeLoop) {
        List<DxWrapper.VertexBuffer> buffers = new List<DxWrapper.VertexBuffer>();
        // This is the largest vertex count the shared staging buffer holds, rounded down to a
        // multiple of three so that no triangle is split between buffers; for example, a buffer
        // with room for 100 vertices gives 99.
        int maxIndex = D3DHelper.GraphicsBuffer.Size / DxWrapper.CustomVertex.PositionOnly.StrideSize / 3 * 3;
        int index = 0;
        foreach (Point3D pos in mp.WalkPositions(false)) {
          // The staging buffer is flushed into a new vertex buffer before the vertex that would
          // overflow it is written, so every full chunk holds exactly maxIndex vertices.
          if (index >= maxIndex) {
            DxWrapper.VertexBuffer vb = DxWrapper.Gx.Device.CreateVertexBuffer(index * DxWrapper.CustomVertex.PositionOnly.StrideSize, DxWrapper.Usage.WriteOnly);
            vb.Lock(vb.Size, DxWrapper.LockFlags.None).Write(D3DHelper.GraphicsBuffer, vb.Size);
            vb.Unlock();
            buffers.Add(vb);
            index = 0;
          }
          D3DHelper.GraphicsBuffer.SetData(index++, new DxWrapper.CustomVertex.PositionOnly(pos.X, pos.Y, pos.Z));
        }
        // This copies the last, partly filled chunk; with no positions at all no buffer is made
        // and facets keeps its previous value.
        if (index > 0) {
          DxWrapper.VertexBuffer vb = DxWrapper.Gx.Device.CreateVertexBuffer(index * DxWrapper.CustomVertex.PositionOnly.StrideSize, DxWrapper.Usage.WriteOnly);
          vb.Lock(vb.Size, DxWrapper.LockFlags.None).Write(D3DHelper.GraphicsBuffer, vb.Size);
          vb.Unlock();
          buffers.Add(vb);
        }
        if (buffers.Count > 0) {
          facets = new DxWrapper.VertexBuffer[buffers.Count];
          buffers.CopyTo(facets);
          buffers.Clear();
        }
        if (edgeLoop) {
          int[] edgeIDs = mp.MeshHitInfoInternal.Edges;
          if (edgeIDs != null) {
            // There are two entries per edge ID, start then end, so consecutive pairs form
            // separate segments.
            edges = new DxWrapper.Vector3[edgeIDs.Length * 2];
            ConnectedMesh cm = meshDispay.ConnectedMesh;            
            ConnectedMesh.VerticesPositions positions = cm.GetVerticesPositions();
            ConnectedMesh.EdgeList edgeList = cm.Edges;
            for (int i = 0, j = 0; i < edgeIDs.Length; i++) {
              ConnectedMeshEdge e = edgeList[edgeIDs[i]];
              edges[j++] = new DxWrapper.Vector3(positions[e.Start]);
              edges[j++] = new DxWrapper.Vector3(positions[e.End]);
            }
          }
        }
      }

    internal void DrawFacets() {
      if (facets != null) {
        foreach (DxWrapper.VertexBuffer fs in facets) {
          DxWrapper.Gx.Device.SetVertexBuffer(0, fs, 0, DxWrapper.CustomVertex.PositionOnly.StrideSize);
          int count = fs.Size / DxWrapper.CustomVertex.PositionOnly.StrideSize;
          DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, count);
        }
      }
    }

    #region Dispose

    public void Dispose() {
      DxWrapper.Gx.Delete(ref facets);
      edges = null;
    }

    #endregion
  }
}
