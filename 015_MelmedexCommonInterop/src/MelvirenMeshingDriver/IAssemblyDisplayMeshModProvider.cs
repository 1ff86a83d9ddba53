/*
 * COM interface, matched by its GUID and called through IUnknown vtable slots in declaration
 * order, so its two methods must keep their order.
 */
namespace Melmedex.Common.Interop.MelvirenMeshingDriver;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[
    ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("ac4dae25-09a4-405e-bab7-ceea611f3984"),
]
public
interface IAssemblyDisplayMeshModProvider
{
    [
        DispId(1)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    Reset();

    /// <summary>
    /// partMeshProvider is passed by reference in both directions, so the callee can fill in or
    /// replace the interface the caller supplies for partId.
    /// </summary>
    [
        DispId(2)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void
    GetPartDisplayMeshModProvider(
      [In] uint partId,
      [In, Out, MarshalAs(UnmanagedType.Interface)] ref
      global::Melmedex.Common.Interop.AnsMeshingDriver.IPartDisplayMeshModProvider partMeshProvider);
}
