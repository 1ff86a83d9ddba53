// Stand-in for the Polygonica mesh modeler SDK's type that the decompiled glue names a.ll: an array of points that PFPointSetCreate takes by pointer. The SDK
// is not here: the glue reaches it through pointers only and reads no field of it.
using System.Runtime.InteropServices;

namespace a
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ll
    {
    }
}
