namespace OblaLio
{
  /// <summary>
  /// One entry of UniqueVertexFinder's two index lists: the vertex it stands for (old_index), its
  /// slot (index) and its partner in the other list (mate).
  /// </summary>
  internal class connector
  {
    public connector mate;
    public int index;
    public int old_index;
  }
}
