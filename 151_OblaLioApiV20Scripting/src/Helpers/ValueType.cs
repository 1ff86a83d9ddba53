namespace OblaLio.Api.V20.Scripting.Helpers
{
    /// <summary>
    /// A type of value (as V23's).
    /// </summary>
    public enum ValueType
    {
        /// <summary>
        /// An angle.
        /// </summary>
        Angle = 0,
        /// <summary>
        /// An area.
        /// </summary>
        Area = 1,
        /// <summary>
        /// A double.
        /// </summary>
        Double = 2,
        /// <summary>
        /// A length.
        /// </summary>
        Length = 3,
        /// <summary>
        /// A positive length.
        /// </summary>
        PositiveLength = 4,
        /// <summary>
        /// A positive integer.
        /// </summary>
        PositiveInteger = 5,
        /// <summary>
        /// A positive double.
        /// </summary>
        PositiveDouble = 6,
        /// <summary>
        /// A double greater than or equal to 0.
        /// </summary>
        NonNegativeDouble = 7,
        /// <summary>
        /// A percentage.
        /// </summary>
        Percentage = 8,
        /// <summary>
        /// A string.
        /// </summary>
        String = 9,
        /// <summary>
        /// A volume.
        /// </summary>
        Volume = 10,
    }
}
