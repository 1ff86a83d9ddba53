namespace OblaLio
{
    /// <summary>
    /// The frame around the letter of a datum symbol.
    /// </summary>
    public enum DatumSymbolFrame
    {
        Rectangular,
        SquareFrame = Rectangular,
        Circular,
        CircleFrame = Circular,
        Circle = Circular,
        None,
    }
}
