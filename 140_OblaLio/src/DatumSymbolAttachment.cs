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
        // Attached on the face: the leader ends in an offset line as wide as the symbol (087 NoteDrawMethods).
        Face = OffsetLine,
    }
}
