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
        UpperLeft = NW,
        ResizeBottom = S,
        ResizeBottomLeft = SW,
        ResizeBottomRight = SE,
        ResizeTopRight = NE,
        RotateAnchor = 20,
        RotateTopRight = RotationNE,
        ResizeRight = E,
        Scale = 22,
        RotateBottomLeft = RotationSW,
        ResizeLeft = W,
        RotateCenter = 21,
        ResizeTopLeft = NW,
        RotateTopLeft = RotationNW,
        Rotation,
        /// <summary>
        /// Every handle: the compass and rotation handles together.
        /// </summary>
        All,
        UpperRight = NE,
        CenterRight = E,
        LowerRight = SE,
        /// <summary>
        /// The handle pieces of the graphics scene spell the same handles by their place on the
        /// image box: the eight compass handles (0 to 7), the anchor or center (8), the eight
        /// handles of the second set at the same places (9 to 16, the compass value + 9), and the
        /// rotate handle above the top edge.
        /// </summary>
        UpperCenter = N,
        ScaleNegativeXY = SW,
        LowerLeft = SW,
        CenterLeft = W,
        LowerCenter = S,
        MoveRightTop = NE,
        MoveCenterTop = N,
        MoveRightBottom = SE,
        MoveCenterBottom = S,
        MoveLeftBottom = SW,
        ImageCropTopRight = RotationNW,
        MoveLeftCenter = W,
        Bottom = S,
        TopRight = NE,
        Top = N,
        BottomLeft = SW,
        ScaleYPlusX = NW,
        ScaleX = N,
        BottomRight = SE,
        ScaleXY = NE,
        ImageAngle = RotationNE,
        ScaleMasterX = RotationN,
        Anchor = RotationCenter,
        ScaleY = E,
        Left = W,
        RotateFree = Rotation,
        ScaleYMinusX = SE,
        Move = RotationCenter,
        MoveCenter = RotationCenter,
        MoveLeftTop = NW,
        ScaleNegativeY = W,
        ImageCropBottomRight = RotationSW,
        Span = 19,
        ImageShift = RotationN,
        Right = E,
        ImageCropRight = RotationW,
        ScaleNegativeX = S,
        Center = RotationCenter,
        ResizeCenterTop = RotationN,
        ResizeRightTop = RotationNE,
        ResizeRightBottom = RotationSE,
        ResizeCenterBottom = RotationS,
        ResizeLeftCenter = RotationW,
        ResizeRightCenter = RotationE,
        RotateBottomRight = RotationSE,
        ResizeLeftBottom = RotationSW,
        TopLeft = NW,
        MoveRightCenter = E,
        ImageCropBottomLeft = RotationSE,
        ImageCropBottom = RotationS,
        ImageCropLeft = RotationE,
        ResizeLeftTop = RotationNW,
        ScaleMasterY = RotationE,
        ScaleMasterXY = RotationNE,
        ScaleMasterYMinusX = RotationSE,
        ScaleMasterNegativeX = RotationS,
        ScaleMasterNegativeXY = RotationSW,
        ScaleMasterNegativeY = RotationW,
        ScaleMasterYPlusX = RotationNW,
        Rotate = Rotation,
        ChangeAngle = Rotation,
        // The reference image edit tool's spelling of no handle under the cursor.
        NoHandle = None,
        // The selection tool's spelling of Move: the image is dragged as a whole.
        Translate = Move,
        // The 2D drag host's spellings, read by their order (144 DragHost2D): Undefined is no handle (None); the
        // compass handles after it resize, BoundingBoxEdge (the image box, the center handle) moves the image,
        // and every type after it rotates.
        Undefined = None,
        BoundingBoxEdge = RotationCenter
    }
}
