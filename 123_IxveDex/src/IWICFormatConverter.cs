using System.Runtime.InteropServices;

/// <summary>
/// Stands in for a Windows Imaging Component pixel format converter (COM interface IWICFormatConverter), which the native device code holds by pointer. Opaque 8-byte block; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IWICFormatConverter
{
    long alignment;
}
