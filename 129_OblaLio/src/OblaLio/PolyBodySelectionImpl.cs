using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OblaLio
{
    /// <summary>
    /// Layout of the native selection that PolyBodySelection owns: 24 bytes, the vector of selected
    /// indices (Module1's InitSelection, DestroySelection and DeleteSelection read it as a u64
    /// vector).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct PolyBodySelectionImpl
    {
    }
}
