using System.Runtime.InteropServices;

/// <summary>
/// Stands in for a sequential COM stream (COM interface ISequentialStream), which the native device code holds by pointer. Opaque 8-byte block; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ISequentialStream
{
    long alignment;
}
