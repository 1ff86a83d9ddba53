using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// One triangle of a ConnectedMesh, as ConnectedMesh.FaceList gives it: its three vertex indices, in
  /// winding order, and its normal.
  /// </summary>
  public struct ConnectedMeshFace
  {
    public int V0;
    public int V1;
    public int V2;
    public Direction Normal;
  }
}
