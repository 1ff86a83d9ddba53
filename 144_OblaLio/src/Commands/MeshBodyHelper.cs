namespace OblaLio.Commands
{
    /// <summary>
    /// The options of the facet (mesh) body tools: how holes are filled and which sharp edges and vertices are
    /// found and fixed.
    /// </summary>
    public static class MeshBodyHelper
    {
        /// <summary>
        /// How a hole is filled: patched with new facets or capped flat. Default is Patch, the choice the
        /// scripting options fall back to; LargeAreaOnly is the earlier scripting spelling of the default.
        /// </summary>
        public enum FillOption1
        {
            Patch,
            Cap,
            Default = Patch,
            LargeAreaOnly = Default,
        }

        /// <summary>
        /// Whether the holes are filled together or each separately. Default is Together, the choice the
        /// scripting options fall back to; Fill is the earlier scripting spelling of the default.
        /// </summary>
        public enum FillOption2
        {
            Together,
            Separately,
            Default = Together,
            Fill = Default,
        }

        /// <summary>
        /// Which sharp edges are found: convex, concave or both. Default keeps both kinds.
        /// </summary>
        public enum FixSharpsFindConvexConcaveOption
        {
            Both,
            Convex,
            Concave,
            Default = Both,
        }

        /// <summary>
        /// Whether sharp edges, sharp vertices or both are found.
        /// </summary>
        public enum FixSharpsFindVerticesEdgesOption
        {
            Both,
            Edges,
            Vertices,
        }
    }
}
