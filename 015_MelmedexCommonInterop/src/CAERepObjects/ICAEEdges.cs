/*
 * Declares a dual COM collection of ICAEEdge items: callers read Count, fetch items through the
 * indexer and append through Add.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("17aeeb79-7386-4180-aa51-d6d73d5a0b40")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ICAEEdges
{
    [DispId(1)]
    uint Count
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    /// <summary>
    /// DispId 0 makes the indexer the IDispatch default member, so late-bound clients can index the
    /// collection directly; the index is an unsigned 32-bit value.
    /// </summary>
    [DispId(0)]
    ICAEEdge this[[In()] uint lNum]
    {
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    /// <summary>
    /// The edge crosses as a COM interface pointer.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Add([In()] [MarshalAs(UnmanagedType.Interface)] ICAEEdge piParam);
}
