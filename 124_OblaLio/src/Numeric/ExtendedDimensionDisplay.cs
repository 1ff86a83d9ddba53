namespace OblaLio.Numeric
{
    /// <summary>
    /// How a dimension shows its value: plainly, with the value in the alternate (dual) units
    /// beside it, or with its nearest fraction. Both names of each mode are one value.
    /// </summary>
    public enum ExtendedDimensionDisplay
    {
        None,
        Simple = None,
        DualDimensions,
        DualDisplayBelow = DualDimensions,
        NearestFraction,
        FractionValue = NearestFraction,
    }
}
