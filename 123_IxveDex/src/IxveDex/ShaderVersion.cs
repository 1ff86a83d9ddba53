namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// This class provides information about the shader version that is
        /// supported by the current device.
        /// </summary>
        public struct ShaderVersion
        {
            /// <summary>
            /// The major version number
            /// </summary>
            public int Major;

            /// <summary>
            /// The minor version number
            /// </summary>
            public int Minor;
        }
    }
}
