/*
 * Enumerates topological cells from native code through the usual COM enumerator members. Calls
 * bind by vtable position, so changing the order would break them.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0c1b3fde-a0a3-446a-a45e-7d70cb7a172a")]
public interface IABrEnumTopoCells
{
    /// <summary>
    /// piCell receives the fetched cell and pcFetched its count; without PreserveSig, an error
    /// HRESULT raises an exception.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piCell, out uint pcFetched);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);

    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumTopoCells ppiEnumCells);
}
