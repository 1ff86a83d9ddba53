/*
 * Declares a vtable-bound native evaluator. It turns two-element parameter arrays into
 * three-element point and normal arrays, projects a point back to parameters, and reports a length
 * between two values, a min and max box, raw tessellation buffers and a volume. Array arguments
 * use fixed SizeConst lengths, so callers allocate them before each call.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("23667bc4-b2e0-427f-93b5-d19a14a5745b")]
public interface IABrEvaluator
{
    /// <summary>
    /// Pass a two-element st array and a preallocated three-element array; the [Out] array is
    /// filled when the call returns.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Position([In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)]
        double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
        double[] dPnt);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Normal([In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)]
        double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
        double[] dNormal);

    /// <summary>
    /// st is [In, Out], so its starting values go to native code and its updated values come back
    /// in the same array.
    /// </summary>
    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Project([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
        double[] dPnt, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)]
        double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
        double[] dSurfPnt);

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Length([In] double s1, [In] double s2, out double dLen);

    [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
    void Range([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
        double[] dBoxMin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
        double[] dBoxMax);

    /// <summary>
    /// The index, point and normal buffers come back as raw native pointers with separate sizes, so
    /// managed code must copy them out, for example with Marshal.Copy, before use.
    /// </summary>
    [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
    void Tessellation(out int piIndexArraySize, out nint piIndexArray, out int piPointsSize, out nint pdPoints, out nint pdNormals);

    [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
    void MassProp(out double dVol);
}
