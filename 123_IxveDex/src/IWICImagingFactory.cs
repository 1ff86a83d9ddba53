using System.Runtime.InteropServices;

/// <summary>
/// Stands in for the Windows Imaging Component's imaging factory (COM interface IWICImagingFactory), which the
/// device manager holds by pointer. Opaque 8-byte block; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IWICImagingFactory
{
    long alignment;
}
