/*
 * Walks native loops with the usual COM enumerator members. These calls bind by vtable slot in
 * declaration order, so the DispIds play no part in early binding.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00e21236-706b-46c5-affa-83d9bc7f27fb")]
public interface IABrEnumLoops
{
    /// <summary>
    /// piNext carries the fetched loop and pcFetched the number returned; since PreserveSig is
    /// unset, errors become exceptions.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrLoop piNext, out uint pcFetched);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);

    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumLoops pEnum);
}
