/*
 * Declares a dual COM collection of ICAEElement items: callers read Count, fetch items through the
 * indexer and append through Add.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("17e52756-fd38-4f05-af80-4a9a039d8afa")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ICAEElements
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
    ICAEElement this[[In()] uint lNum]
    {
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    /// <summary>
    /// The element crosses as a COM interface pointer.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Add([In()] [MarshalAs(UnmanagedType.Interface)] ICAEElement piParam);
}
