namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Identifies the 6 faces of a cube texture. Used with the d3d functions that work on cube maps
        /// </summary>
        public enum CubeMapFace
        {
            /// <summary>
            /// Values index the six faces in order, so they must stay 0 through 5 without gaps.
            /// </summary>
            PositiveX = 0,
            NegativeX = 1,
            PositiveY = 2,
            NegativeY = 3,
            PositiveZ = 4,
            NegativeZ = 5
        };
    }
}
