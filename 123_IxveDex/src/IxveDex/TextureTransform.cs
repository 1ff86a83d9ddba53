namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Defines how texture coordinates are transformed and passed to the rasterizer.
        /// </summary>
        public enum TextureTransform
        {
            /// <summary>
            /// Texture coordinates are passed directly to the rasterizer.
            /// </summary>
            Disable = 0,

            /// <summary>
            /// The rasterizer should expect 1D texture coordinates.
            /// </summary>
            Count1 = 1,

            /// <summary>
            /// The rasterizer should expect 2D texture coordinates.
            /// </summary>
            Count2 = 2,

            /// <summary>
            /// The rasterizer should expect 3D texture coordinates.
            /// </summary>
            Count3 = 3,

            /// <summary>
            /// The rasterizer should expect 4D texture coordinates.
            /// </summary>
            Count4 = 4,

            /// <summary>
            /// The texture coordinates should be projected. If the texture coordinates are 
            /// in u and v, the divide should be by w. If the texture coordinates are in u, v and w, the divide 
            /// should be by q.
            /// </summary>
            Projected = 256
        }
    }
}
