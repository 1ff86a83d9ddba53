/*
 * Declares the managed view of a native COM evaluator. It maps a two-value parameter pair to a 3D
 * position or normal, projects points back onto the geometry, and reports lengths, a bounding box,
 * tessellation buffers and a volume. It is IUnknown-based, so vtable order binds each call.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("bcae2778-bac6-4f2f-a0e1-51c37762bc23"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEvaluator
    {
        /// <summary>
        /// Callers allocate st with two doubles and dPnt with three. For example, st of {0.5, 0.25}
        /// has its point written into dPnt[0], dPnt[1] and dPnt[2].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Position([In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Normal([In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] st, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] dNormal);
        /// <summary>
        /// st is both In and Out, so the value passed in is sent and the native result is copied
        /// back into the same array.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Project([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] dPnt, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dSurfPnt);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Length([In] double s1, [In] double s2, out double dLen);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Range([MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] dBoxMin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMax);
        /// <summary>
        /// The buffers come back as raw IntPtr values with their sizes, so callers must copy them
        /// out, for instance with Marshal.Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void MassProp(out double dVol);
    }
}
