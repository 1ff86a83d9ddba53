namespace Apollo.Engine
{
    /// <summary>
    /// Defines the type of mesh to use (uniform or adaptive)
    /// </summary>
    public enum GridType
    {
        /// <summary>
        /// An uniform mesh will be used where all elements have identical width, height, and depth.
        /// </summary>
        Uniform,

        /// <summary>
        /// An adaptive mesh will be used where the (voxel) elements in higher density regions
        /// will be of a smaller width, height, and depth than the lower density regions.
        /// This setting will use more memory and should be used only when your problem size
        /// is smaller than 100^3. When sizes are too big, the solver may be prone to failure.
        /// </summary>
        Adaptive
    }
}
