namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Wrap flags for texture coordinates. Used with the Wrap0...15 render states to 
        /// determine the behaviour of texture coordinates. This is especially useful in texture mapping
        /// </summary>
        public enum WrapCoordinates
        {
            /// <summary>No wrap</summary>
            None = 0,
            /// <summary>The texture is wrapped around the 1st dimension</summary>
            Zero = 1,
            /// <summary>The texture is wrapped around the 2nd dimension</summary>
            One = 2,
            /// <summary>The texture is wrapped around the 3rd dimension</summary>
            Two = 4,
            /// <summary>The texture is wrapped around the 4th dimension</summary>
            Three = 8
        };
    }
}
