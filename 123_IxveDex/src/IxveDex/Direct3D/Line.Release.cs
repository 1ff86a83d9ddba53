namespace DxWrapper.Direct3D
{
	public partial class Line
	{
		/// <summary>
		/// Releases the native line (8 bytes); the pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void atm()
		{
			CNativeLine* ptr = this.m_ptNative;
			this.m_ptNative = null;
			if (ptr != null)
			{
				Module1.delete(ptr, 8uL);
			}
		}
	}
}
