using System;
using System.Runtime.InteropServices;

namespace DxWrapper.Direct3D
{
	public partial class Texture
	{
		/// <summary>
		/// Releases the native texture (made by Module1.ain or aio) and the image information that shares it; the
		/// pointer is cleared first, so a second call does nothing.
		/// </summary>
		internal unsafe void ati()
		{
			CNativeTexture* ptr = this.m_ptNative;
			this.m_ptNative = null;
			this.ImageInformation.m_ptNative = null;
			if (ptr != null)
			{
				Marshal.FreeHGlobal((IntPtr)ptr);
			}
		}
	}
}
