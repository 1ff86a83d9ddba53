/*
 * Vtable-only COM interface that copies a plane's geometry into caller-allocated three-element
 * double arrays.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4f95c424-692d-4986-906d-47c6f4738326")]
public interface IABrPlane
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetPlaneData(
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pRootPoint, 
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pNormalVector);
    /// <summary>
    /// Returns an origin and three axis vectors in place of GetPlaneData's root and normal, so
    /// callers supply four arrays. It must stay after GetPlaneData to keep its vtable slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetPlaneData2(
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pOrigin, 
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XAxis, 
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] YAxis, 
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ZAxis);
};
