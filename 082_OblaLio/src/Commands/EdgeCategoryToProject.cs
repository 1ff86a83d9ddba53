namespace OblaLio.Commands
{
    /// <summary>
    /// Edges projected categories
    /// </summary>
    public enum EdgeCategoryToProject
    {
        /// <summary>
        /// Projects all edges, including edges that are occluded from view.
        /// </summary>
        AllEdges,
        /// <summary>
        /// Projects all edges excluding edges that are occluded from view.
        /// </summary>
        AllEdgesExceptOccluded,
        /// <summary>
        /// Projects only those edges that are visible.
        /// </summary>
        VisibleEdges,
        /// <summary>
        /// The scripting APIs' name for AllEdgesExceptOccluded.
        /// </summary>
        AllEdgesExceptExcluded = AllEdgesExceptOccluded,
        /// <summary>
        /// Projects only the outline of a body as seen along the sketch plane's normal (the
        /// project-to-sketch tool's outline option).
        /// </summary>
        Outline = 3
    }
}
