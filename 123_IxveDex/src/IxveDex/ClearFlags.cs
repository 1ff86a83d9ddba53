using System;

namespace DxWrapper
{
	/// <summary>
	/// The buffers a clear writes, combined as flags; the values are Direct3D's. Color is the target (colour
	/// buffer); Zbuffer and Depth are the depth buffer.
	/// </summary>
	[Flags]
	public enum ClearFlags
	{
		Target = 0x1,
		ZBuffer = 0x2,
		Stencil = 0x4,
		All = Target | ZBuffer | Stencil,
		Color = Target,
		Zbuffer = ZBuffer,
		Depth = ZBuffer
	}
}
