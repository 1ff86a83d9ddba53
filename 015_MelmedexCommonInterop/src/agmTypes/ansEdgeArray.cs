/*
 * Native-layout pair: an edge count followed by a single ansGeomTag edge entry.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.agmTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ansEdgeArray
    {
        public int length;

        public ansGeomTag edgeList;
    }
}
