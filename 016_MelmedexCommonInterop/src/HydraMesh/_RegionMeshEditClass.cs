/*
 * Wraps a COM coclass so managed code can drive it: constructing the class activates the native
 * object registered under the GUID, and each extern method forwards through the IRegionMeshEdit
 * interface under its dispatch ID. The class holds no managed fields, so all state lives in the
 * COM object and any required call order is set by the native side. Dispatch IDs come in blocks
 * with gaps between them. Whole-mesh calls start at 1 and node calls at 10. Volume, face, edge,
 * auxiliary and point element calls start at 30, 50, 70, 90 and 100. Sub-region and topology calls
 * start at 110, region mesh calls at 120, generation, split and flip calls at 130, beam end
 * release calls at 140, and import and transform calls at 150. Node and element ids are 64-bit
 * unsigned, and region and vertex references are 32-bit unsigned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idldsgelib;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.HydraMesh
{
  /// <summary>
  /// ComImport with a Guid makes new _RegionMeshEditClass() create the COM object registered under
  /// that CLSID rather than a managed instance. FCanCreate marks the coclass as creatable, and
  /// ClassInterfaceType.None means no class interface is generated, so members are reached through
  /// the implemented interface.
  /// </summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("124538bb-cccd-4bdd-b8aa-f4eb6e6e422d")]
  public class _RegionMeshEditClass : IRegionMeshEdit
  {
    /// <summary>
    /// Like every member here, the runtime supplies the body: the InternalCall extern routes the
    /// call to the COM object. No method uses PreserveSig, so a failing HRESULT surfaces as a
    /// managed exception. The optional argument is compiled into each caller, so omitting it sends
    /// CLEAR_ALL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void ClearMesh([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);

    /// <summary>
    /// The collection pointer has no direction attribute, and interface parameters marshal inward
    /// by default, so the callee receives the caller's object and the caller's reference is not
    /// replaced.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void ClearMeshByRef([MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl pRefIdList);

    /// <summary>
    /// The mesh is taken as a bare IUnknown, so any COM object, or a managed object exposed through
    /// a COM callable wrapper, can be passed here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void ImportACMOMesh([In, MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMeshUnk);

    /// <summary>
    /// On return the out argument holds a runtime callable wrapper for the exported IUnknown, which
    /// the caller owns and casts to the interface it needs. The bool parameter marshals as a COM
    /// VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public virtual extern void ExportACMOMesh([MarshalAs(UnmanagedType.IUnknown)] out object piAssemblyMeshUnk, [In] bool useNeutralFile);

    /// <summary>
    /// The attribute struct is passed by reference and marked In, so the marshaler treats it as
    /// input only. The node, volume, face, edge, auxiliary and point attribute methods repeat this
    /// pattern, with an id placed before the struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern void AddAttribute([In] ref MeshAttributeInfo piAttributeInfo);

    /// <summary>
    /// Removal takes only the enum id, not the struct given to AddAttribute, so a caller does not
    /// need to keep the original struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    public virtual extern void RemoveAttribute([In] MeshAttributeIdEnum attrId);

    /// <summary>
    /// The bool marshals as VARIANT_BOOL, as do the other bool parameters and returns in this
    /// class.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    public virtual extern void AssembleRegionMeshToConfig([In] bool isUseTightInterval);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    public virtual extern void DecoupleRegionMeshFromConfig();

    /// <summary>
    /// The result comes back through a ref parameter rather than a return value, so the caller's
    /// variable is what receives it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern void IsRegionMeshPersistent([In, Out] ref bool isMeshPersistent);

    /// <summary>
    /// Takes a count and a starting id, while InitNodesByRange takes the count with explicit
    /// minimum and maximum ids. Both use ulong, so an unchecked cast of a negative long such as -1
    /// arrives as 18446744073709551615 rather than being rejected.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    public virtual extern void InitNodes([In] ulong iNumNodes, [In] ulong iStartNodeId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    public virtual extern void InitNodesByRange([In] ulong iNumNodes, [In] ulong iMinNodeId, [In] ulong iMaxNodeId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    public virtual extern void AddNode([In] ref NodeInfo pNodalInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    public virtual extern void AddNodeColl([In, MarshalAs(UnmanagedType.Interface)] INodeInfoColl pNodalInfoList);

    /// <summary>
    /// The enum value is passed alongside the node struct, unlike UpdateVolElemInfo and its face
    /// and edge counterparts, which take only the struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    public virtual extern void UpdateNode([In] NodeInfoEnum infoType, [In] ref NodeInfo pNodalInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    public virtual extern void DeleteNode([In] ulong iNodeId);

    /// <summary>
    /// Ids are supplied as an IAnsMINTColl. The same collection type feeds the volume, face and
    /// edge list deletions and the generation, split and flip methods further down.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    public virtual extern void DeleteNodeList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    public virtual extern void DeleteNodeByType([In] NodeTypeEnum nodeType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    public virtual extern void AddNodeAttribute([In] ulong iNodeId, [In] ref MeshAttributeInfo piAttributeInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    public virtual extern void RemoveNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    public virtual extern void ReassociateNode([In] ulong iOldNodeId, [In] ulong iNewNodeId);

    /// <summary>
    /// The volume, face and edge groups each follow the same pattern. Each has an initializer by
    /// count and start id or by range, single and collection adds, an update, deletion by id, by
    /// list and by type, and per-element attribute add and remove.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    public virtual extern void InitVolElements([In] ulong iNumElems, [In] ulong iStartElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    public virtual extern void InitVolElementsByRange([In] ulong iNumVolElem, [In] ulong iMinVolId, [In] ulong iMaxVolId);

    /// <summary>
    /// When the argument is omitted, iPrincipalRegId is sent as 0. The face, edge, auxiliary and
    /// point add methods share this default.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    public virtual extern void AddVolElemInfo([In] ref VolElementInfo pElementInfo, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    public virtual extern void AddVolElemInfoColl([In, MarshalAs(UnmanagedType.Interface)] IVolElemInfoColl pElemInfoColl, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    public virtual extern void UpdateVolElemInfo([In] ref VolElementInfo pElemInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    public virtual extern void DeleteVolElem([In] ulong iElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(36)]
    public virtual extern void DeleteVolElemList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(37)]
    public virtual extern void DeleteVolElemByType([In] VolElemTypeEnum elemType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(38)]
    public virtual extern void AddVolElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(39)]
    public virtual extern void RemoveVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    public virtual extern void InitFaceElements([In] ulong iNumElems, [In] ulong iStartElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(51)]
    public virtual extern void InitFaceElementsByRange([In] ulong iNumFaceElem, [In] ulong iMinFaceId, [In] ulong iMaxFaceId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    public virtual extern void AddFaceElemInfo([In] ref FaceElementInfo pElementInfo, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    public virtual extern void AddFaceElemInfoColl([In, MarshalAs(UnmanagedType.Interface)] IFaceElemInfoColl pElemInfoColl, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(54)]
    public virtual extern void UpdateFaceElemInfo([In] ref FaceElementInfo pElemInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(55)]
    public virtual extern void DeleteFaceElem([In] ulong iElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(56)]
    public virtual extern void DeleteFaceElemList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(57)]
    public virtual extern void DeleteFaceElemByType([In] FaceElemTypeEnum elemType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(58)]
    public virtual extern void AddFaceElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(59)]
    public virtual extern void RemoveFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(70)]
    public virtual extern void InitEdgeElements([In] ulong iNumElems, [In] ulong iStartElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(71)]
    public virtual extern void InitEdgeElementsByRange([In] ulong iNumEdgeElem, [In] ulong iMinEdgeId, [In] ulong iMaxEdgeId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(72)]
    public virtual extern void AddEdgeElemInfo([In] ref EdgeElementInfo pElementInfo, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(73)]
    public virtual extern void AddEdgeElemInfoColl([In, MarshalAs(UnmanagedType.Interface)] IEdgeElemInfoColl pElemInfoColl, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(74)]
    public virtual extern void UpdateEdgeElemInfo([In] ref EdgeElementInfo pElemInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(75)]
    public virtual extern void DeleteEdgeElem([In] ulong iElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(76)]
    public virtual extern void DeleteEdgeElemList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(77)]
    public virtual extern void DeleteEdgeElemByType([In] EdgeElemTypeEnum elemType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(78)]
    public virtual extern void AddEdgeElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(79)]
    public virtual extern void RemoveEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

    /// <summary>
    /// The auxiliary group has no collection add, update, list deletion or by-type deletion. Its
    /// range initializer is named InitAuxElementsByRange, unlike InitAuxiliaryElements.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(90)]
    public virtual extern void InitAuxiliaryElements([In] ulong iNumElems, [In] ulong iStartElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(91)]
    public virtual extern void InitAuxElementsByRange([In] ulong iNumAuxElem, [In] ulong iMinAuxId, [In] ulong iMaxAuxId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(92)]
    public virtual extern void AddAuxiliaryElemInfo([In] ref AuxiliaryElementInfo pElemInfo, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(93)]
    public virtual extern void DeleteAuxiliaryElem([In] ulong iElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(94)]
    public virtual extern void AddAuxiliaryElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(95)]
    public virtual extern void RemoveAuxiliaryElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    public virtual extern void InitPointElements([In] ulong iNumElems, [In] ulong iStartElemId);

    /// <summary>
    /// Unlike the other element adds, a point element is given directly as an element id, a node id
    /// and a topology value, not as an info struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    public virtual extern void AddPointElemInfo([In] ulong iElemId, [In] ulong iNodeId, [In] Melmedex.Common.Interop.idlDSLibrary.DSRefData iTopologyId, [In] uint iPrincipalRegId = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(102)]
    public virtual extern void DeletePointElem([In] ulong iElemId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    public virtual extern void AddPointElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    public virtual extern void RemovePointElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

    /// <summary>
    /// Both arguments are IUnknown pointers marked In, even in the Get variants, so the caller's
    /// references are never replaced. Anything a Get call yields can reach the caller only through
    /// the objects it passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    public virtual extern void GetMeshSubRegionByBox([In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionBoxes, [In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    public virtual extern void SetMeshSubRegionByBox([In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionBoxes, [In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    public virtual extern void GetMeshSubRegionByRef([In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionInput, [In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    public virtual extern void SetMeshSubRegionByRef([In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionInput, [In, MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    public virtual extern void ConvertTopologyToReferences();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    public virtual extern void ConvertTopologyToTopoIds();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(117)]
    public virtual extern void UpdateTopologyData([In, MarshalAs(UnmanagedType.Interface)] ITopologyMapping pTopologyMap);

    /// <summary>
    /// The collection comes back as the COM retval, and the return MarshalAs treats it as an
    /// interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(120)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IPrincipalRegionMeshColl InitializePrincipalRegionMesh();

    /// <summary>
    /// The ref interface parameter marshals in both directions, so whatever the caller's variable
    /// holds is passed in, and the same variable receives the region mesh on return. The face and
    /// edge variants below work the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(121)]
    public virtual extern void InitializePrincipalRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IPrincipalRegionMesh ppRegionMesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(122)]
    public virtual extern void InitializeFaceRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IFaceRegionMesh ppRegionMesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(123)]
    public virtual extern void InitializeEdgeRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IEdgeRegionMesh ppRegionMesh);

    /// <summary>
    /// Region ids are given as an AnsCoreObjects IAnsUINTColl, which fits the uint ids of the
    /// Initialize...ById methods, rather than the IAnsMINTColl used for element lists.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(124)]
    public virtual extern void DeleteFaceRegionMesh([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pFaceRegIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(125)]
    public virtual extern void DeleteEdgeRegionMesh([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pEdgeRegIdList);

    /// <summary>
    /// The parameter defaults to null, so omitting the argument sends a null interface pointer.
    /// GenerateExtFaceElement has the same default.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(130)]
    public virtual extern void GenerateEdgeElement([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iFaceElemIdList = null);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(131)]
    public virtual extern void GenerateExtFaceElement([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iVolElemIdList = null);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(132)]
    public virtual extern void SplitEdgeMesh2D([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(133)]
    public virtual extern void SplitEdgeElem2D([In] ulong iEdgeId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(134)]
    public virtual extern void SplitFaceMesh2D([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(135)]
    public virtual extern void SplitFaceElemByPoint2D([In] ulong iFaceId, [In] ref PointData pLocation);

    /// <summary>
    /// The result is the COM retval converted from VARIANT_BOOL to bool. The collection-based flip
    /// methods below return nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(136)]
    public virtual extern bool FlipFaceElement2D([In] ulong iFaceId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(137)]
    public virtual extern bool FlipEdgeElement2D([In] ulong iEdgeId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(138)]
    public virtual extern void FlipFaceMesh2D([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(139)]
    public virtual extern void FlipEdgeMesh2D([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);

    /// <summary>
    /// Both the vertex reference and the edge reference list are 32-bit unsigned.
    /// DeleteBeamEndRelease takes only the vertex reference to identify what to remove.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(140)]
    public virtual extern void CreateBeamEndRelease([In] uint iVertexRef, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iEdgeRefList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(141)]
    public virtual extern void DeleteBeamEndRelease([In] uint iVertexRef);

    /// <summary>
    /// Takes a bare IUnknown like ImportACMOMesh, but no export counterpart is declared.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(150)]
    public virtual extern void ImportPartMgrMesh([In, MarshalAs(UnmanagedType.IUnknown)] object piPmPartUnk);

    /// <summary>
    /// The matrix is passed by value and marked In, and nothing is returned, so the effect can be
    /// observed only through later calls on this object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(151)]
    public virtual extern void TransformNodes([In] Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d sTransform);
  }
}
