namespace OblaLio.Api.V14
{
    /// <summary>
    /// Imperial length units, numbered as V19 numbers them.
    /// </summary>
    public enum ImperialLengthUnit
    {
        Feet = 0,
        Inches = 1,
        FeetAndInches = 2
    }
}
