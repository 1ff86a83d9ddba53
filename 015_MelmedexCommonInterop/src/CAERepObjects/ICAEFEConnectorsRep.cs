/*
 * Binds to a native IUnknown-based COM object with one read-write integer, StepSelection, whose
 * getter and setter occupy the first two vtable slots after IUnknown; the value passes through
 * unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("00e07e32-c0ad-42da-9c59-833e33e298e3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEFEConnectorsRep
{
    [DispId(1)]
    int StepSelection
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
        [DispId(1)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        set;
    }
}
