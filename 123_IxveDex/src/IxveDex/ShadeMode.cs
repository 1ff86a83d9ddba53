namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Specifies what kind of shading is to be performed.
        /// </summary>
        public enum ShadeMode
        {
            /// <summary>
            /// Numbering starts at 1; zero is not a valid mode.
            /// </summary>
            Flat = 1,              // Flat shading. The triangle fill color will be constant.
            Gouraud = 2,           // Gouraud shading, also know as color interpolated shading
            Phong = 3              // Phong shading.
        };
    }
}
