/*
 * Declares an IUnknown-based COM interface for geometric queries: points and normals from two
 * parameters, projection of a point back to parameters, length between two parameters, bounding
 * box, tessellation and volume. Each array is passed as a fixed-size C array, so callers must
 * allocate it with at least its SizeConst length.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("942172FE-1F1F-48C4-9697-2AFCB64B1D9C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEvaluator
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Position([In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Normal([In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dNormal);
        /// <summary>
        /// st is marshalled in both directions, so its incoming values reach the native side and
        /// the array is then overwritten with the returned parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Project([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dSurfPnt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Length([In] double s1, [In] double s2, out double dLen);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Range([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMax);
        /// <summary>
        /// The tessellation arrives as raw pointers with separate counts, so callers must copy the
        /// data out, for example with Marshal.Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void MassProp(out double dVol);
    }
}
