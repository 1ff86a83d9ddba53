namespace DxWrapper.Direct3D
{
    /// <summary>
    /// How an image is filtered when a texture is made from it (Direct3D 9's D3DX_FILTER values), passed on as
    /// they are.
    /// </summary>
    [System.Flags]
    public enum Filter
    {
        /// <summary>D3DX_DEFAULT: the library's own choice.</summary>
        Default = -1
    }
}
