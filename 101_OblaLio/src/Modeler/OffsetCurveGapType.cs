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
    }
}
