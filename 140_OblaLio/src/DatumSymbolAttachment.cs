namespace OblaLio
{
    /// <summary>
    /// How a datum symbol is attached: by a filled triangle, an open datum line, an offset line,
    /// a leader, or not at all.
    /// </summary>
    public enum DatumSymbolAttachment
    {
        Triangle,
        OpenDatumLine,
        OffsetLine,
        Leader,
        None,
        OnDimensionLine = Triangle,
        Target = Triangle,
        BelowDimensionLine = OffsetLine,
        Feature = OpenDatumLine,
        Edge = OpenDatumLine,
    }
}
