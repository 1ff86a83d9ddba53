using System.Runtime.InteropServices;

/// <summary>
/// Stands in for the COM 64-bit unsigned integer (ULARGE_INTEGER, winnt.h) that IStream's seek, size and lock calls
/// take by value: the one 8-byte QuadPart.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _ULARGE_INTEGER
{
    ulong QuadPart;
}
