namespace OblaLio
{
    /// <summary>
    /// What a <see cref="CheckMessage"/> reports. The public API's CheckMessageID mirrors these
    /// members by name.
    /// </summary>
    public enum CheckMessageID
    {
        Unknown,
        None,
        NoError,
        ErrorBodyTopology,
        ErrorFaceTopology,
        ErrorFaceLoop,
        ErrorFaceGeometry,
        ErrorFaceEdgeGeometry,
        ErrorEdgeGeometry,
        ErrorEdgeNonmanifold,
        ErrorEdgeTopology,
        ErrorVertex,
        ErrorVertexNonmanifold,
        ErrorMeshSelfIntersects,
        WarningMultipleShells,
        ErrorMeshIsOpen,
        ErrorMeshIsNonManifold,
        UnknowFaceError,
        UnknownEdgeError,
        InternalError,
        ErrorFaceDisplay,
        InfoSliverFace,
        InfoSliverEdge,
        ErrorFaceIntersection,
        ErrorFaceSelfIntersectingTopology,
        ErrorEdgeOffInexact,
        ErrorEdgeSelfIntersectingTopology,
        ErrorMeshInconsistentOrientation,
        WarningGeometryNonG1,
        WarningGeometrySelfIntersects,
        WarningLoopIsNotClosedProperly,
        WarningCurveIsNotClosedProperly,
        WarningSurfaceIsNotClosedProperly,
        WarningMeshHasFoldovers,
        RepairRequired,
        UNRECOGNIZED_MESSAGE = Unknown,
        UNRECOGNIZED_FACE = UnknowFaceError,
        UNRECOGNIZED_EDGE = UnknownEdgeError,
    }
}
