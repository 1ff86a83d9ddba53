/*
 * Enumerates oriented cells held by native code, following the COM Next, Skip, Reset and Clone
 * pattern. Binding is by vtable position, so keep declarations in this order.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("74cc6d80-a54b-49d6-bde9-7ab29afbb74b")]
public interface IABrEnumOrientedCells
{
    /// <summary>
    /// The fetched cell arrives in piCell and pcFetched says how many were returned; an error
    /// HRESULT is thrown as an exception.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrOrientedCell piCell, out uint pcFetched);
    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);
    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();
    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumOrientedCells ppiEnumCells);
}
