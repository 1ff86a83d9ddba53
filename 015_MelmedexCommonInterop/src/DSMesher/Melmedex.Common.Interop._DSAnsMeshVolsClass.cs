/*
 * Declares a creatable COM class with two methods that share one signature: a volume count, a
 * volume object passed by reference, a transform object and a progress object, each sent to the
 * COM component.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("a7034cd7-359d-4870-9c49-d9247b5a3cb8")]
public class _DSAnsMeshVolsClass : IDSAnsMeshVols
{
    /// <summary>
    /// Because a_vols is passed by ref, the COM method may replace the caller's reference with
    /// another object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void MeshVols(int num_vols, [MarshalAs(UnmanagedType.IUnknown)] ref object a_vols, [MarshalAs(UnmanagedType.IUnknown)] object a_xform, [MarshalAs(UnmanagedType.IUnknown)] object progressIndicator);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void SweepAndTetMeshVols(int num_vols, [MarshalAs(UnmanagedType.IUnknown)] ref object a_vols, [MarshalAs(UnmanagedType.IUnknown)] object a_xform, [MarshalAs(UnmanagedType.IUnknown)] object progressIndicator);
}
