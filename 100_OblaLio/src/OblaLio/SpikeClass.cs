using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// Finds the spiking vertices and edges of a native mesh: vertices sharper than vertexAngle and edges
  /// sharper than edgeAngle, of the given convexity; the non-manifold vertices are passed along so the
  /// search can leave them out.
  /// </summary>
  internal class SpikeClass
  {
    private double m_vertexAngle;
    private double m_edgeAngle;
    private int m_convexity;
    private unsafe ConnectedMeshInternal* m_ptMesh;
    private HashSet<int> m_NonManifoldVertices;

    public unsafe SpikeClass(
      double vertexAngle,
      double edgeAngle,
      int convexity,
      ConnectedMeshInternal* ptMesh,
      HashSet<int> nonManifoldVertices)
    {
      this.m_vertexAngle = vertexAngle;
      this.m_edgeAngle = edgeAngle;
      this.m_convexity = convexity;
      this.m_ptMesh = ptMesh;
      this.m_NonManifoldVertices = nonManifoldVertices;
    }

    public unsafe bool FindSpikes(ref int[] spikingVertices, ref int[] spikingEdges)
    {
      return Module1.FindConnectedMeshSpikes(this.m_ptMesh, this.m_vertexAngle, this.m_edgeAngle, this.m_convexity, this.m_NonManifoldVertices, ref spikingVertices, ref spikingEdges);
    }
  }
}
