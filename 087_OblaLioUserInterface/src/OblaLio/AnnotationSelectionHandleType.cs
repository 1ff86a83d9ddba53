namespace OblaLio
{
    /// <summary>
    /// Which handle of a selected annotation the cursor is on: its anchor, frame or line, a corner,
    /// side or limit of its box, a rotation or radius handle, or none.
    /// </summary>
    public enum AnnotationSelectionHandleType
    {
        None,
        Anchor,
        Frame,
        Line,
        BaseLine,
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopCenter,
        TopRight,
        LeftCenter,
        RightCenter,
        BottomLeft,
        BottomCenter,
        BottomRight,
        UpperLeftCorner,
        UpperRightCorner,
        LowerLeftCorner,
        LowerRightCorner,
        UpperCenterLimit,
        LowerCenterLimit,
        MiddleLeftLimit,
        MiddleRightLimit,
        Rotate,
        RotationHandle,
        TextBlockRadiusHandle,
        DimensionHandle,
        ToggleLeaderApproachDirection,
        BarcodeLabelReposition,
    }
}
