using System.Runtime.InteropServices;

/// <summary>
/// The native font behind DxWrapper.Font, 16 bytes (freed with that size).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CNativeFont
{
	long alignment;
}
