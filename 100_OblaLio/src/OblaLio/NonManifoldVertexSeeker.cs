using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// Tests every vertex of a native mesh for being non-manifold (Module1.pky, the test
  /// ConnectedMesh.TestVertexForNonManifold makes for one vertex).
  /// </summary>
  internal class NonManifoldVertexSeeker
  {
    private unsafe ConnectedMeshInternal* m_ptMesh;

    public unsafe NonManifoldVertexSeeker(ConnectedMeshInternal* ptMesh)
    {
      this.m_ptMesh = ptMesh;
    }

    /// <summary>
    /// The non-manifold vertices in index order, or null when there are none.
    /// </summary>
    public unsafe int[] Search()
    {
      if (this.m_ptMesh == null)
        return (int[]) null;
      List<int> intList = new List<int>();
      int num = Module1.ConnectedMeshVertexCount(this.m_ptMesh);
      for (int i = 0; i < num; ++i)
      {
        if (Module1.pky(this.m_ptMesh, i))
          intList.Add(i);
      }
      return intList.Count > 0 ? intList.ToArray() : (int[]) null;
    }
  }
}
