// Stand-in for the cereal serialization library's native type cereal.Exception. The library is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace cereal
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct Exception
    {
    }
}
