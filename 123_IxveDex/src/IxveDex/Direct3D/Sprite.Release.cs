namespace DxWrapper.Direct3D
{
	public partial class Sprite
	{
		/// <summary>
		/// Releases the native sprite (32 bytes); the pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void asw()
		{
			CNativeSprite* ptr = this.m_ptNative;
			this.m_ptNative = null;
			if (ptr != null)
			{
				Module1.delete(ptr, 32uL);
			}
		}
	}
}
