/*
 * Binds to a native IUnknown-based COM object that carries settings as six read-write properties:
 * an unsigned part id, a start and an end time as doubles, a boolean flag and two BSTR path
 * strings. The runtime calls them by vtable slot in declaration order, getter before setter, so
 * the declarations must keep this order. Nothing on this side compares the two times or looks at
 * the paths; whatever a setter receives goes to the native object unchanged. Failed native calls
 * surface as COM exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("92b72356-d52d-41c5-90ad-80deced6372c")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEExpansion
{
    /// <summary>
    /// The id crosses as an unsigned 32-bit integer, keeping values above int.MaxValue intact.
    /// </summary>
    [DispId(2)]
    uint CondensedPartId
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(2)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    /// <summary>
    /// StartTime and EndTime are independent doubles; setting one does not adjust the other.
    /// </summary>
    [DispId(3)]
    double StartTime
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(3)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    [DispId(4)]
    double EndTime
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(4)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    [DispId(5)]
    bool Stresses
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(5)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    /// <summary>
    /// Set through a BSTR, so a null managed string crosses as a null BSTR rather than an empty
    /// one.
    /// </summary>
    [DispId(6)]
    string GenerationPassDirectory
    {
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(6)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }

    [DispId(7)]
    string DSUBFilePath
    {
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(7)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }
}
