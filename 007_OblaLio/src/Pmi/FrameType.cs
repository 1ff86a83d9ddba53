namespace OblaLio.Pmi
{
    /// <summary>
    /// The frame drawn around the text of an imported annotation; a name ending in Leader is the
    /// same frame with a leader attached. None is text without a frame; AnnotationPlane is text
    /// framed by its annotation plane; CommonTolerance frames a tolerance shared by several features.
    /// </summary>
    public enum FrameType
    {
        None,
        AnnotationPlane,
        CommonTolerance,
        Rectangle,
        RectangleLeader,
        Square,
        SquareLeader,
        Circle,
        CircleLeader,
        Diamond,
        DiamondLeader,
        Triangle,
        TriangleLeader,
        Flag,
        FlagLeader,
        LeftFlag,
        RightFlag,
        RightFlagLeader,
        BothFlag,
        BothFlagLeader,
        Oblong,
        OblongLeader,
        LeftOblong,
        LeftOblongLeader,
        RightOblong,
        RightOblongLeader,
        Nota,
        NotaLeader,
        LeftParallelogram,
        LeftParallelogramLeader,
        RightParallelogram,
        RightParallelogramLeader,
        Octagon,
        OctagonLeader,
        Pentagon,
        PentagonLeader,
        Hexagon,
        HexagonLeader,
        CircularCrossed = Circle,
        Rectangular = Rectangle,
        RectangularRight = RightFlag,
    }
}
