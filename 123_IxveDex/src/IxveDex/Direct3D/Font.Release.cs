namespace DxWrapper.Direct3D
{
	public partial class Font
	{
		/// <summary>
		/// Releases the native font (16 bytes); the pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void asy()
		{
			CNativeFont* ptr = this.m_ptNative;
			this.m_ptNative = null;
			if (ptr != null)
			{
				Module1.delete(ptr, 16uL);
			}
		}
	}
}
