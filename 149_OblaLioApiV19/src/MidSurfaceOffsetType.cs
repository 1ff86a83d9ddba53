namespace OblaLio.Api.V19
{
    /// <summary>
    /// Options for what the offset of the mid-surface is relative to the faces that it is
    /// derived from.
    /// </summary>
    public enum MidSurfaceOffsetType
    {
        /// <summary>
        /// The mid-surface will be located in the middle of the material
        /// </summary>
        Middle,
        /// <summary>
        /// The mid-surface will be located at the top of the material, where the arrow indicates
        /// the plus direction
        /// </summary>
        Top,
        /// <summary>
        /// The mid-surface will be located at the bottom of the material, where the arrow
        /// indicates the plus direction
        /// </summary>
        Bottom,
        /// <summary>
        /// The mid-surface will be offset based on local thickness, such that it is always
        /// located in the middle of the material.
        /// </summary>
        Variable,
        /// <summary>
        /// The mid-surface will be offset an custom amount in the direction of the normal of
        /// the mid-surface.
        /// </summary>
        Custom
    }
}
