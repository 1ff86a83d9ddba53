/*
 * Dual COM interface that gives a sphere's centre as a coordinate object and its radius as a
 * double; it is the automation counterpart of the array-based sphere interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("c223f097-2a5b-435a-b646-f68a84c6d1c1")]
public interface IABrSphereAuto
{
    [DispId(1)]
    IAnsXYZ Center { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    double Radius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }
};
