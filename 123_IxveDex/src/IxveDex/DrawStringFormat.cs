using System;

namespace DxWrapper
{
	/// <summary>
	/// How Device.DrawString lays text into its rectangle and Device.MeasureString measures it, combined as flags;
	/// the layout values are the Windows DrawText (DT_) values the native font takes. None and Default are the
	/// DrawText defaults (left, top, lines broken only at line breaks); NoWrap keeps the text on one line; NoClip
	/// draws past the rectangle; Transparent, a flag of the wrapper's own above the DrawText bits, leaves the
	/// background undrawn.
	/// </summary>
	[Flags]
	public enum DrawStringFormat
	{
		None = 0,
		Default = 0,
		Left = 0,
		AlignCenter = 0x1,
		VerticalCenter = 0x4,
		LeftVerticalCenter = Left | VerticalCenter,
		NoWrap = 0x20,
		NoClip = 0x100,
		Transparent = 0x1000000
	}
}
