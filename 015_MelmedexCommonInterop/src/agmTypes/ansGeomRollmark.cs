/*
 * Two uint rollmarks, psRollmark then agdsRollmark, kept in sequential native field order.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.agmTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ansGeomRollmark
    {
        public uint psRollmark;
        public uint agdsRollmark;
    }
}
