namespace OblaLio.Api.V18
{
    /// <summary>
    /// Specifies the imperial unit of length.
    /// </summary>
    public enum ImperialLengthUnit
    {
        /// <summary>
        /// Foot unit
        /// </summary>
        Feet = 0,
        /// <summary>
        /// Inch unit
        /// </summary>
        Inches = 1,
        /// <summary>
        /// Foot and Inch unit
        /// </summary>
        FeetAndInches = 2,
        /// <summary>
        /// Thousandth of an inch
        /// </summary>
        Mils = 3
    }
}
