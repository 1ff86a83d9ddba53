using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// One vertex of a ConnectedMesh, as ConnectedMesh.VertexList gives it: its position and its normal.
  /// </summary>
  public struct ConnectedMeshVertex
  {
    public Point3D Position;
    public Direction Normal;
  }
}
