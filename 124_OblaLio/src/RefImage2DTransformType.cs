namespace OblaLio
{
    public enum RefImage2DTransformType
    {
        /// <summary>
        /// None is -1, so the zero default is N; values N through NW run 0 to 7.
        /// </summary>
        None = -1,
        N,
        NE,
        E,
        SE,
        S,
        SW,
        W,
        NW,
        /// <summary>
        /// The rotation members follow the eight compass handles.
        /// </summary>
        RotationCenter,
        RotationN,
        RotationNE,
        RotationE,
        RotationSE,
        RotationS,
        RotationSW,
        RotationW,
        RotationNW,
        /// <summary>
        /// The image pieces of the scene also name the handles by what a drag does: the resize
        /// handles are the compass handles (top is N), the corner rotate handles the rotation
        /// handles at those corners, the free rotate handle is Rotation; the span, the anchor and
        /// the center rotations and the plain scale are handles of their own, numbered after All
        /// (18). The last of these is RotationNW, so Rotation still follows it as 17.
        /// </summary>
        ResizeTop = N,
        ResizeTopRight = NE,
        ResizeRight = E,
        ResizeBottomRight = SE,
        ResizeBottom = S,
        ResizeBottomLeft = SW,
        ResizeLeft = W,
        ResizeTopLeft = NW,
        Span = 19,
        RotateAnchor = 20,
        RotateCenter = 21,
        Scale = 22,
        RotateFree = Rotation,
        RotateTopRight = RotationNE,
        RotateBottomRight = RotationSE,
        RotateBottomLeft = RotationSW,
        RotateTopLeft = RotationNW,
        Rotation,
        /// <summary>
        /// Every handle: the compass and rotation handles together.
        /// </summary>
        All,
        /// <summary>
        /// The handle pieces of the graphics scene spell the same handles by their place on the
        /// image box: the eight compass handles (0 to 7), the anchor or center (8), the eight
        /// handles of the second set at the same places (9 to 16, the compass value + 9), and the
        /// rotate handle above the top edge.
        /// </summary>
        UpperCenter = N,
        UpperRight = NE,
        CenterRight = E,
        LowerRight = SE,
        LowerCenter = S,
        LowerLeft = SW,
        CenterLeft = W,
        UpperLeft = NW,
        MoveCenterTop = N,
        MoveRightTop = NE,
        MoveRightCenter = E,
        MoveRightBottom = SE,
        MoveCenterBottom = S,
        MoveLeftBottom = SW,
        MoveLeftCenter = W,
        MoveLeftTop = NW,
        Top = N,
        TopRight = NE,
        Right = E,
        BottomRight = SE,
        Bottom = S,
        BottomLeft = SW,
        Left = W,
        TopLeft = NW,
        ScaleX = N,
        ScaleXY = NE,
        ScaleY = E,
        ScaleYMinusX = SE,
        ScaleNegativeX = S,
        ScaleNegativeXY = SW,
        ScaleNegativeY = W,
        ScaleYPlusX = NW,
        Anchor = RotationCenter,
        MoveCenter = RotationCenter,
        Center = RotationCenter,
        Move = RotationCenter,
        ImageShift = RotationN,
        ImageAngle = RotationNE,
        ImageCropLeft = RotationE,
        ImageCropBottomLeft = RotationSE,
        ImageCropBottom = RotationS,
        ImageCropBottomRight = RotationSW,
        ImageCropRight = RotationW,
        ImageCropTopRight = RotationNW,
        ResizeCenterTop = RotationN,
        ResizeRightTop = RotationNE,
        ResizeRightCenter = RotationE,
        ResizeRightBottom = RotationSE,
        ResizeCenterBottom = RotationS,
        ResizeLeftBottom = RotationSW,
        ResizeLeftCenter = RotationW,
        ResizeLeftTop = RotationNW,
        ScaleMasterX = RotationN,
        ScaleMasterXY = RotationNE,
        ScaleMasterY = RotationE,
        ScaleMasterYMinusX = RotationSE,
        ScaleMasterNegativeX = RotationS,
        ScaleMasterNegativeXY = RotationSW,
        ScaleMasterNegativeY = RotationW,
        ScaleMasterYPlusX = RotationNW,
        Rotate = Rotation,
        ChangeAngle = Rotation
    }
}
