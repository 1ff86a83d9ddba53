using OblaLio.Xml.Serialization;

namespace OblaLio
{
    public enum LeaderTerminatorFillStyle
    {
        Default = 0,

        Open = 1,

        Closed = 2,

        /// <summary>A closed head drawn in outline only (131 QIF export: ARROW_UNFILLED).</summary>
        Outline = Closed,

        Filled = 3,

        /// <summary>
        /// When this value cannot be read back, it falls back to Closed.
        /// </summary>
        [XmlFallbackEnumValue(Closed)]
        ClosedBlank = 4,

        Empty = 5,

        AutoColored = Closed,

        [XmlFallbackEnumValue(Closed)]
        WhiteFilled = ClosedBlank,

        LineColoredFilled = Filled,

        WhiteOutlined = Open,

        Solid = Filled,

        [XmlFallbackEnumValue(Closed)]
        BlankClosed = ClosedBlank,

        [XmlFallbackEnumValue(Closed)]
        Blank = ClosedBlank,

        [XmlFallbackEnumValue(Closed)]
        Blanked = ClosedBlank,

        [XmlFallbackEnumValue(Closed)]
        BlankClosedDimension = ClosedBlank,

        None = Empty,

        Opaque = Filled,

        Smart = Default,

        /// <summary>
        /// The arrow styles 087 GraphicsScene.DrawArrow draws: Hollow the outline only (as Open),
        /// FilledTriangle a filled head under its outline, LineCornerFilled the two sides without the
        /// base, Line nothing of a head.
        /// </summary>
        Hollow = Open,

        FilledTriangle = 6,

        LineCornerFilled = 7,

        Line = 8,

        /// <summary>
        /// The PDF (PRC) translator's fills: Fill is the filled head; Dot and Key, the PRC heads of
        /// those names, take new values.
        /// </summary>
        Fill = Filled,

        Dot = 9,

        Key = 10,

        Lines = Line,
        // A head filled with the line's solid colour (the welding symbol's new leaders).
        SolidColor = Filled,
    }

}
