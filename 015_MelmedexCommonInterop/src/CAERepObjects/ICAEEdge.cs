/*
 * Binds to a dual COM interface for an edge whose only member returns its node collection as an
 * ICAENodes pointer, reachable early-bound through the vtable or late-bound through IDispatch with
 * DispId 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("2055b9c8-f0fc-464e-a5b9-f71bfad9f55c")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ICAEEdge
{
    [DispId(1)]
    ICAENodes Nodes
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }
}
