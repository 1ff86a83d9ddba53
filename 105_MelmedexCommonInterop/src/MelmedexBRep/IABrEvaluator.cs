/*
 * Evaluates geometry through a vtable-only COM interface that uses fixed-size double arrays.
 * Parameter pairs map to 3D points and normals, Project maps a point back to parameters, and the
 * other members give a length between two parameters, a bounding box, raw tessellation buffers and
 * a volume.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEvaluator
    [Guid("3df913c0-a1ed-43a0-83b7-b42eb699bfcb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEvaluator
    {
        /// <summary>
        /// The caller allocates every array at its SizeConst length, 2 for st and 3 for points; Out
        /// arrays are filled in place.
        /// </summary>
        [DispId(0x00000001)]
        void Position(
            [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,
            [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt);

        [DispId(0x00000002)]
        void Normal(
            [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,
            [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dNormal);

        /// <summary>
        /// st is marked In and Out, so its two values are read on entry and then overwritten.
        /// </summary>
        [DispId(0x00000003)]
        void Project(
            [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt,
            [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,
            [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dSurfPnt);

        [DispId(0x00000004)]
        void Length([In] double s1, [In] double s2, out double dLen);

        [DispId(0x00000006)]
        void Range(
            [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMin,
            [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMax);

        /// <summary>
        /// Only addresses and counts come back. The marshaler neither copies nor frees this memory,
        /// so the data must be read with Marshal.Copy.
        /// </summary>
        [DispId(0x00000007)]
        void Tessellation(
            out int piIndexArraySize,
            out IntPtr piIndexArray,
            out int piPointsSize,
            out IntPtr pdPoints,
            out IntPtr pdNormals);

        [DispId(0x00000008)]
        void MassProp(out double dVol);
    }
}
