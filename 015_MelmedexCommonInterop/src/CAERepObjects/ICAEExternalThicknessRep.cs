/*
 * Binds to a native IUnknown-based COM object with a fill call taking an integer argument and a
 * per-node thickness value written and read through a BSTR node id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("f0646161-9e6f-42e2-8e43-5261cf723f92")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEExternalThicknessRep
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void fillFromLoadVariation([In()] int UnitSystem);

    /// <summary>
    /// The setter and getter are plain methods sharing DispId 2, and vtable calls follow
    /// declaration order, so set_ThicknessValue must stay ahead of get_ThicknessValue.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void set_ThicknessValue([In()] [MarshalAs(UnmanagedType.BStr)] string bsNodeId, [In()] double dVal);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    double get_ThicknessValue([In()] [MarshalAs(UnmanagedType.BStr)] string bsNodeId);
}
