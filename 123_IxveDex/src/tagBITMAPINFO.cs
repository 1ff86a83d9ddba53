using System.Runtime.InteropServices;

/// <summary>
/// Stands in for a GDI bitmap description (BITMAPINFO, wingdi.h: the 40-byte header and one colour entry), which the native text code hands to GDI by pointer. Opaque; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal unsafe struct tagBITMAPINFO
{
    int size;
}
