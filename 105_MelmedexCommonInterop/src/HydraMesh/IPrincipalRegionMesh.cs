/*
 * Declares a COM dual interface through which managed code reads one region mesh held by a native
 * object, in groups of members for nodes, volume, face, edge and auxiliary elements and for child
 * face and edge region meshes. Every member is implemented by the runtime, so each call crosses
 * into the COM object through a runtime callable wrapper and no managed logic runs. The groups
 * repeat one pattern: a summary fill, counts, an id list, per-item info, info collections selected
 * by type or by reference id, and the smallest and largest id. Lists and child meshes come back as
 * further COM interface pointers.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid ties the interface to an existing COM type, and InterfaceIsDual
    /// lets callers reach it through early-bound vtable slots or through IDispatch by DispId. The
    /// runtime maps vtable slots from the members declared here in declaration order, so reordering
    /// members or inserting one in the middle makes calls land on the wrong native method.
    /// </summary>
    [Guid("854a47e9-bd42-4304-a9ff-67fd57f8a3f0"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IPrincipalRegionMesh : IRegionMeshComposition
    {
        /// <summary>
        /// A read-write uint identifier. The DispId is repeated on the property and on both
        /// accessors, so late-bound and early-bound callers use the same dispatch number.
        /// </summary>
        [DispId(1)]
        uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Read-only, since only a getter is declared; the value arrives as a RegionTypeEnum.
        /// </summary>
        [DispId(2)]
        RegionTypeEnum RegionType { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// The interface pointer is wrapped in a runtime callable wrapper on return, so the caller
        /// gets a managed reference to the native mesh object.
        /// </summary>
        [DispId(3)]
        IRegionMesh RegionMesh { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Marshalled as a BSTR in both directions, so the runtime converts between the COM string
        /// and a managed string on every get and set.
        /// </summary>
        [DispId(4)]
        string RegionName { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// No PreserveSig is applied, so a failing HRESULT from the native call is raised as an
        /// exception rather than returned; this holds for every method in the interface.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteLogFile([In, MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);
        /// <summary>
        /// The managed return value stands for the native method's final out parameter, while the
        /// HRESULT stays hidden; the attribute is picked by the MeshAttributeIdEnum value.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        _MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        HydraMeshInfo FillHydraMeshInfo();
        /// <summary>
        /// Node members use DispIds 20 to 29. Counts are ulong, and the ByType variant narrows the
        /// count to one NodeTypeEnum value.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        NodeMeshInfo FillNodeMeshInfo();
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumNodesByType([In] NodeTypeEnum elemType);
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumNodes();
        /// <summary>
        /// The id list is handed back only through the out parameter as an IAnsMINTColl interface
        /// pointer, so the caller's variable needs no prior value.
        /// </summary>
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        /// <summary>
        /// Takes a uint reference id before the node type, while node ids in this interface are
        /// ulong.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        /// <summary>
        /// Returns information for a single node; infoType picks which data is filled for the node
        /// given by its ulong id.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        /// <summary>
        /// The input is a collection of uint reference ids from the AnsCoreObjects namespace, so
        /// several references are resolved in one cross-boundary call rather than one call per id.
        /// </summary>
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNodeInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        /// <summary>
        /// Both bounds come back through out parameters in a single call.
        /// </summary>
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);
        /// <summary>
        /// Volume members use DispIds 40 to 48 and follow the node group's layout, with
        /// VolElemTypeEnum for element types and ElementInfoEnum for the info selector.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        VolumeMeshInfo FillVolMeshInfo();
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumVolElemByType([In] VolElemTypeEnum elemType);
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumVolElem();
        [DispId(43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetVolElemIdList([In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        /// <summary>
        /// Takes infoType before the element id, the same argument order as GetNodeInfo.
        /// </summary>
        [DispId(44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        [DispId(45), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetVolElemInfoColl([In] VolElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetVolElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        [DispId(47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetVolElemInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        [DispId(48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);
        /// <summary>
        /// Face members use DispIds 60 to 68 with the same layout as the volume group; only the
        /// type enum and the result types differ.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        FaceMeshInfo FillFaceMeshInfo();
        [DispId(61), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);
        [DispId(62), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumFaceElem();
        [DispId(63), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFaceElemIdList([In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        [DispId(64), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        [DispId(65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        [DispId(66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFaceElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        [DispId(67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFaceElemInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        [DispId(68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);
        /// <summary>
        /// Edge members use DispIds 80 to 88, again with the volume group's layout and
        /// ElementInfoEnum as the selector.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EdgeMeshInfo FillEdgeMeshInfo();
        [DispId(81), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);
        [DispId(82), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumEdgeElem();
        [DispId(83), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        [DispId(84), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        [DispId(85), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [DispId(86), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [DispId(87), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEdgeElemInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [DispId(88), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// For COM interfaces the runtime marshals bool as a VARIANT_BOOL by default, because no
        /// MarshalAs is given.
        /// </summary>
        [DispId(100)]
        bool Suppressed { [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Receives a uint id, the same type as the Id property, plus an IRegionMesh passed as an
        /// interface pointer into the native object.
        /// </summary>
        [DispId(101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize([In] uint id, [In, MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);
        /// <summary>
        /// Face region members use DispIds 110 to 115; this one returns a collection interface
        /// rather than a single mesh.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMeshColl InitializeFaceRegionMesh();
        /// <summary>
        /// The ref parameter is marshalled in both directions, so C# requires an assigned variable
        /// before the call, and the native side may hand back a different pointer.
        /// </summary>
        [DispId(111), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitializeFaceRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IFaceRegionMesh ppRegionMesh);
        [DispId(112), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMeshColl GetFaceRegionMeshColl();
        /// <summary>
        /// Returns a uint count, unlike the ulong counts of nodes and elements.
        /// </summary>
        [DispId(113), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint NumFaceRegionMesh();
        [DispId(114), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMesh GetFaceRegionMesh([In] uint id);
        /// <summary>
        /// The ids come back as an IAnsUINTColl of uint values, the same type that
        /// GetFaceRegionMesh takes as its id.
        /// </summary>
        [DispId(115), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetFaceRegionMeshIdList();
        /// <summary>
        /// Edge region members use DispIds 120 to 125 and mirror the face region group's six
        /// members.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeRegionMeshColl InitializeEdgeRegionMesh();
        [DispId(121), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitializeEdgeRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IEdgeRegionMesh ppRegionMesh);
        [DispId(122), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeRegionMeshColl GetEdgeRegionMeshColl();
        [DispId(123), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint NumEdgeRegionMesh();
        [DispId(124), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeRegionMesh GetEdgeRegionMesh([In] uint id);
        [DispId(125), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();
        /// <summary>
        /// Auxiliary members use DispIds 130 to 136. Unlike the other element groups they have no
        /// info collections, and GetAuxElemInfo takes no info selector.
        /// </summary>
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumAuxElemByType([In] AuxElemTypeEnum elemType);
        [DispId(131), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ulong NumAuxElem();
        [DispId(132), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetAuxElemIdList([In] AuxElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        [DispId(133), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        AuxiliaryElementInfo GetAuxElemInfo([In] ulong iElemId);
        /// <summary>
        /// Returns two values through out parameters, a ulong node id and a DSRefData from the
        /// idlDSLibrary namespace.
        /// </summary>
        [DispId(134), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPointElemInfo([In] ulong iElemId, out ulong pNodeId, out Melmedex.Common.Interop.idlDSLibrary.DSRefData pTopologyId);
        [DispId(135), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MinMaxAuxElemId(out ulong iMinId, out ulong iMaxId);
        [DispId(136), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        AuxMeshInfo FillAuxMeshInfo();
        /// <summary>
        /// Takes a NodeTypeEnum, so the returned PointData is computed over the nodes of the chosen
        /// type.
        /// </summary>
        [DispId(150), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PointData GetCentroid([In] NodeTypeEnum nodeType);
    }
}
