namespace DxWrapper.Direct3D
{
	public partial class Effect
	{
		/// <summary>
		/// Releases the native effect (8 bytes); the pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void atg()
		{
			CNativeEffect* ptr = this.m_ptNative;
			this.m_ptNative = null;
			if (ptr != null)
			{
				Module1.delete(ptr, 8uL);
			}
		}
	}
}
