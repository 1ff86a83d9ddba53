namespace OblaLio
{
    /// <summary>
    /// What a scene's hit test (<c>GetSelectionHitList</c>) may return: section edges, the 3D geometry
    /// of the parts and their occurrences, meshes, annotations on datums.
    /// </summary>
    public struct SelectionHitListParams
    {
        public SelectionHitListParams(bool shouldSelectSectionEdges, bool allowOccurrences, bool allowOctree = true)
        {
            ShouldSelectSectionEdges = shouldSelectSectionEdges;
            CanSelect3DGeometry = allowOccurrences;
            AllowOctree = allowOctree;
            // Meshes and the annotations on datums are picked unless the scene turns them off
            // (a design scene does for meshes in shaded modes).
            CanSelectMeshes = true;
            SelectAnnotationsOnDatums = true;
        }

        public bool ShouldSelectSectionEdges { get; set; }

        public bool CanSelect3DGeometry { get; set; }

        public bool AllowOctree { get; set; }

        public bool CanSelectMeshes { get; set; }

        public bool SelectAnnotationsOnDatums { get; set; }
    }
}
