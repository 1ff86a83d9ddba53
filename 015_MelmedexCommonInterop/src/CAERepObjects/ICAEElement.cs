/*
 * Binds to a dual COM interface describing one element read-only: an integer id, its nodes as an
 * ICAENodes collection and an integer type code, each reachable by vtable or by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("02035146-a925-45ba-932e-59b37fd32a84")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ICAEElement
{
    [DispId(1)]
    int Id
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    [DispId(2)]
    ICAENodes Nodes
    {
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    /// <summary>
    /// The type comes back as a plain integer with no enum mapping in this interface.
    /// </summary>
    [DispId(3)]
    int Type
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }
}
