using System.Runtime.InteropServices;

namespace IxveDex
{
    /// <summary>
    /// A 176-byte opaque block; the long field gives 8-byte alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 176)]
    internal unsafe struct TrianglePick
    {
        long alignment;
    }
}
