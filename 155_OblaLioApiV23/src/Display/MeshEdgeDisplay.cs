
namespace OblaLio.Api.V23.Display
{
    /// <summary>
    /// Which mesh edges are drawn.
    /// </summary>
    public enum MeshEdgeDisplay
    {
        /// <summary>
        /// No edges are displayed
        /// </summary>
        None,
        /// <summary>
        /// Display the edges between two elements.  This is equivalent to Edge Options &gt;
        /// Mesh Junctions in the user interface.
        /// </summary>
        MeshJunctions,
        /// <summary>
        /// Display the edges of between two elements, except where the edges would make the
        /// surface appear non-smooth.  Where edges between two elements are used as borders
        /// to create curved surfaces, the edges will not be displayed.  This is equivalent to
        /// Edge Options &gt; Mesh Junctions, Unless Smooth in the user interface.
        /// </summary>
        MeshJunctionsUnlessSmooth,
        /// <summary>
        /// Display the edges around the boundaries of the mesh.
        /// </summary>
        ExteriorBoundary,
        /// <summary>
        /// Display the edges of a polygonal face that are contained within the original topology
        /// face.
        /// </summary>
        Polygons
    }
}
