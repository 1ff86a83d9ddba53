namespace DxWrapper.Direct3D
{
	public partial class OcclusionQuery
	{
		/// <summary>
		/// Releases the native occlusionquery (16 bytes); the pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void ass()
		{
			CNativeOcclusionQuery* ptr = this.m_ptNative;
			this.m_ptNative = null;
			if (ptr != null)
			{
				Module1.brx(ptr);
				Module1.delete(ptr, 16uL);
			}
		}
	}
}
