/*
 * Native pair of a B-rep type followed by its uint tag, in that order.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.agmTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ansGeomTag
    {
        public ansBRepType BrepType;
        public uint tag;
    }
}
