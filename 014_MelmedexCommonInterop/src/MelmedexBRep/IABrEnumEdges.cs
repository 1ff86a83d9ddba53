/*
 * Managed view of a native enumerator over edges, with Next, Skip, Reset and Clone bound by vtable
 * order. Reordering members would call the wrong native slot.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("82357098-c65e-4e36-b43d-75e4fe2849c0")]
public interface IABrEnumEdges
{
    /// <summary>
    /// pcFetched tells how many edges came back into piNext; failing calls raise exceptions because
    /// signatures are not preserved.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdge piNext, out uint pcFetched);
    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);
    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();
    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdges pEnum);
}
