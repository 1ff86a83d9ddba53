namespace OblaLio.Api.V23.Analysis
{
    /// <summary>
    /// Algorithm for patch-conforming triangle surface meshing.
    /// </summary>
    public enum PatchConformingTriangleSurfaceMesher
    {
        AutomaticallyDetermined,
        AdvancingFront
    }
}
