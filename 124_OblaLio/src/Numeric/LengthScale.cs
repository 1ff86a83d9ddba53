namespace OblaLio.Numeric
{
    /// <summary>
    /// The size range of the lengths a document works in.
    /// </summary>
    public enum LengthScale
    {
        Standard,
        Normal = Standard,
        Regular = Standard,
        Small,
        Micro,
        Large,
    }
}
