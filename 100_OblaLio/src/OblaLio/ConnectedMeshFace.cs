using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// One triangle of a ConnectedMesh, as ConnectedMesh.FaceList gives it: its three vertex indices, in
  /// winding order, its three edge indices (E0 from V0 to V1, E1 from V1 to V2, E2 from V2 to V0) and
  /// its normal.
  /// </summary>
  public struct ConnectedMeshFace
  {
    public int V0;
    public int V1;
    public int V2;
    public int E0;
    public int E1;
    public int E2;
    public Direction Normal;
  }
}
