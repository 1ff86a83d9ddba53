namespace OblaLio.Api.V17
{
    /// <summary>
    /// Unit of mass in the imperial system
    /// </summary>
    public enum ImperialMassUnit
    {
        /// <summary>
        /// Pound unit
        /// </summary>
        Pounds,
        /// <summary>
        /// Ounce unit
        /// </summary>
        Ounces,
    }
}
