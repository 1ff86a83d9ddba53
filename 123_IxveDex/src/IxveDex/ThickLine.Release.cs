namespace DxWrapper
{
	public partial class ThickLine
	{
		/// <summary>
		/// Releases the native helper the thick lines share (72 bytes) and lets go of their device; the pointer is
		/// cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void avv()
		{
			CThickLineNative* ptr = m_ptNative;
			m_ptNative = null;
			m_device = null;
			m_oldVertexDeclaration = null;
			m_oldTechnique = null;
			if (ptr != null)
			{
				Module1.delete(ptr, 72uL);
			}
		}
	}
}
