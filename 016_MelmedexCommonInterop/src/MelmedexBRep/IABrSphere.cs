/*
 * Vtable-only COM interface that writes a sphere's centre into a caller-allocated three-element
 * array and returns its radius through an out double.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("53fdd955-ead1-4453-ad98-239e3e8027dc")]
public interface IABrSphere
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSphereData(
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pCenterPoint, 
        [Out] out double pRadius);
};
