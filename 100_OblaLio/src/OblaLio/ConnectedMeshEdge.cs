namespace OblaLio
{
  /// <summary>
  /// One edge of a ConnectedMesh, as ConnectedMesh.EdgeList gives it: its start and end vertex indices
  /// the facets on its sides (one for a boundary edge) and its angle (-1 for a boundary edge).
  /// </summary>
  public struct ConnectedMeshEdge
  {
    public int Start;
    public int End;
    public int[] Faces;
    public double Angle;
  }
}
