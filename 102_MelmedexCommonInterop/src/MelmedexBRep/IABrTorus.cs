/*
 * Declares a vtable-only COM interface through which managed code reads a torus's center, axis,
 * radii and normal from a native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport]
    [Guid("4726E07B-B290-49FC-8225-1523345682EC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrTorus
    {
        /// <summary>
        /// The caller must allocate both arrays with three elements each; the doubles are
        /// blittable, so the native side writes into them in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetTorusData([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pCenterPoint, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pAxisVector, out double pMajorRadius, out double pMinorRadius);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNormal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pNorm);
    }
}
