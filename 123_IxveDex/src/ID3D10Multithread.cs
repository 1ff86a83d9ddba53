using System.Runtime.InteropServices;

/// <summary>
/// Stands in for Direct3D's multithread protection interface (COM interface ID3D10Multithread), which the native device code holds by pointer. Opaque 8-byte block; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ID3D10Multithread
{
    long alignment;
}
