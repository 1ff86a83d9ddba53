/*
 * Gives managed code a typed handle on a native COM object for one face region of a mesh. The
 * class holds no fields, and every member is an extern InternalCall stub, so the runtime forwards
 * each call to the COM object and all mesh state stays on the native side. Members fall into
 * blocks by DISPID: region identity and attributes (1–7), nodes (20–29), volume elements (40–48),
 * face elements (60–68) and edge elements (80–88). Next come initialization and access to the
 * principal mesh (100–101) and child edge-region meshes (110–115). Last come link, unlink, clear
 * and attribute-edit calls, which carry no DISPID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// Because of ComImport and the Guid, `new _FaceRegionMeshClass()` asks COM to create the
    /// object with that CLSID. ClassInterfaceType.None means no class interface is generated, so
    /// callers reach the members only through the three listed interfaces.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("41f18052-0c23-40b8-80fb-b8a4c4ecb054")]
    public class _FaceRegionMeshClass : IFaceRegionMesh, IRegionMeshComposition, IFaceRegionMeshEdit
    {
        /// <summary>
        /// The getter and setter share DISPID 1, as COM property get and put do, and a late-bound
        /// caller tells them apart by the invoke kind, not by the number.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so assigning RegionType through this class does not compile.
        /// </summary>
        [DispId(2)]
        public virtual extern RegionTypeEnum RegionType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)] get;
        }

        /// <summary>
        /// The native interface pointer is wrapped in a runtime callable wrapper of type
        /// IRegionMesh, and callers use it through that interface.
        /// </summary>
        [DispId(3)]
        public virtual extern IRegionMesh RegionMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The marshaler converts between managed string and BSTR in both directions, so the setter
        /// passes a new BSTR and the getter hands back a managed copy.
        /// </summary>
        [DispId(4)]
        public virtual extern String RegionName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void WriteLogFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);

        /// <summary>
        /// The attribute comes back as a _MeshAttributeInfo value picked by attrId. The same enum
        /// type is what RemoveAttribute takes below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern _MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern HydraMeshInfo FillHydraMeshInfo();

        /// <summary>
        /// The node block starts here at DISPID 20, after a gap from 7. The volume, face and edge
        /// blocks repeat its layout at 40, 60 and 80, with the summary fill first and the min/max
        /// query last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern NodeMeshInfo FillNodeMeshInfo();

        /// <summary>
        /// Counts and node ids are ulong, while region ids elsewhere in this class are uint.
        /// Widening a region id is fine, but narrowing a node count to uint can drop high bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern ulong NumNodesByType([In] NodeTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern ulong NumNodes();

        /// <summary>
        /// The id list arrives through an out interface pointer instead of a return value, so the
        /// caller declares an IAnsMINTColl variable and passes it with `out`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

        /// <summary>
        /// Only the node block has a by-reference id-list call. It is why the node block runs to
        /// DISPID 29 while the volume, face and edge blocks stop at their eighth slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// IAnsUINTColl lives in the AnsCoreObjects namespace, which is not imported, hence the
        /// full name. It holds several reference ids of uint width, so one call covers what
        /// GetNodeInfoCollByRef does for a single iRefId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void GetNodeInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// Both bounds come back from one call through two out parameters, so the caller needs two
        /// ulong locals. For example, `MinMaxNodeId(out var lo, out var hi)`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// The volume block mirrors the node block member for member, except that it has no
        /// by-reference id-list call. So DISPIDs 40–48 line up with 20–23 and 25–29.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern VolumeMeshInfo FillVolMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern ulong NumVolElemByType([In] VolElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern ulong NumVolElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void GetVolElemIdList([In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void GetVolElemInfoColl([In] VolElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void GetVolElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void GetVolElemInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// The face block repeats the volume layout at DISPIDs 60–68, with FaceElemTypeEnum in
        /// place of VolElemTypeEnum and IFaceElemInfoColl as the collection type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern FaceMeshInfo FillFaceMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern ulong NumFaceElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void GetFaceElemIdList([In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern void GetFaceElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern void GetFaceElemInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// The edge block repeats the same layout at DISPIDs 80–88, using EdgeElemTypeEnum and
        /// IEdgeElemInfoColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern EdgeMeshInfo FillEdgeMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern ulong NumEdgeElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        public virtual extern EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        public virtual extern void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        public virtual extern void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern void GetEdgeElemInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// Takes a uint id of the same width as the Id property, plus an IPrincipalRegionMesh
        /// passed in as an interface pointer. The PrincipalRegionMesh property below is declared
        /// with that same interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void Initialize([In] uint id, [In][MarshalAs(UnmanagedType.Interface)] IPrincipalRegionMesh pRegionMesh);

        /// <summary>
        /// Read-only here: only a getter with DISPID 101 is declared, and it returns the pointer
        /// wrapped as IPrincipalRegionMesh.
        /// </summary>
        [DispId(101)]
        public virtual extern IPrincipalRegionMesh PrincipalRegionMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns an IEdgeRegionMeshColl directly, unlike the node and element queries, which hand
        /// back collections through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMeshColl InitializeEdgeRegionMesh();

        /// <summary>
        /// The parameter is `ref`, not `out`, so the caller must pass an assigned variable, even if
        /// it is null. Whatever interface pointer the native side writes back replaces the caller's
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern void InitializeEdgeRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IEdgeRegionMesh ppRegionMesh);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMeshColl GetEdgeRegionMeshColl();

        /// <summary>
        /// The edge-region count is a uint, matching the uint width of region ids used by
        /// GetEdgeRegionMesh and GetEdgeRegionMeshIdList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern uint NumEdgeRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh GetEdgeRegionMesh([In] uint id);

        /// <summary>
        /// Region ids come back in an IAnsUINTColl, while node and element ids use IAnsMINTColl.
        /// The two collection types are not interchangeable when passed to other calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();

        /// <summary>
        /// This method and the edit methods after it carry no DispId attribute. They are reached
        /// through the vtable of the interface that declares them, not by a DISPID set here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkNode([In] ulong iNodeId);

        /// <summary>
        /// Takes the same IAnsMINTColl type that GetNodeIdList and the element id-list calls hand
        /// out, so a list read from one region can be passed straight to this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkNodeByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodalIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkNode([In] ulong iNodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkNodeByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList);

        /// <summary>
        /// Works on all nodes of one NodeTypeEnum in a single call, with no id list for the caller
        /// to build first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkNodeByType([In] NodeTypeEnum nodeType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkFaceElem([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkFaceElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkFaceElem([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkFaceElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

        /// <summary>
        /// The face-element unlink by type takes FaceElemTypeEnum, the same enum used by
        /// NumFaceElemByType and GetFaceElemIdList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkFaceElemByType([In] FaceElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkEdgeElem([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LinkEdgeElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElem([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

        /// <summary>
        /// The edge-element unlink by type takes EdgeElemTypeEnum, the same enum used by
        /// NumEdgeElemByType and GetEdgeElemIdList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElemByType([In] EdgeElemTypeEnum elemType);

        /// <summary>
        /// The default value is compiled into each calling site, so `ClearMesh()` sends
        /// ClearMeshEnum.CLEAR_ALL across the COM boundary. Changing the default here affects
        /// callers only once they are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearMesh([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);

        /// <summary>
        /// The struct is passed by reference, not copied by value as an argument. The caller needs
        /// an assignable _MeshAttributeInfo variable, and must write `ref` at the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddAttribute([In] ref _MeshAttributeInfo piAttributeInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAttribute([In] MeshAttributeIdEnum attrId);
    }
}
