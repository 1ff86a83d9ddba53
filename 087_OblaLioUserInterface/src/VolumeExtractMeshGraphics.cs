/*
 * Uploads a flat triangle list into one or more Direct3D vertex buffers with a flat normal per
 * facet. Create fills the shared D3DHelper.GraphicsBuffer three vertices at a time. It copies that
 * buffer into a new write-only vertex buffer whenever it is full and once more at the end, so one
 * staging buffer serves every page. Dispose releases all pages.
 */
using DxWrapper;
using PositionNormalColored = DxWrapper.CustomVertex.PositionNormalColored;
using static OblaLio.D3DHelper;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  public class VolumeExtractMeshGraphics : Disposable
  {
    internal VertexBuffer[] graphics;
    /// <summary>
    /// This count belongs to this instance and is set once by Create.
    /// </summary>
    private int facetCnt;
    public int Count
    {
      get
      {
        return this.facetCnt;
      }
    }
    private VolumeExtractMeshGraphics() {}
    public static VolumeExtractMeshGraphics Create(float[] vertices)
    {
      // Nine floats per triangle (three XYZ points); any trailing remainder is ignored, e.g. 20
      // floats give 2 facets.
      int facetCnt = vertices.Length / 9;
      List<VertexBuffer> vertexBuffers = new List<VertexBuffer>();
      int bufferCapacity = OblaLio.D3DHelper.GraphicsBuffer.Size / PositionNormalColored.StrideSize;
      // Rounded down to whole triangles, e.g. a capacity of 1000 vertices gives 999.
      int triangleCapacity = bufferCapacity / 3 * 3;
      int dataIndex = 0;
      Point3D point1 = Point3D.Origin;
      Point3D point2 = Point3D.Origin;
      Point3D point3 = Point3D.Origin;
      int index1 = 0;
      int index2 = 0;
      for (; index1 < facetCnt; ++index1)
      {
        // The full page is flushed before the next triangle is written, so no page splits a
        // triangle.
        if (dataIndex >= triangleCapacity)
        {
          // Copies exactly dataIndex vertices from the staging buffer.
          VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(dataIndex * PositionNormalColored.StrideSize, Usage.WriteOnly);
          vertexBuffer.Lock(vertexBuffer.Size, LockFlags.None).Write(OblaLio.D3DHelper.GraphicsBuffer, vertexBuffer.Size);
          vertexBuffer.Unlock();
          vertexBuffers.Add(vertexBuffer);
          dataIndex = 0;
        }
        point1.X = (double) vertices[index2++];
        point1.Y = (double) vertices[index2++];
        point1.Z = (double) vertices[index2++];
        point2.X = (double) vertices[index2++];
        point2.Y = (double) vertices[index2++];
        point2.Z = (double) vertices[index2++];
        point3.X = (double) vertices[index2++];
        point3.Y = (double) vertices[index2++];
        point3.Z = (double) vertices[index2++];
        // Flat normal from the cross product of two edges, so its sign follows the winding of
        // point1, point2, point3.
        Direction direction = Vector.Cross(point2 - point1, point3 - point1).Direction;
        // The facet index goes into the vertex's color argument, giving all three vertices of a
        // facet the same value.
        OblaLio.D3DHelper.GraphicsBuffer.SetData(dataIndex++, new PositionNormalColored(point1.X, point1.Y, point1.Z, direction.X, direction.Y, direction.Z, index1));
        OblaLio.D3DHelper.GraphicsBuffer.SetData(dataIndex++, new PositionNormalColored(point2.X, point2.Y, point2.Z, direction.X, direction.Y, direction.Z, index1));
        OblaLio.D3DHelper.GraphicsBuffer.SetData(dataIndex++, new PositionNormalColored(point3.X, point3.Y, point3.Z, direction.X, direction.Y, direction.Z, index1));
      }
      // Flushes the remainder; with zero facets no buffer is created and graphics is empty.
      if (dataIndex > 0)
      {
        VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(dataIndex * PositionNormalColored.StrideSize, Usage.WriteOnly);
        vertexBuffer.Lock(vertexBuffer.Size, LockFlags.None).Write(OblaLio.D3DHelper.GraphicsBuffer, vertexBuffer.Size);
        vertexBuffer.Unlock();
        vertexBuffers.Add(vertexBuffer);
      }
      VertexBuffer[] buffers = new VertexBuffer[vertexBuffers.Count];
      vertexBuffers.CopyTo(buffers);
      return new VolumeExtractMeshGraphics() { graphics = buffers, facetCnt = facetCnt };
    }
    protected override void Dispose(bool disposing)
    {
      if (this.graphics != null)
      {
        foreach (VertexBuffer graphic in this.graphics)
          graphic.Dispose();
        this.graphics = (VertexBuffer[]) null;
      }
      base.Dispose(disposing);
    }
  }
}
