using System.Runtime.InteropServices;

/// <summary>
/// Stands in for a GDI bitmap handle (HBITMAP, windef.h), which the native text code holds by pointer. Opaque; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal unsafe struct HBITMAP__
{
    int unused;
}
