namespace OblaLio.Api.V17.Analysis
{
    /// <summary>
    /// Algorithm for patch-conforming triangle surface meshing (as V19's).
    /// </summary>
    public enum PatchConformingTriangleSurfaceMesher
    {
        AutomaticallyDetermined,
        AdvancingFront
    }
}
