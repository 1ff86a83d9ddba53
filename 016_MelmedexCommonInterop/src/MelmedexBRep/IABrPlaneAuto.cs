/*
 * Dual COM interface that gives a plane's root point and normal as coordinate objects, each
 * returned as an interface pointer; it is the automation counterpart to the array-based plane
 * interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("df75612d-21b1-4b0b-a4eb-72367e362b77")]
public interface IABrPlaneAuto
{
    [DispId(1)]
    IAnsXYZ Root { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    IAnsXYZ Normal { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
};
