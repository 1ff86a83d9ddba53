namespace Melmedex.Common.Interop.ModelConversion
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;



    /// <summary>
    /// Solid takes 1 implicitly, so the values run 0, 1, 2, 4. These are powers of two, but the
    /// enum has no Flags attribute.
    /// </summary>
    public enum BodyTopologyType
    {
        BodyTopologyType_Unknown,
        BodyTopologyType_Solid,
        BodyTopologyType_Sheet = 2,
        BodyTopologyType_Wire = 4,
    }


    /// <summary>
    /// This is an IUnknown-only interface, so members bind by vtable slot in declaration order.
    /// Reordering or inserting members shifts every later slot.
    /// </summary>
    [ComImport, Guid("525E24BE-2B60-40cd-BC5D-0B3E1857F5FF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshElementGroupingCOM
    {
        /// <summary>
        /// The element id is a signed int here, unlike the uint ids of the assembly id mapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetElementTopologyEntityPartId([In] int iElementId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetElementTopologyEntityBodyId([In] int iElementId);
    }

    /// <summary>
    /// Next returns false when no element is left. Reset rewinds the iterator so it can be walked
    /// again.
    /// </summary>
    [ComImport, Guid("D9FD21D3-177A-43b4-9B60-158BEEBCC7AD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshElementIteratorCOM
    {
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Next();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        MeshElement Current { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// This has the same slot layout as the element iterator. Only the type of Current differs.
    /// </summary>
    [ComImport, Guid("166E2222-22EA-422d-B0CE-8EF91A0A3B82"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshNodeIteratorCOM
    {
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Next();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        MeshNode Current { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// MaxNodeId and MaxElementId are separate from Count. Ids may have gaps, so a maximum id can
    /// exceed the count.
    /// </summary>
    [ComImport, Guid("7FFF4608-9ABB-4a5c-8128-C642CAEF3042"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshProviderCOM
    {
        IMeshNodeIteratorCOM Nodes { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        IMeshElementIteratorCOM Elements { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        int MaxNodeId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        int MaxElementId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport, Guid("41b34003-b8f9-4a07-a5a7-e3b272712ba1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshProviderFactoryCOM
    {
        /// <summary>
        /// The mesh is passed as raw IUnknown and the native side queries it for its own interface.
        /// A wrong object fails there, not at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMeshProviderCOM CreateFromAcmo([In, MarshalAs(UnmanagedType.IUnknown)] object pAssemblyMeshUnk);
    }

    /// <summary>
    /// Both properties have a setter, so a caller can replace the assembly topology and the
    /// property assignments the creator works with.
    /// </summary>
    [ComImport, Guid("af172aae-5b7d-4723-a0c7-97f45bcce659"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelCreatorCOM
    {
        IAssemblyTopologyEntityCOM AssemblyTopologyEntity { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        IModelPropertyAssignmentsCOM ModelPropertyAssignments { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPartMgrUnknown();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetAssemblyMeshUnknown();
        /// <summary>
        /// pVal supplies the part id and body id for each element while parts are built.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePmFromMeshProvider([In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider, [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);
        /// <summary>
        /// This takes the same arguments as CreatePmFromMeshProvider. It also produces the
        /// associated Acmo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePmAndAssociatedAcmoFromMeshProvider([In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider, [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);
    }

    /// <summary>
    /// Assignments are keyed by persistent id string. Setting the same id again goes to the same
    /// key.
    /// </summary>
    [ComImport, Guid("8b0e0d98-8dc2-491b-b9ac-c386633aef7f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelPropertyAssignmentsCOM
    {
        IModelPropertyCollCOM AssignedModelProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelPropertyCOM GetModelPropertyAssignment([In, MarshalAs(UnmanagedType.BStr)] string bsPersistentId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetModelPropertyAssignment([In, MarshalAs(UnmanagedType.BStr)] string bsPersistentId, [In, MarshalAs(UnmanagedType.Interface)] IModelPropertyCOM pVal);
    }


    [ComImport, Guid("997CB7DA-3645-4ef2-A689-73163388A676"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelPropertyCOM
    {
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        IModelPropertyDataCollCOM DataColl { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }


    /// <summary>
    /// COM interop in .NET does not place inherited members in the vtable. Every member of
    /// ITopologyEntityCOM and ISerializableCOM is therefore declared again here, in the base order:
    /// SaveTo and ResumeFrom first, then the shared members. Changing this order breaks every call
    /// that follows.
    /// </summary>
    [ComImport, Guid("3f799f89-aa36-4426-a40f-eb2c4313a827"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveTo([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeFrom([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        TopologyEntityType EntityType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        string PersistentId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// pbOrientedWith is only meaningful together with piMasterTopologyEntityId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
        ITopologyEntityCollCOM PartTopologyEntities { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The inherited members are repeated in the same slot order as the assembly entity.
    /// Body-specific members must stay after SetSharedTopologyData.
    /// </summary>
    [ComImport, Guid("dfaa0b0a-f740-4b43-90b3-49c63f3ee3b6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBodyTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveTo([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeFrom([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        TopologyEntityType EntityType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        string PersistentId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
        /// <summary>
        /// The setter takes BodyTopologyType, so a body is Unknown, Solid, Sheet or Wire.
        /// </summary>
        BodyTopologyType BodyType { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        string TransferId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        ITopologyEntityCollCOM FaceTopologyEntities { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        ITopologyEntityCollCOM EdgeTopologyEntities { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The inherited members are repeated in base order. The edge-specific members follow from
    /// VertexTopologyEntities on.
    /// </summary>
    [ComImport, Guid("91b5544c-7bc9-42e5-985a-ef271a46d243"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEdgeTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveTo([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeFrom([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        TopologyEntityType EntityType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        string PersistentId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
        ITopologyEntityCollCOM VertexTopologyEntities { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// pMeshEdges is a raw pointer passed by value. The caller must supply a buffer large
        /// enough for pCount MeshEdge structs. The method is hidden from the editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void GetMeshEdges(out int pCount, [Out] IntPtr pMeshEdges);
        /// <summary>
        /// Pass the first element of a MeshEdge array by ref. iCount contiguous structs are read
        /// from that address, so iCount must not exceed the array length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshEdges([In] int iCount, [In] ref MeshEdge pMeshEdges);
    }

    /// <summary>
    /// The inherited members are repeated in base order. The face-specific members start at
    /// EdgeTopologyEntities.
    /// </summary>
    [ComImport, Guid("ada45f52-6f10-424f-8bf2-c40542a23e84"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFaceTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveTo([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeFrom([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        TopologyEntityType EntityType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        string PersistentId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
        ITopologyEntityCollCOM EdgeTopologyEntities { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The caller supplies the buffer for pCount MeshFace structs, as with GetMeshEdges.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void GetMeshFaces(out int pCount, [Out] IntPtr pMeshFaces);
        /// <summary>
        /// Pass the first array element by ref. iCount MeshFace structs are read contiguously from
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshFaces([In] int iCount, [In] ref MeshFace pMeshFaces);
    }
}
