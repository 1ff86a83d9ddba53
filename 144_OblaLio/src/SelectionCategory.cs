using OblaLio.Inference;

namespace OblaLio
{
    /// <summary>
    /// The relation categories whose single-item name depends on the evaluation (their relations
    /// override UpdateSingleItemName with the evaluation's own mesh size): body, surface (face) and
    /// curve (edge) mesh size controls, and the face (profile) and body (placement) mesh options.
    /// </summary>
    internal static class SelectionCategory
    {
        public const RelationCategory Body = RelationCategory.BodiesWithMeshControl;
        public const RelationCategory Profile = RelationCategory.FacesWithMeshOptions;
        public const RelationCategory Placement = RelationCategory.BodiesWithMeshOptions;
        public const RelationCategory Surface = RelationCategory.FacesWithMeshSizeControl;
        public const RelationCategory Curve = RelationCategory.EdgesWithMeshControl;
    }
}
