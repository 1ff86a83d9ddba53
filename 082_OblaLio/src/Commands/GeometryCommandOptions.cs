namespace OblaLio.Commands
{
    /// <summary>
    /// What a geometry command keeps and does beside its change: mirror relationships, layout surfaces,
    /// composite face relationships, and whether the new geometry is selected afterwards. The API versions'
    /// options hand theirs on in this order (Select before KeepCompositeFaceRelationships).
    /// </summary>
    public class GeometryCommandOptions
    {
        public GeometryCommandOptions(bool keepMirror, bool keepLayoutSurfaces, bool select)
            : this(keepMirror, keepLayoutSurfaces, select, true)
        {
        }

        public GeometryCommandOptions(bool keepMirror, bool keepLayoutSurfaces, bool select, bool keepCompositeFaceRelationships)
        {
            KeepMirror = keepMirror;
            KeepLayoutSurfaces = keepLayoutSurfaces;
            Select = select;
            KeepCompositeFaceRelationships = keepCompositeFaceRelationships;
        }

        public bool KeepMirror { get; }

        public bool KeepLayoutSurfaces { get; }

        public bool Select { get; }

        public bool KeepCompositeFaceRelationships { get; }
    }
}
