namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for merging tool bodies into a body. Mergeable entities are combined unless a
    /// caller turns it off.
    /// </summary>
    public class MergeBodiesOptions
    {
        /// <summary>
        /// Whether the result may consist of disjoint pieces.
        /// </summary>
        public bool AllowDisjoint { get; set; }

        /// <summary>
        /// Whether the result may be non-manifold.
        /// </summary>
        public bool AllowNonManifold { get; set; }

        /// <summary>
        /// Whether the non-manifold allowance holds for the ST operation too.
        /// </summary>
        public bool AllowNonManifoldSTOperation { get; set; }

        /// <summary>
        /// Whether the bodies are combined as sheets.
        /// </summary>
        public bool CombineAsSheets { get; set; }

        /// <summary>
        /// Whether the merge may succeed for some of the tools only.
        /// </summary>
        public bool AllowPartialSuccess { get; set; }

        /// <summary>
        /// Whether mergeable edges and vertices between the merged pieces are combined.
        /// </summary>
        public bool CombineMergeableEntities { get; set; } = true;

        /// <summary>
        /// Whether the merge fills <see cref="BodyFacesTypes"/>.
        /// </summary>
        public bool GetBodyFacesTypes { get; set; }

        /// <summary>
        /// The faces of the result by side, filled by the merge when <see cref="GetBodyFacesTypes"/> is set.
        /// </summary>
        public BodyFaceSideTypes BodyFacesTypes { get; set; }
    }
}
