namespace OblaLio.Display
{
    /// <summary>
    /// Which edges of its meshes a graphic draws as lines: none, the junctions between meshes (all, or
    /// only those that are not smooth), the exterior boundary, or every polygon edge.
    /// </summary>
    public enum MeshEdgeDisplay
    {
        None,
        MeshJunctions,
        MeshJunctionsUnlessSmooth,
        ExteriorBoundary,
        Polygons,
        // API V9 and V11 make graphics without an edge choice: they take the graphic's default, no edges.
        Default = None,
        Taper = None,
        // Every edge drawn.
        Always = Polygons
    }
}
