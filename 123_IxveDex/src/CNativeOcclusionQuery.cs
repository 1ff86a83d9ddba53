using System.Runtime.InteropServices;

/// <summary>
/// The native occlusion query behind DxWrapper.OcclusionQuery, a 16-byte block (it is freed with that size).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CNativeOcclusionQuery
{
	long alignment;
}
