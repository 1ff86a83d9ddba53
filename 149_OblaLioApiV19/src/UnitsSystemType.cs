namespace OblaLio.Api.V19
{
    /// <summary>
    /// Enumeration for the selection of the desired measurement system: metric or imperial (also known as US).
    /// </summary>
    public enum UnitsSystemType
    {
        /// <summary>
        /// Metric system
        /// </summary>
        Metric,
        /// <summary>
        /// Imperial system
        /// </summary>
        Imperial
    }
}
