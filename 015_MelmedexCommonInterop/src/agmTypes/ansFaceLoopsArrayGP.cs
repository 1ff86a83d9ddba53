/*
 * Leaner form of ansFaceLoopsArray: count, uint edgeList and fin-sign pointer, without loop type
 * or box diagonal.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace Melmedex.Common.Interop.agmTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ansFaceLoopsArrayGP
    {
        public int length;
        public uint edgeList;
        public IntPtr edgeFinIsPositiveList;
    }
}
