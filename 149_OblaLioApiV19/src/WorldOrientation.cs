namespace OblaLio.Api.V19
{
    /// <summary>
    /// The orientation of the world.
    /// This specifies which axis is defined as the vertical axis of the world.
    /// </summary>
    public enum WorldOrientation
    {
        /// <summary>
        /// The Z axis is vertical
        /// </summary>
        UpIsZ,
        /// <summary>
        /// The Y axis is vertical
        /// </summary>
        UpIsY,
        /// <summary>
        /// The X axis is vertical
        /// </summary>
        UpIsX
    }
}
