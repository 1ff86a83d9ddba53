namespace OblaLio
{
    /// <summary>
    /// There are no explicit values, so None is 0 and Oblique is 4, following the listed order.
    /// </summary>
    public enum LeaderTerminatorShape
    {
        None,

        Smart,

        Arrow,

        Circle,

        Oblique,

        Default,

        DatumTarget,

        Arrowhead = Arrow,

        ArrowheadSmart = Smart,

        Obliquetick = Oblique,

        Slash = Oblique,

        Point = Circle,

        Dot = Circle,

        Ball = Circle,

        /// <summary>A dot head (131 QIF export writes it as DOT_FILLED).</summary>
        Points = Circle,

        ArrowClosed = Arrow,

        FilledArrow = Arrow,

        Dimension = Arrow,

        Triangle = Arrow,

        Blank = Arrow,

        DatumTriangle = 7,

        Integral = 8,

        Tilde = 9,

        TwoSided = 10,

        Line = 11,

        NormalAxisSeparated = 12,

        StandardWithDot = 13,

        ArrowLines = 14,

        Tick = 15,
        // A full-bladed arrowhead is the plain arrow.
        FullBladed = Arrow,
        // The PDF (PRC) translator's open arrowhead: the arrow shape, its fill style telling the look.
        Open = Arrow,
        // The detailing options' arrowheads: the closed arrow is the arrow; the open, half and reversed open arrows take new numbers.
        ClosedArrow = Arrow,
        OpenArrow = 16,
        HalfArrow = 17,
        OpenArrowReversed = 18,
        // The welding symbol's leader end: the filled datum triangle.
        FilledTriangle = DatumTriangle,
        // A new leader's closed, solid-filled end (the welding symbol's leaders): the arrow, its fill
        // style telling the look.
        ClosedFilled = Arrow
    }
}
