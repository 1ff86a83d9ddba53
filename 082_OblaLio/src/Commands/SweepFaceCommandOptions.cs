namespace OblaLio.Commands
{
    /// <summary>
    /// The options of a sweep of faces, curves or edges along paths: how the result merges
    /// (ExtrudeType) and whether the profile stays normal to the trajectory, with the geometry
    /// command options (mirror, layout surfaces, selection, composite faces).
    /// </summary>
    public class SweepFaceCommandOptions : GeometryCommandOptions
    {
        public SweepFaceCommandOptions(ExtrudeType extrudeType, bool sweepNormalTrajectory, bool keepMirror, bool keepLayoutSurfaces, bool select,
            bool keepCompositeFaceRelationships)
            : base(keepMirror, keepLayoutSurfaces, select, keepCompositeFaceRelationships)
        {
            ExtrudeType = extrudeType;
            SweepNormalTrajectory = sweepNormalTrajectory;
        }

        public ExtrudeType ExtrudeType { get; }

        public bool SweepNormalTrajectory { get; }
    }
}
