namespace OblaLio.UserInterface
{
    /// <summary>
    /// Declaration order sets the value, from 0 upward, stored as a short. Earlier members appear
    /// to rank higher, so inserting or moving a member shifts the ranking of every member after it.
    /// </summary>
    public enum SelectionHitTypePriority : short
    {
        TopmostCustomObject,
        DatumReferenceFrameAxisArrowHandle,
        DatumReferenceFrame,
        AnnotationSelectionHandle,
        Note,
        CarGridPresentationLineHandle,
        CarGridPresentationExtentsHandle,
        BlockInstanceHandle,
        DatumTargetPresentationRectangleSide,
        DatumTargetLinePointHandle,
        DatumTargetCirclePointHandle,
        DatumTarget,
        SpotWeldPoint,
        DimensionBreakLineHandle,
        DimensionLeaderPoint,
        ParentTerminalLeaderPoint,
        TerminalLeaderPoint,
        NoteHandleBox,
        AbstractJogLeaderPoint,
        CurvePoint,
        ControlPoint,
        DimensionExtensionJogHandle,
        DimensionCurveHandle,
        DimensionExtensionLineHandle,
        DimensionExtensionCurveHandle,
        BoltCircle,
        HoleTableHandle,
        TransientGeometryBase,
        PenStroke,
        SketchCurveGroupProxy,
        SketchCurveGroup,
        SketchCurve,
        CustomObject,
        ProjectionArrowNote,
        ProjectionArrowLengthHandle,
        ProjectionArrowSideOffsetHandle,
        DrawingViewProjectionArrow,
        CrossSectionArrowLengthHandle,
        CrossSectionArrowSideOffsetHandle,
        CrossSectionArrowAlignedSectionEndHandle,
        CrossSectionArrowSegmentHandle,
        CrossSectionArrowPrincipalHandle,
        CrossSectionArrow,
        DetailViewPresentationBoundarySegmentHandle,
        DetailViewGraphics,
        BrokenOutSectionInnerHandle,
        BrokenOutSectionHandle,
        BrokenViewCutHandle,
        CenterLineExtensionHandle,
        CenterLine,
        VirtualSharp,
        VirtualSharpExtensionPointHandle,
        VirtualSharpExtensionHandle,
        SheetMetalMarkerBase,
        CoordinateSystemAxis,
        CoordinateSystem,
        /// <summary>
        /// Default sits near the end, so most special handles are ranked ahead of plain objects.
        /// </summary>
        Default,
        Feature,
        LegacyEdgePoint,
        DrawingView
    }
}
