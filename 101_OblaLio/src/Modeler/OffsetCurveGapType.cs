namespace OblaLio.Modeler
{
    /// <summary>
    /// Values run 0 to 2 in declaration order, so reordering changes stored numbers.
    /// </summary>
    public enum OffsetCurveGapType : int
    {
        Arc,
        Corner,
        Natural,
        Round = Arc,
        Circle = Arc,
        Extend = Natural,
        LinearExtension = Natural + 1,
        Tangent,
        None,
        GenerateCodeForParameter,
        // The V23 offset-curve script generator's default gap mode: each gap filled as the
        // youngest original curve beside it is; a new number.
        OriginalYoungestParent,
    }
}
