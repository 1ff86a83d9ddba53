using System.Runtime.InteropServices;

/// <summary>
/// Stands in for a GDI font description (LOGFONTW, wingdi.h: five ints, eight bytes and a 32-character face name), which the native text code hands to GDI by pointer. Opaque; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 92)]
internal unsafe struct tagLOGFONTW
{
    int height;
}
