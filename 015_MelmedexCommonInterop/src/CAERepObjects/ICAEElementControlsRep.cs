/*
 * Binds to a native IUnknown-based COM object holding three read-write settings: two BSTR strings
 * and an unsigned named-selection id. Calls go by vtable slot in declaration order, each getter
 * before its setter, so the property order here must match the native interface; the DispIds,
 * which start at 2, play no part in these early-bound calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("cf0025ad-f4c0-4b38-a29b-9147b76ac4b3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEElementControlsRep
{
    [DispId(2)]
    string Scoping
    {
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(2)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    [DispId(3)]
    string GeometryDefineBy
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(3)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    /// <summary>
    /// The id crosses as an unsigned 32-bit integer with no marshalling attribute, so values above
    /// int.MaxValue keep their value.
    /// </summary>
    [DispId(4)]
    uint NamedSelectionId
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(4)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }
}
