namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// The kind of a resource, as the Direct3D 9 buffer descriptions report it (D3DRESOURCETYPE values).
        /// </summary>
        public enum ResourceType
        {
            Surface = 1,
            Volume = 2,
            Texture = 3,
            VolumeTexture = 4,
            CubeTexture = 5,
            VertexBuffer = 6,
            IndexBuffer = 7
        };
    }
}
