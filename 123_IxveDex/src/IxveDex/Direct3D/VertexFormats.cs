namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Flexible vertex format flags: which elements a vertex holds (Direct3D 9 D3DFVF values).
        /// </summary>
        [System.Flags]
        public enum VertexFormats
        {
            Position = 0x002,
            Normal = 0x010,
            Diffuse = 0x040,
            Texture1 = 0x100,
            Texture3 = 0x300,
            /// <summary>The coordinates of texture set 0 are one float (D3DFVF_TEXCOORDSIZE1(0)).</summary>
            TextureCoordinateSize1 = 0x30000
        };
    }
}
