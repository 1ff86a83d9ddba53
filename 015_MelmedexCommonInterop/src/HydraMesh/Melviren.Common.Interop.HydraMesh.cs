/*
 * Declares managed runtime-callable wrappers for four COM classes: an edge-region mesh, a
 * collection of those meshes, an element and a collection of elements. Each class is marked
 * ComImport, so constructing one with new makes the runtime create the native COM object for the
 * class Guid. Every member is extern with MethodImplOptions.InternalCall and has no managed body;
 * the runtime forwards each call through the implemented interfaces to the native object. No
 * fields are declared, so counts, id lists, info records and collections all come from native
 * code, and interface-typed results arrive as further runtime-callable wrappers.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.VelmeLia;

    /// <summary>
    /// Guid is the CLSID the runtime uses for COM activation when this class is created with new.
    /// TypeLibType 0x2 is the FCanCreate flag. ClassInterface 0 is ClassInterfaceType.None, so no
    /// class interface is generated and callers reach these members through IEdgeRegionMesh and
    /// IEdgeRegionMeshEdit.
    /// </summary>
    [ComImport, Guid("b210e111-5150-47d6-aebc-b07911e3f371"), TypeLibType((short) 0x2), ClassInterface((short) 0)]
    public class _EdgeRegionMeshClass : IEdgeRegionMesh, IEdgeRegionMeshEdit
    {
        /// <summary>
        /// Each member only declares a signature and the native object does the work. None is
        /// marked PreserveSig, so a failing HRESULT from native code is raised as an exception in
        /// managed code instead of being returned.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In] uint id, [In, MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);
        [DispId(3)]
        public virtual extern uint Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        [DispId(4)]
        public virtual extern RegionTypeEnum RegionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5)]
        public virtual extern IRegionMesh RegionMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        public virtual extern string RegionName { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern HydraMeshInfo FillHydraMeshInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern NodeMeshInfo FillNodeMeshInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern ulong NumNodesByType([In] NodeTypeEnum elemType);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong NumNodes();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox, [In] bool incNodesOnTheBox);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EdgeMeshInfo FillEdgeMeshInfo();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern ulong NumEdgeElem();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoCollByRefColl([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] Melmedex.Common.Interop.HydraMesh.RelationalOprEnum oprId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeElemIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isByCentroid, [In] bool incNodesOnTheBox);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern void GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern double GetEdgeLength();
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern AxisAlignedBoxData GetAxisAlignedBox();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern OBBoxData GetOrientedBoundingBox();
        /// <summary>
        /// The edit members from here on have no DispId attribute. Managed callers reach them
        /// through the vtable of the interface they implement.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkEdgeElem([In] ulong iElemId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkEdgeElemByColl([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElem([In] ulong iElemId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElemByColl([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElemByType([In] EdgeElemTypeEnum elemType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FinalizeMeshData([In] bool isForceNodeUpdate, [In] bool isForceElemUpdate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearMesh([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddAttribute([In] ref MeshAttributeInfo piAttributeInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAttribute([In] MeshAttributeIdEnum attrId);
    }

    /// <summary>
    /// Uses the same activation setup as the mesh class with its own CLSID. A single wrapper
    /// implements both IEdgeRegionMeshColl and IBaseMeshColl, so it can be cast to either
    /// interface.
    /// </summary>
    [ComImport, Guid("294bab45-79d8-4b2e-811a-0b8f3a0ff162"), TypeLibType((short) 0x2), ClassInterface((short) 0)]
    public class _EdgeRegionMeshCollClass : IEdgeRegionMeshColl, IBaseMeshColl
    {
        /// <summary>
        /// The count comes back through an out uint rather than a return value, like IsIterValid,
        /// IdList and DoesIdExist in this class.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Count(out uint iNumItems);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Remove([In] uint id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Clear();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IterReset();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IterNext();
        /// <summary>
        /// isValid is marshaled as a plain 32-bit int and not as bool, so callers compare it
        /// against zero themselves. DoesIdExist reports isExist the same way.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsIterValid(out int isValid);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl idList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void DoesIdExist([In] uint id, out int isExist);
        /// <summary>
        /// ItemById, CurrentItem and ItemAtIndex each return an IEdgeRegionMesh wrapper. Id lookup
        /// and index lookup are separate uint-keyed calls, and Insert takes the same interface
        /// type.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh ItemById([In] uint id);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh CurrentItem();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh ItemAtIndex([In] uint index);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([In, MarshalAs(UnmanagedType.Interface)] IEdgeRegionMesh ptrRegMesh);
    }

    /// <summary>
    /// ClassInterface is None here too, so members are reached through IElement. The fully
    /// qualified name resolves that interface in the VelmeLia namespace.
    /// </summary>
    [ComImport, Guid("2a703cc1-5610-4592-8ed3-92a63bce23f1"), TypeLibType((short) 0x2), ClassInterface((short) 0)]
    public class _ElementClass : Melmedex.Common.Interop.VelmeLia.IElement
    {
        [DispId(1)]
        public virtual extern int NumNodes { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        public virtual extern int TopologyType { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        public virtual extern int TopologyId { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Reports two ints through out parameters in a single native call. TopologyType and
        /// TopologyId are separate int properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void GetTopologyId(out int peType, out int piId);
        [DispId(5)]
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        /// <summary>
        /// Mesh is typed as object and marshaled as IDispatch, so callers receive a late-bound
        /// wrapper and must cast it to whatever interface they need. The setter passes an IDispatch
        /// pointer to native code.
        /// </summary>
        [DispId(6)]
        public virtual extern object Mesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// set_Attribute and get_Attribute share DispId 7 because they are the put and get halves
        /// of one COM property indexed by id. C# cannot declare such a non-default indexed
        /// property, so both halves appear as plain methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void set_Attribute([In] int id, [In, MarshalAs(UnmanagedType.Interface)] VelmeLia.IAttribute piAttribute);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VelmeLia.IAttribute get_Attribute([In] int id);
        /// <summary>
        /// The description string is passed as a BSTR and the marshaler frees it after the call.
        /// The returned attribute arrives as an interface wrapper, like get_Attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VelmeLia.IAttribute get_AttributeByDescription([In, MarshalAs(UnmanagedType.BStr)] string szDescription);
        [DispId(9)]
        public virtual extern VelmeLia.IAttributeCollection Attributes { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAttribute([In] int id);
        [DispId(11)]
        public virtual extern VelmeLia.INodeCollection Nodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(12)]
        public virtual extern int Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(13)]
        public virtual extern int AttachedVolElemId { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Attributes are listed in a different order, but the effect is the same as the other classes:
    /// a COM class with its own CLSID, creatable with new, exposing no class interface.
    /// </summary>
    [Guid("98bdd81b-6e9c-4e2a-b9f0-c00c3976a88f"), TypeLibType((short) 0x2), ComImport, ClassInterface((short) 0)]
    public class _ElementCollectionClass : Melmedex.Common.Interop.VelmeLia.IElementCollection
    {
        [DispId(1)]
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Item is the collection's indexed property, surfaced as a get_Item method under DispId 2
        /// and keyed by an int.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VelmeLia.IElement get_Item([In] int lNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] VelmeLia.IElement piElement);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// Returns an IElement wrapper created by the native collection. Add accepts the same
        /// interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VelmeLia.IElement New();
    }
}
