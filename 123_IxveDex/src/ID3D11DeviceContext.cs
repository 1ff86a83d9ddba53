using System.Runtime.InteropServices;

/// <summary>
/// Stands in for a Direct3D 11 device context (COM interface ID3D11DeviceContext), which the native device code holds by pointer. Opaque 8-byte block; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ID3D11DeviceContext
{
    long alignment;
}
