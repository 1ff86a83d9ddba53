/*
 * Describes an edge record laid out for native code: two raw pointers, a count, and four flag
 * words marshaled inline as a fixed-size array.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DrawTopoParams
{
    using System.Runtime.InteropServices;
    using System;

    public struct sEdgeInfo
    {
        public System.IntPtr pBodyList;

        public uint edgeMultiplicity;

        public System.IntPtr edgeModifiers;

        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
        public uint[] flags;
    }
}
