namespace OblaLio
{
    /// <summary>
    /// Position of the leader terminator relative dimension line for linear dimensions
    /// </summary>
    public enum LeaderTerminatorPosition
    {
        /// <summary>
        /// Smart is 0 and is therefore the default placement.
        /// </summary>
        Smart = 0,
        Auto = Smart,
        Automatic = Smart,

        InsideDimensionLine = 1,

        OutsideDimensionLine = 2,

        Default = Smart,
        Adaptive = Smart,
        Inside = InsideDimensionLine,
        Inner = InsideDimensionLine,
        Internal = InsideDimensionLine,
        Outside = OutsideDimensionLine,
        Outer = OutsideDimensionLine,
        External = OutsideDimensionLine,
        Center = 3,
        Transverse = 4,
        AboveText = 5,
        AboveTextNoExtension = 6,
        DimensionOnly = 7,
        NoteOnly = 8,
        // The feature control frame's placement: the terminator on the dimension line, at its end
        // nearer the sketch's base plane (a new number after NoteOnly).
        OnDimensionLineNearerSketchBasePlane = 9,
        // The bolt circle's terminators on the side opposite the text: a new number after OnDimensionLineNearerSketchBasePlane.
        Opposite = 10
    }
}
