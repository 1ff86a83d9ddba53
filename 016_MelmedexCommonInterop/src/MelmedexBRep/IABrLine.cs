/*
 * Declares a vtable-only COM interface that copies a line's root point and direction vector into
 * two caller-allocated arrays of three doubles each.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("b0bd7498-e0b1-4c52-b9c5-3b0a66745c94")]
public interface IABrLine
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetLineData(
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pRootPt, 
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pDirVector);
};
