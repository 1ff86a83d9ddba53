/*
 * Declares an IUnknown-based COM interface that lists external mesh ids in a shared integer array,
 * returns the IWBExtMesh for one id, and reports a mesh type and a version number.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostMesh {
    [ComImport]
    [Guid("d4e79619-b85e-4e57-893d-deb191f90feb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBExtMeshContainer
    {
        /// <summary>
        /// The argument is a raw pointer-sized value rather than a ref, so the caller supplies the
        /// address itself. The method is also hidden from editor completion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void getMeshType(nint pMeshType);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExtMeshIds([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppExtMeshIds);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExtMeshById(int meshId, [MarshalAs(UnmanagedType.Interface)] ref IWBExtMesh ppWBExtMesh);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void getVersionId(ref int versionId);
    }
}
