namespace OblaLio.UserInterface
{
    /// <summary>
    /// Shape used for the end of a dimension line
    /// </summary>
    public enum DimensionEndShape
    {
        /// <summary>
        /// An arrow
        /// </summary>
        Arrow,
        /// <summary>
        /// A hollow dot
        /// </summary>
        Circle
    }
}
