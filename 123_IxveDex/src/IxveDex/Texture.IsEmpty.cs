namespace DxWrapper
{
    public unsafe partial class Texture
    {
        /// <summary>
        /// Whether the texture has no image to sample: no native texture, or no pixels.
        /// </summary>
        public bool IsEmpty => m_ptNative == null || Width <= 0 || Height <= 0;
    }
}
