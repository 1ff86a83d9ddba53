/*
 * Binds to a native IUnknown-based COM object exposing a read-only name, a read-write file source
 * string and a read-only XML string, all as BSTRs. With no DispIds, calls go only by vtable slot,
 * in the order Name getter, FileSource getter, FileSource setter, XML getter, so reordering the
 * properties would call the wrong native entries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("053b68b1-cff0-4626-9031-aec8e01577ab")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEExternalObject
{
    string Name
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    string FileSource
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    string XML
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }
}
