/*
 * Steps through edge uses held natively, using the usual COM enumerator members. Calls bind by
 * vtable slot, not DispId, so member order here matters.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3653247b-7174-4c82-b6c7-8d0aaf42df60")]
public interface IABrEnumEdgeUses
{
    /// <summary>
    /// The result arrives in a single out reference and pcFetched gives the count returned; an
    /// error HRESULT is rethrown as an exception.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeUse piNext, out uint pcFetched);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);

    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdgeUses pEnum);
}
