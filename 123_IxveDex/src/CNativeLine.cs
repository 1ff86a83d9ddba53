using System.Runtime.InteropServices;

/// <summary>
/// The native line drawer behind DxWrapper.Line4: the device it draws on (8 bytes, freed with that size).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CNativeLine
{
	internal CNativeDevice* m_device;
}
