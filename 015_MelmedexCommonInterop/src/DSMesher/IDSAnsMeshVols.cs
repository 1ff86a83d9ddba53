/*
 * Dual COM interface with two volume-meshing calls that share one parameter list, bound by vtable
 * order and by DispId 1 and 2.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    [ComImport()]
    [Guid("ee4c644f-4444-4f71-9846-36a0e262683a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAnsMeshVols
    {
        /// <summary>
        /// For a_vols, the marshaler passes a pointer to a single interface pointer, and a_vols may
        /// be replaced by whatever the native side writes back. num_vols travels separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void MeshVols(int num_vols, [MarshalAs(UnmanagedType.IUnknown)] ref object a_vols, [MarshalAs(UnmanagedType.IUnknown)] object a_xform, [MarshalAs(UnmanagedType.IUnknown)] object progressIndicator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SweepAndTetMeshVols(int num_vols, [MarshalAs(UnmanagedType.IUnknown)] ref object a_vols, [MarshalAs(UnmanagedType.IUnknown)] object a_xform, [MarshalAs(UnmanagedType.IUnknown)] object progressIndicator);
    }
}
