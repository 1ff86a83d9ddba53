/*
 * Binds, by the GUID below, to a COM object whose every call goes through a runtime-generated stub
 * to native code, so the managed side holds no logic. It exposes a read-write BSTR scoping string,
 * three per-axis boolean queries, a nested constraints object and one more boolean query. The
 * interface derives from IUnknown only, so the runtime calls by vtable slot in declaration order
 * and ignores the DispIds; reordering members would call the wrong native entries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("01108360-f428-46f1-b355-759bb0f30973")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEDisplacementConstraint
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
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool isComponentXConstantZero();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool isComponentYConstantZero();

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool isComponentZConstantZero();

    /// <summary>
    /// The constraints come back as a COM interface pointer that the runtime wraps as
    /// ICAEBCConstraints.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICAEBCConstraints getConstraints();

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool isSpatiallyDependent();
}
