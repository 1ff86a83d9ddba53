/*
 * Declares the managed side of a dual COM interface, identified by its Guid, for a native mesh
 * service. It takes a part manager and a translator object together with assembly and part ids, a
 * mesher type and a MeshInputs struct, plus an output file name, and it also exposes error state,
 * element-size settings and callbacks. No managed code runs here. Each member is a stub that the
 * runtime binds to the native object, either through the vtable in declaration order or through
 * IDispatch using the DispId on each member. Inserting or reordering members shifts the vtable
 * slots and breaks early-bound calls.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    using Melmedex.Common.Interop.IcemInputs;
    using Melmedex.Common.Interop.DSMesher;
    using Melmedex.Common.Interop.DSPartMgr;
    using Melmedex.Common.Interop.VelmeLia;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    /// <summary>
    ///  IIcemWBMeshService Interface  
    ///   	Interface provided for running meshing on a particular part
    /// </summary>

    [Guid("d4cf8fd5-005a-4068-8bdc-71eb672b5d76")]   
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IIcemWBMeshService
    {
        /// <summary>
        /// pm and translator are marshaled as IDispatch pointers, so any object passed must expose
        /// IDispatch. meshInputs goes by reference, so changes the native side makes come back in
        /// the caller's variable. outDomFile is converted to a BSTR for the call.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MeshPartMgrByPart(
            [In, MarshalAs(UnmanagedType.IDispatch)] object pm,
            [In, MarshalAs(UnmanagedType.IDispatch)] object translator,
            uint assemblyId,
            int partId,
            eIcemMesherType mesherType,
            ref MeshInputs meshInputs,
            [MarshalAs(UnmanagedType.BStr)] string outDomFile);

        /// <summary>
        /// Read-only from managed code, because only a getter is declared.
        /// </summary>
        [DispId(2)]
        _sIcemError LastError
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This and the other Set* methods below pass their argument as a bare IUnknown pointer, so
        /// the object must be COM-visible or already be a COM wrapper.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProgressCB(
            [In, MarshalAs(UnmanagedType.IUnknown)] object progressCB);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAnsMeshControlList(
            [In, MarshalAs(UnmanagedType.IUnknown)] object piMeshControlList);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTransform(
            [In, MarshalAs(UnmanagedType.IUnknown)] object piTransform);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAnsInformationCollection(
            [In, MarshalAs(UnmanagedType.IUnknown)] object piInformationCollection);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFieldMesherInterface(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIFieldMesher);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AnsProjectPointInit();

        /// <summary>
        /// MinElementSize and MaxElementSize are read and written as plain doubles by value, so
        /// [param: In] on the setters only states direction.
        /// </summary>
        [DispId(9)]
        double MinElementSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(10)]
        double MaxElementSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Exposed as int rather than bool, so no boolean marshaling is involved and callers pass
        /// integer values directly.
        /// </summary>
        [DispId(11)]
        int UseSizeFunctions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Has only a getter, so managed code can read this value but not set it.
        /// </summary>
        [DispId(12)]
        int CreateOgrid
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Same shape as MeshPartMgrByPart: COM objects go as IDispatch and psMesherInputs goes by
        /// reference, with an extra input mesh and mesh-control object.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DumpData(
            [In, MarshalAs(UnmanagedType.IDispatch)] object piPartMgr,
            uint assemblyId,
            int partId,
            [In, MarshalAs(UnmanagedType.IDispatch)] object piInputMesh,
            ref MeshInputs psMesherInputs,
            [In, MarshalAs(UnmanagedType.IDispatch)] object piMeshControls);

        /// <summary>
        /// Hidden from IntelliSense by EditorBrowsable(Never). ref uint p_actives passes the
        /// address of one uint, so to supply n_p_actives values the caller passes ref array[0],
        /// which is pinned for the call. Each IntPtr is an untouched raw pointer whose memory the
        /// caller must allocate, keep valid across the call and release.
        /// </summary>
        [DispId(14)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AutoGroupCells(
            [In, MarshalAs(UnmanagedType.IDispatch)] object p_piPart,
            ref uint p_actives,
            uint n_p_actives,
            IntPtr p_protected,
            uint n_p_protected,
            [In, Out] ref uint n_n_p_protected,
            [In, Out] ref int iVTPar,
            [In, Out] ref double dVTPar,
            IntPtr p_faces,
            [In, Out] ref uint n_p_faces,
            IntPtr n_n_p_faces,
            IntPtr p_edges,
            [In, Out] ref uint n_p_edges,
            IntPtr n_n_p_edges);

        /// <summary>
        /// Takes the face and edge counts, count pointers and data pointers with the same names as
        /// AutoGroupCells, but ordered count, counts pointer, data pointer.
        /// </summary>
        [DispId(15)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AutoVTCleanup(
            uint n_p_faces,
            IntPtr n_n_p_faces,
            IntPtr p_faces,
            uint n_p_edges,
            IntPtr n_n_p_edges,
            IntPtr p_edges);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void free_LastError(int which);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void reset_LastError();

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void test_dummy();
    };
}
