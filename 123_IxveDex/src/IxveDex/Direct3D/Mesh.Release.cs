namespace DxWrapper.Direct3D
{
	public partial class Mesh
	{
		/// <summary>
		/// Releases the native mesh (80 bytes); the pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void asu()
		{
			CNativeMesh* ptr = this.m_ptNative;
			this.m_ptNative = null;
			if (ptr != null)
			{
				Module1.delete(ptr, 80uL);
			}
		}
	}
}
