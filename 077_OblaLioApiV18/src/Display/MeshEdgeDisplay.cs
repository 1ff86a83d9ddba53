namespace OblaLio.Api.V18.Display
{
    /// <summary>
    /// Which edges of a mesh a graphic draws (as V19's).
    /// </summary>
    public enum MeshEdgeDisplay
    {
        None,
        MeshJunctions,
        MeshJunctionsUnlessSmooth,
        ExteriorBoundary,
        Polygons
    }
}
