/*
 * Binds to a native COM object with two read-write BSTR properties, a scoping string and a type
 * string. It derives from IUnknown only, so calls go by vtable slot: Scoping's getter and setter
 * come first, then Type's, and changing that order would route calls to the wrong native methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("a3a8cd95-489e-4fea-aef9-2cff2c52dab1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEDropHeightRep
{
    [DispId(1)]
    string Scoping
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(1)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    /// <summary>
    /// Both directions cross as BSTRs, which the runtime converts to and from managed strings.
    /// </summary>
    [DispId(2)]
    string Type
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
}
