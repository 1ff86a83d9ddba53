namespace OblaLio.Api.V18
{
    /// <summary>
    /// Specifies the unit of angle.
    /// </summary>
    public enum AngleUnit
    {
        /// <summary>
        /// Radian unit
        /// </summary>
        Radians = 0,
        /// <summary>
        /// Degree unit
        /// </summary>
        Degrees = 1,
        /// <summary>
        /// Degrees and minutes
        /// </summary>
        DegreesMinutes = 2,
        /// <summary>
        /// Degrees, minutes and seconds
        /// </summary>
        DegreesMinutesSeconds = 3
    }
}
