/*
 * Declares a COM evaluator whose Position and Normal turn a two-value pair st into three-value
 * arrays, and whose Project maps a three-value point back to st and a surface point. Length and
 * MassProp return scalars, Range returns a min/max box and Tessellation returns raw buffers. Calls
 * bind by vtable slot in declaration order, not by DispId.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport, Guid("7e49fe8d-6c51-4f0b-b66f-fb23e89d1e5d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEvaluator
    {
        /// <summary>
        /// The caller allocates both arrays, with two values in st and room for three in dPnt,
        /// which is filled in place.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Position([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,
                                      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Normal([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,
                                     [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dNormal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Project([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt,
                                      [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,  // Pass in a valid plane to guide the projection.
		                              [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dSurfPnt);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Length([In] double s1, [In] double s2, out double dLen);

        /// <summary>
        /// DispId 5 is unused, and with IUnknown binding that gap does not shift any slot.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Range([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMin,
                                    [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMax);

        /// <summary>
        /// Returns raw native addresses, so copy the data with Marshal.Copy using the returned
        /// sizes. pdPoints and pdNormals share the single count piPointsSize.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Tessellation(out int piIndexArraySize, out System.IntPtr piIndexArray,
                                               out int piPointsSize, out System.IntPtr pdPoints, out System.IntPtr pdNormals);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MassProp(out double dVol);
    }
}
