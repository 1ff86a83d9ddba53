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
    }

}
