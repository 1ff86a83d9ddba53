/*
 * Exposes a face region mesh: its id, type, name, parent mesh and attributes, then one query block
 * each for nodes, volume elements, face elements and edge elements. Each block reports summary
 * info, counts in total and by type, id lists, info for one id or as a collection selected by
 * type, reference id or reference id collection, and the min/max id range. The interface also
 * binds the region to an IPrincipalRegionMesh and creates, counts and fetches its edge region
 * meshes. DispIds are grouped in numbered blocks per kind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Melmedex.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// Being dual, slots follow IDispatch's methods in declaration order, and each property
    /// accessor takes its slot where declared, getter before setter, so moving a property shifts
    /// every later member.
    /// </summary>
    [ComImport]
    [Guid("de51f091-6d0e-45f6-96ff-6fd0b6d78880")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    
    public interface IFaceRegionMesh : Melmedex.Common.Interop.HydraMesh.IRegionMeshComposition
    {
        /// <summary>
        /// Id is read-write; its getter and setter share DispId 1 and take consecutive vtable
        /// slots.
        /// </summary>
        [DispId(1)] uint Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)] RegionTypeEnum RegionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)] Melmedex.Common.Interop.HydraMesh.IRegionMesh RegionMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// BSTR marshaling converts the string in each direction, and the marshaler frees the
        /// native BSTR the getter returns.
        /// </summary>
        [DispId(4)] string RegionName { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from any member is thrown as an exception, and a
        /// declared return value is taken from the native out, retval parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void WriteLogFile([In, MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        _MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        HydraMeshInfo FillHydraMeshInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        NodeMeshInfo FillNodeMeshInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        ulong NumNodesByType([In] NodeTypeEnum elemType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        ulong NumNodes();
        /// <summary>
        /// Id lists are handed out as IAnsMINTColl objects through out parameters; each is a
        /// runtime-callable wrapper whose native reference is released when the wrapper is
        /// collected or passed to Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);
        /// <summary>
        /// The three collection getters per kind differ only in how entities are selected: by type,
        /// by a single reference id, or by an IAnsUINTColl of reference ids; infoType is passed
        /// alongside in each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        void GetNodeInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        /// <summary>
        /// Both bounds come back through out parameters from a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);
        /// <summary>
        /// The volume (40s), face (60s) and edge (80s) blocks repeat the node block's pattern of
        /// summary, counts, id list, single info, three collection getters and id range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        VolumeMeshInfo FillVolMeshInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        ulong NumVolElemByType([In] VolElemTypeEnum elemType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        ulong NumVolElem();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        void GetVolElemIdList([In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        void GetVolElemInfoColl([In] VolElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        void GetVolElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        void GetVolElemInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
        void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        FaceMeshInfo FillFaceMeshInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
        ulong NumFaceElem();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        void GetFaceElemIdList([In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
        FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
        void GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
        void GetFaceElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        void GetFaceElemInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
        void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        EdgeMeshInfo FillEdgeMeshInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
        ulong NumEdgeElem();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
        void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
        EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
        void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
        void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
        void GetEdgeElemInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
        void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);
        /// <summary>
        /// Initialize takes the region's id together with a principal mesh; PrincipalRegionMesh
        /// below returns the same interface type through a get-only property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        void Initialize([In] uint id, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMesh pRegionMesh);
        [DispId(101)] Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMesh PrincipalRegionMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// InitializeEdgeRegionMesh returns an edge region collection as its result, whereas
        /// InitializeEdgeRegionMeshById works on one id through a ref parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.HydraMesh.IEdgeRegionMeshColl InitializeEdgeRegionMesh();
        /// <summary>
        /// Being ref, the caller's current interface reference is marshaled in, and whatever the
        /// native side leaves in the slot is marshaled back, replacing the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        void InitializeEdgeRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ppRegionMesh);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.HydraMesh.IEdgeRegionMeshColl GetEdgeRegionMeshColl();
        /// <summary>
        /// The count is a uint like the ids passed to GetEdgeRegionMesh, and
        /// GetEdgeRegionMeshIdList returns those ids as an IAnsUINTColl rather than the
        /// IAnsMINTColl used for node and element ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
        uint NumEdgeRegionMesh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh GetEdgeRegionMesh([In] uint id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();
    }
}
