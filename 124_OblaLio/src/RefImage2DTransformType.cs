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
