using System.Runtime.InteropServices;

/// <summary>
/// Stands in for a lock on a Windows Imaging Component bitmap (COM interface IWICBitmapLock), which the native device code holds by pointer. Opaque 8-byte block; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IWICBitmapLock
{
    long alignment;
}
