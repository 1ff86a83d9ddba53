/*
 * Like ansEdgeArray, but edgeList is a plain uint instead of ansGeomTag.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.agmTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ansEdgeArrayGP
    {
        public int length;
        public uint edgeList;
    }
}
