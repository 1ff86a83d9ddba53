using System.Runtime.InteropServices;

/// <summary>
/// A native effect: the device it was made on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CNativeEffect
{
	internal CNativeDevice* m_device;
}
