namespace DxWrapper.Direct3D
{
	public partial class CubeTexture
	{
		/// <summary>
		/// Releases the native cubetexture (16 bytes); the pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void atk()
		{
			CNativeCubeTexture* ptr = this.m_ptNative;
			this.m_ptNative = null;
			if (ptr != null)
			{
				Module1.delete(ptr, 16uL);
			}
		}
	}
}
