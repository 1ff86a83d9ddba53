using System;

namespace DxWrapper
{
	/// <summary>
	/// How a buffer or texture is used, combined as flags; the values are Direct3D's.
	/// </summary>
	[Flags]
	public enum Usage
	{
		None = 0x0,
		RenderTarget = 0x1,
		WriteOnly = 0x8,
		Dynamic = 0x200,
		TEXTUREUSAGE_RENDERTARGET = RenderTarget
	}
}
