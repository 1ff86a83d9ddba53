using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// One vertex of a ConnectedMesh, as ConnectedMesh.VertexList gives it: its position, its normal and the
  /// indices of the edges that meet at it.
  /// </summary>
  public struct ConnectedMeshVertex
  {
    public Point3D Position;
    public Direction Normal;
    public int[] Edges;
  }
}
