using System;

namespace DxWrapper
{
	/// <summary>
	/// The outcome of comparing two images: equal, or a set of the differences found (the size, the pixels).
	/// </summary>
	[Flags]
	public enum ImageCompareResult
	{
		Equal = 0,
		DifferentSize = 1,
		DifferentPixels = 2
	}
}
