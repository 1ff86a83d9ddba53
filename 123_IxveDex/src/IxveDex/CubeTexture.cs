namespace DxWrapper
{
    /// <summary>
    /// A texture of six faces, registered with its device as the textures are; the devices' own cube textures
    /// (D11's) derive from it.
    /// </summary>
    public unsafe partial class CubeTexture : Texture
    {
        internal CubeTexture(Device device, void* ptNative, int width, int height)
            : base(device, ptNative, width, height)
        {
        }
    }
}
