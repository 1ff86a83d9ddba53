/*
 * Wraps a creatable COM coclass so managed code can use a region mesh object directly: `new
 * _RegionMeshClass()` makes the runtime create the COM object registered under the GUID below, and
 * every member is an extern InternalCall stub that the runtime forwards to that object's
 * IRegionMesh implementation. The members fall into numbered dispatch ranges for nodes, volume,
 * face, edge, point and auxiliary elements, sub-region collections, persistence and diagnostics.
 * Each element group repeats one pattern: presence checks, counts, id lists, info records,
 * attribute lookups, box filters and nearest searches. Data crosses the boundary only as the
 * marshaling attributes allow: strings as BSTR, interfaces as COM pointers, enums and structs by
 * value unless marked ref or out. Because no member uses PreserveSig, a failing HRESULT from the
 * server reaches the caller as an exception rather than as a return code.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.HydraMesh
{
    
    
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees
    /// this type only through IRegionMesh. ComImport with the Guid makes the Guid the CLSID used
    /// when the object is constructed. FCanCreate marks the coclass as creatable, which is what
    /// allows `new` on it.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e9ce827f-c021-4e3e-ba3f-d15adf9c5ac2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _RegionMeshClass : IRegionMesh
    {
        
        /// <summary>
        /// Read/write uint property, forwarded to the COM object. The property and both of its
        /// accessors carry the same DispId, so late-bound callers that use dispatch id 1 reach this
        /// member. Changing the number on one accessor alone would split the get and set paths.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Id {
            // InternalCall with extern means the body lives in the runtime's COM dispatch, not in
            // managed code. The getter returns the uint the server reports.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is marked In, so the marshaler copies it only toward the server. Any
            // change the server makes to its copy is not reflected back.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// String property marshaled as BSTR in both directions. On get, the marshaler turns the
        /// returned BSTR into a managed string and frees the native buffer. On set, it allocates a
        /// temporary BSTR for the call, and a null string is passed as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string RegionName {
            // The return MarshalAs BStr controls how the native string becomes a managed string.
            // It must stay consistent with the setter's parameter attribute, or reads and writes
            // would use different string layouts.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's value is marshaled In as BSTR. The managed string is copied into a
            // fresh BSTR for this call only, so the caller keeps ownership of its string.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Enum-typed property. It marshals as the enum's underlying integer, so the server sees
        /// the raw numeric value even when that value matches no named member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern RegionTypeEnum RegionType {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Property typed from the idldsgelib interop namespace with no MarshalAs, so that type's
        /// own default interop marshaling applies in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d Transform {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Untyped property marshaled as IUnknown. Reads return whatever COM object the server
        /// holds, wrapped as a plain object that callers must cast to a known interface. Writes
        /// pass the IUnknown of the assigned object, and a managed object goes through its
        /// COM-callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object PartManager {
            // Return marshaling as IUnknown means the getter result is the bare COM identity, not
            // a typed interface. A cast is needed before any members can be used.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In and IUnknown attributes on the setter parameter mirror the getter, so a value
            // read here can be written back unchanged.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Boolean property with no MarshalAs. In COM interop, bool defaults to VARIANT_BOOL, so
        /// the server sees its true/false encoding rather than a 4-byte integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Enum-typed read/write property with the same accessor pattern as RegionType: DispId on
        /// the property and both accessors, and value marshaled In on set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern MeshSourceTypeEnum MeshSource {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Sends another IRegionMesh to the server as an In interface pointer, with nothing
        /// returned. Any IRegionMesh instance can be passed, including another _RegionMeshClass,
        /// since this class implements that interface. A null argument goes across as a null
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyMesh([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IRegionMesh pRegionMesh);
        
        /// <summary>
        /// Read-only property with no setter. It returns a sub-interface from the server as a COM
        /// interface pointer, which the runtime wraps for the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern IRegionMeshDisplay RegionMeshDisplay {
            // Here MarshalAs comes before DispId on the getter, unlike the other accessors.
            // Attribute order has no effect, so the behavior matches the other properties.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only property returning IRegionMeshProperty through the same interface marshaling
        /// as RegionMeshDisplay. The wrapper the caller receives refers to the server's object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern IRegionMeshProperty RegionMeshProperty {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only property returning IRegionMeshEdit as a marshaled interface pointer. There is
        /// no setter, so the server alone decides which object is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern IRegionMeshEdit RegionMeshEdit {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only property returning IMeshNamedSelectionColl as a marshaled interface pointer.
        /// Its DispId is 13, and the next member jumps to 15; the number sequence follows the
        /// server's dispatch ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern IMeshNamedSelectionColl MeshNamedSelectionColl {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Looks up a MeshAttributeInfo by MeshAttributeIdEnum for the region as a whole. The
        /// per-node, per-element, point and auxiliary variants further down add a 64-bit id as
        /// well.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MeshAttributeInfo GetAttribute([System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Takes a uint reference id and returns a bool from the server. The uint here is the same
        /// kind of reference id that the ByRef variants of the fill and list methods accept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DoesReferenceHaveMesh([System.Runtime.InteropServices.InAttribute()] uint iRefId);
        
        /// <summary>
        /// Unlike most reference-based members, which take a plain uint, this one takes a DSRefData
        /// value from the idlDSLibrary namespace. A uint id cannot be passed directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsTopologyDefeatured([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData refId);
        
        /// <summary>
        /// Returns two 64-bit node ids through out parameters and has no return value. Both outs
        /// are definitely assigned when the call returns normally. On a failing HRESULT an
        /// exception is thrown and the caller's variables are left unset.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Same two-out ulong shape as MinMaxNodeId, without a group prefix. The volume, face, edge
        /// and auxiliary groups have their own MinMax variants below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Parameterless bool query answered by the server. It needs no prior setup call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsEmptyMesh();
        
        /// <summary>
        /// Returns a HydraMeshInfo by value. The caller gets its own copy of the struct and can
        /// change it without affecting the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern HydraMeshInfo FillHydraMeshInfo();
        
        /// <summary>
        /// Returns an ElementOrderEnum, marshaled as its underlying integer. This is a method call
        /// (DispId 22), not a property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ElementOrderEnum MeshElementOrder();
        
        /// <summary>
        /// First of a three-way pattern repeated for node, volume, face and edge data. The plain
        /// form takes no scope, ByRef takes one uint reference id, and ByRefColl takes an
        /// IAnsUINTColl of them. All three return the same info struct type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern NodeMeshInfo FillNodeMeshInfo();
        
        /// <summary>
        /// Single-reference form of FillNodeMeshInfo. The uint id is passed by value and marked In.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern NodeMeshInfo FillNodeMeshInfoByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId);
        
        /// <summary>
        /// Collection form of FillNodeMeshInfo. The IAnsUINTColl is passed In as an interface
        /// pointer, so the server reads the caller's collection through COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern NodeMeshInfo FillNodeMeshInfoByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl);
        
        /// <summary>
        /// Takes a NodeTypeEnum, named elemType here, and returns a ulong. Because the result is
        /// 64-bit, callers storing it in an int or uint need an explicit narrowing conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumNodesByType([System.Runtime.InteropServices.InAttribute()] NodeTypeEnum elemType);
        
        /// <summary>
        /// Parameterless ulong query. It is the node counterpart of NumVolElem, NumFaceElem and
        /// NumEdgeElem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumNodes();
        
        /// <summary>
        /// Unlike NumNodes and NumNodesByType, this returns its ulong through an out parameter, not
        /// the return value. Callers must supply a variable, which is assigned only when the call
        /// succeeds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NumNodesByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] NodeTypeEnum elemType, out ulong pNumNodes);
        
        /// <summary>
        /// Returns the id list through an out IAnsMINTColl marshaled as an interface. The caller
        /// receives a runtime wrapper around the server's collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIdList([System.Runtime.InteropServices.InAttribute()] NodeTypeEnum nodeType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        
        /// <summary>
        /// Reference-scoped form of GetNodeIdList. The uint reference id comes first and the
        /// NodeTypeEnum second, the same order as NumNodesByRef.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIdListByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] NodeTypeEnum nodeType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        
        /// <summary>
        /// Collection-scoped form of GetNodeIdList. The IAnsUINTColl comes first, then the node
        /// type, then the out list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIdListByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] NodeTypeEnum nodeType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        
        /// <summary>
        /// Argument order is info kind first, node id second. Swapping them does not compile, since
        /// a ulong does not convert to NodeInfoEnum implicitly. The result is a NodeInfo struct
        /// returned by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern NodeInfo GetNodeInfo([System.Runtime.InteropServices.InAttribute()] NodeInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] ulong iNodeId);
        
        /// <summary>
        /// Returns an INodeInfoColl through an out parameter, filtered by node type and shaped by
        /// the info kind. The ByRef and ByRefColl forms below drop the node type and take a
        /// reference scope instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoColl([System.Runtime.InteropServices.InAttribute()] NodeTypeEnum nodeType, [System.Runtime.InteropServices.InAttribute()] NodeInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        
        /// <summary>
        /// Reference-scoped form of GetNodeInfoColl. It takes a uint reference id and an info kind,
        /// but no NodeTypeEnum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoCollByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] NodeInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        
        /// <summary>
        /// Collection-scoped form of GetNodeInfoColl, taking an IAnsUINTColl of reference ids plus
        /// the info kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoCollByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] NodeInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        
        /// <summary>
        /// Per-node attribute lookup. The node id comes first and the attribute id second, which is
        /// the reverse of GetNodeInfo's order of kind then id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MeshAttributeInfo GetNodeAttribute([System.Runtime.InteropServices.InAttribute()] ulong iNodeId, [System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Unlike GetNodeIdList, the result comes back as the return value. The return MarshalAs
        /// Interface wraps the server's collection pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByAttr([System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// The box struct is passed by reference but marked In, so the marshaler treats it as input
        /// only. Callers should not expect changes to come back through pBoxData. The two bools
        /// choose the inside/outside side and whether on-box nodes count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByOBBox([System.Runtime.InteropServices.InAttribute()] ref OBBoxData pBoxData, [System.Runtime.InteropServices.InAttribute()] bool isNodesInsideBox, [System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Takes an existing IAnsMINTColl, such as one from GetNodeIdList, and a box with the same
        /// two flags as GetNodeIdListByOBBox. It returns a collection reference from the server,
        /// and the input list is marshaled In.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FilterNodeIdListByOBBox([System.Runtime.InteropServices.InAttribute()] ref OBBoxData pBoxData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [System.Runtime.InteropServices.InAttribute()] bool isNodesInsideBox, [System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Turns an id list into an INodeInfoColl of the chosen info kind. Any IAnsMINTColl from
        /// the id-list or box methods above fits its first parameter, so lookups can be chained.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern INodeInfoColl FillNodeInfoColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [System.Runtime.InteropServices.InAttribute()] NodeInfoEnum infoType);
        
        /// <summary>
        /// Axis box given as two PointData values passed by value. There is a single bool, with no
        /// on-the-box flag like the oriented-box variants.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByAxisBox([System.Runtime.InteropServices.InAttribute()] PointData minCoord, [System.Runtime.InteropServices.InAttribute()] PointData maxCoord, [System.Runtime.InteropServices.InAttribute()] bool isNodesInsideBox);
        
        /// <summary>
        /// Takes a node type and an id list and returns nothing. Any effect of this call therefore
        /// stays inside the COM object. The FindNearest and FindNodesInsideBox calls that follow
        /// are the other node searches in this dispatch range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitializeNodeMeshQuery([System.Runtime.InteropServices.InAttribute()] NodeTypeEnum eNodeType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl pNodeIdList);
        
        /// <summary>
        /// Parameterless, void call paired by name with InitializeNodeMeshQuery. Whatever it resets
        /// lives on the server side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearNodeMeshQuery();
        
        /// <summary>
        /// Takes a point by value and an info kind, and returns one NodeInfo by value rather than a
        /// collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern NodeInfo FindNearestNode([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] NodeInfoEnum infoType);
        
        /// <summary>
        /// The uint argument sets how many nodes are requested, and the result is an IAnsMINTColl
        /// of ids. Passing zero goes straight to the server, which decides what comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindNearestNodeList([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] uint iNumNodes);
        
        /// <summary>
        /// Radius-based search that takes a double and returns an id collection. The radius is
        /// passed unchanged, with no managed-side checks for negative or NaN values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindNearestNodeByTol([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] double searchRadius);
        
        /// <summary>
        /// The box flag here is an int, not a bool as in the other box methods. It is passed as a
        /// plain 4-byte integer, and the server interprets its value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindNodesInsideBox([System.Runtime.InteropServices.InAttribute()] PointData minCoord, [System.Runtime.InteropServices.InAttribute()] PointData maxCoord, [System.Runtime.InteropServices.InAttribute()] int isIntersect);
        
        /// <summary>
        /// Variant of FindNearestNode with an extra DSRefType argument from idlDSLibrary. It still
        /// returns a single NodeInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern NodeInfo FindNearestNodeByType([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] NodeInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefType refType);
        
        /// <summary>
        /// Start of the volume-element range, DispIds 60 to 78. It repeats the node pattern with
        /// VolElemTypeEnum, ElementInfoEnum and volume-specific result types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasVolumeElement();
        
        /// <summary>
        /// Takes a VolElemTypeEnum, which marshals as its integer value, and returns a bool from
        /// the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasVolElemType([System.Runtime.InteropServices.InAttribute()] VolElemTypeEnum iElemType);
        
        /// <summary>
        /// Unscoped member of the volume Fill triplet. It returns a VolumeMeshInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern VolumeMeshInfo FillVolMeshInfo();
        
        /// <summary>
        /// Single-reference form of the volume Fill triplet. Its parameter is named as a region
        /// reference id but is the same uint type as the other reference ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern VolumeMeshInfo FillVolMeshInfoByRef([System.Runtime.InteropServices.InAttribute()] uint iRegionRefId);
        
        /// <summary>
        /// Collection form of the volume Fill triplet, taking an IAnsUINTColl marshaled In as an
        /// interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern VolumeMeshInfo FillVolMeshInfoByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRegRefIdColl);
        
        /// <summary>
        /// Takes a VolElemTypeEnum and returns a ulong. This is the volume counterpart of
        /// NumNodesByType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumVolElemByType([System.Runtime.InteropServices.InAttribute()] VolElemTypeEnum elemType);
        
        /// <summary>
        /// Parameterless ulong query for the volume group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumVolElem();
        
        /// <summary>
        /// Returns a volume element id list through an out IAnsMINTColl, filtered by
        /// VolElemTypeEnum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemIdList([System.Runtime.InteropServices.InAttribute()] VolElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Reference-scoped form of GetVolElemIdList, taking a uint reference id first and then the
        /// element type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemIdListByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] VolElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Collection-scoped form of GetVolElemIdList, taking an IAnsUINTColl of reference ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemIdListByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] VolElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Info kind first and element id second, returning a VolElementInfo by value. It uses
        /// ElementInfoEnum, the same info kind used by the face and edge groups.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern VolElementInfo GetVolElemInfo([System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] ulong iElemId);
        
        /// <summary>
        /// Returns an IVolElemInfoColl through an out parameter, filtered by element type and
        /// shaped by the info kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemInfoColl([System.Runtime.InteropServices.InAttribute()] VolElemTypeEnum elemType, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Reference-scoped form of GetVolElemInfoColl. Like the node version, it drops the element
        /// type argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemInfoCollByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Collection-scoped form of GetVolElemInfoColl, taking an IAnsUINTColl of reference ids
        /// and an info kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemInfoCollByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Per-element attribute lookup for volume elements. The element id comes first, then the
        /// attribute id, as in GetNodeAttribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MeshAttributeInfo GetVolElemAttribute([System.Runtime.InteropServices.InAttribute()] ulong iElemId, [System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Returns the ids matching an attribute id as a collection in the return value, not
        /// through an out parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetVolIdListByAttr([System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Takes a full MeshAttributeInfo by value plus a RelationalOprEnum. The comparison itself
        /// runs on the server, and the matching ids come back as an IAnsMINTColl.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetVolElemIdListByAttrRelation([System.Runtime.InteropServices.InAttribute()] MeshAttributeInfo attrInfo, [System.Runtime.InteropServices.InAttribute()] RelationalOprEnum oprId);
        
        /// <summary>
        /// Volume counterpart of MinMaxNodeId. Two out ulongs are assigned only on a successful
        /// return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Oriented-box selection for volume elements. The box is passed ref but marked In. The
        /// first bool here is named isByCentroid, unlike the node version's isNodesInsideBox.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetVolElemIdListByOBBox([System.Runtime.InteropServices.InAttribute()] ref OBBoxData pBoxData, [System.Runtime.InteropServices.InAttribute()] bool isByCentroid, [System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Start of the face-element range, DispIds 80 to 106. It has the same layout as the volume
        /// group, plus the face-to-volume lookup and extra nearest-search forms.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasSheetElement();
        
        /// <summary>
        /// Takes a FaceElemTypeEnum, passed as its integer value, and returns a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasFaceElemType([System.Runtime.InteropServices.InAttribute()] FaceElemTypeEnum iElemType);
        
        /// <summary>
        /// Unscoped member of the face Fill triplet, returning a FaceMeshInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern FaceMeshInfo FillFaceMeshInfo();
        
        /// <summary>
        /// Single-reference form of the face Fill triplet, taking a uint reference id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern FaceMeshInfo FillFaceMeshInfoByRef([System.Runtime.InteropServices.InAttribute()] uint iFaceRefId);
        
        /// <summary>
        /// Collection form of the face Fill triplet, taking an IAnsUINTColl of reference ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern FaceMeshInfo FillFaceMeshInfoByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iFaceRefIdColl);
        
        /// <summary>
        /// Takes a FaceElemTypeEnum and returns a 64-bit ulong.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumFaceElemByType([System.Runtime.InteropServices.InAttribute()] FaceElemTypeEnum elemType);
        
        /// <summary>
        /// Parameterless ulong query for the face group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumFaceElem();
        
        /// <summary>
        /// Returns a face element id list through an out IAnsMINTColl, filtered by
        /// FaceElemTypeEnum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceElemIdList([System.Runtime.InteropServices.InAttribute()] FaceElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Reference-scoped form of GetFaceElemIdList, taking the reference id and then the element
        /// type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceElemIdListByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] FaceElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Collection-scoped form of GetFaceElemIdList, taking an IAnsUINTColl first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceElemIdListByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] FaceElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Info kind first and element id second, returning a FaceElementInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern FaceElementInfo GetFaceElemInfo([System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] ulong iElemId);
        
        /// <summary>
        /// Unlike the node, volume and edge versions, which use an out parameter, the face info
        /// collection comes back as the return value. Callers must use assignment, not an out
        /// argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFaceElemInfoColl GetFaceElemInfoColl([System.Runtime.InteropServices.InAttribute()] FaceElemTypeEnum elemType, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType);
        
        /// <summary>
        /// Reference-scoped face info collection, also returned as the return value rather than
        /// through out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFaceElemInfoColl GetFaceElemInfoCollByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType);
        
        /// <summary>
        /// Collection-scoped face info collection, returned as the return value. It takes an
        /// IAnsUINTColl and an info kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFaceElemInfoColl GetFaceElemInfoCollByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType);
        
        /// <summary>
        /// Per-element attribute lookup for faces, with the element id first and the attribute id
        /// second.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MeshAttributeInfo GetFaceElemAttribute([System.Runtime.InteropServices.InAttribute()] ulong iElemId, [System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Returns the face ids matching an attribute id as an IAnsMINTColl in the return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetFaceIdListByAttr([System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Relational attribute filter for faces. The MeshAttributeInfo and operator go to the
        /// server by value, and a collection of ids comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetFaceElemIdListByAttrRelation([System.Runtime.InteropServices.InAttribute()] MeshAttributeInfo attrInfo, [System.Runtime.InteropServices.InAttribute()] RelationalOprEnum oprId);
        
        /// <summary>
        /// Face counterpart of MinMaxNodeId, with two out ulongs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Takes one 64-bit face element id and returns two values through out: a 64-bit volume
        /// element id and a 32-bit index. The index is uint, so it cannot share a variable with the
        /// ulong id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExtFaceElemToAttVolElemInfo([System.Runtime.InteropServices.InAttribute()] ulong iFaceElemId, out ulong pVolElemId, out uint pVolFaceIndex);
        
        /// <summary>
        /// Oriented-box selection for face elements, with the same parameter shape as the volume
        /// version.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetFaceElemIdListByOBBox([System.Runtime.InteropServices.InAttribute()] ref OBBoxData pBoxData, [System.Runtime.InteropServices.InAttribute()] bool isByCentroid, [System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Void face counterpart of InitializeNodeMeshQuery, taking a face type and an id list. It
        /// returns nothing, so any setup stays on the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitializeFaceMeshQuery([System.Runtime.InteropServices.InAttribute()] FaceElemTypeEnum eFaceType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);
        
        /// <summary>
        /// Parameterless, void face counterpart of ClearNodeMeshQuery.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearFaceMeshQuery();
        
        /// <summary>
        /// Takes a point and an info kind, and returns one FaceElementInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern FaceElementInfo FindNearestFaceElem([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType);
        
        /// <summary>
        /// Requests a number of face elements given by the uint argument and returns their ids as a
        /// collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindNearestFaceElemList([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] uint iNumFaces);
        
        /// <summary>
        /// Radius search for faces, returning an IAnsMINTColl. The double radius is passed
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindNearestFaceElemByTol([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] double searchRadius);
        
        /// <summary>
        /// Takes a point, an info kind, a double tolerance and a uint count, and returns a single
        /// FaceElementInfo. Both numeric limits go to the server without managed-side checks.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern FaceElementInfo FindNearestFaceElemStrict([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] double tolerance, [System.Runtime.InteropServices.InAttribute()] uint iNumEntry);
        
        /// <summary>
        /// Despite sharing the ByTol pattern with FindNearestFaceElemByTol, this returns one
        /// FaceElementInfo struct instead of an id collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern FaceElementInfo FindNearestFaceElemByTolSorted([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] double searchRadius);
        
        /// <summary>
        /// Start of the edge-element range, DispIds 110 to 135, mirroring the face group with
        /// EdgeElemTypeEnum and edge result types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasBeamElement();
        
        /// <summary>
        /// Takes an EdgeElemTypeEnum, passed as its integer value, and returns a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasEdgeElemType([System.Runtime.InteropServices.InAttribute()] EdgeElemTypeEnum iElemType);
        
        /// <summary>
        /// Unscoped member of the edge Fill triplet, returning an EdgeMeshInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern EdgeMeshInfo FillEdgeMeshInfo();
        
        /// <summary>
        /// Single-reference form of the edge Fill triplet, taking a uint reference id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern EdgeMeshInfo FillEdgeMeshInfoByRef([System.Runtime.InteropServices.InAttribute()] uint iEdgeRefId);
        
        /// <summary>
        /// Collection form of the edge Fill triplet, taking an IAnsUINTColl of reference ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern EdgeMeshInfo FillEdgeMeshInfoByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iEdgeRefIdColl);
        
        /// <summary>
        /// Takes an EdgeElemTypeEnum and returns a ulong.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumEdgeElemByType([System.Runtime.InteropServices.InAttribute()] EdgeElemTypeEnum elemType);
        
        /// <summary>
        /// Parameterless ulong query for the edge group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumEdgeElem();
        
        /// <summary>
        /// Returns an edge id list through an out IAnsMINTColl, filtered by EdgeElemTypeEnum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemIdList([System.Runtime.InteropServices.InAttribute()] EdgeElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Reference-scoped form of GetEdgeElemIdList, taking the reference id first and then the
        /// element type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemIdListByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] EdgeElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Collection-scoped form of GetEdgeElemIdList, taking an IAnsUINTColl first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemIdListByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] EdgeElemTypeEnum elemType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        /// <summary>
        /// Info kind first and element id second, returning an EdgeElementInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern EdgeElementInfo GetEdgeElemInfo([System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] ulong iElemId);
        
        /// <summary>
        /// Unlike the face group, the edge info collection comes back through an out
        /// IEdgeElemInfoColl parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoColl([System.Runtime.InteropServices.InAttribute()] EdgeElemTypeEnum elemType, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Reference-scoped edge info collection, returned through out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoCollByRef([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Collection-scoped edge info collection, returned through out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoCollByRefColl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Per-element attribute lookup for edges, with the id first and the attribute id second.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MeshAttributeInfo GetEdgeElemAttribute([System.Runtime.InteropServices.InAttribute()] ulong iElemId, [System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Returns the edge ids matching an attribute id as a collection in the return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeIdListByAttr([System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Relational attribute filter for edges. The comparison runs on the server and ids come
        /// back as an IAnsMINTColl.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeElemIdListByAttrRelation([System.Runtime.InteropServices.InAttribute()] MeshAttributeInfo attrInfo, [System.Runtime.InteropServices.InAttribute()] RelationalOprEnum oprId);
        
        /// <summary>
        /// Edge counterpart of MinMaxNodeId, with two out ulongs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Oriented-box selection for edge elements, with the box passed ref and marked In, plus
        /// two bools.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeElemIdListByOBBox([System.Runtime.InteropServices.InAttribute()] ref OBBoxData pBoxData, [System.Runtime.InteropServices.InAttribute()] bool isByCentroid, [System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Void edge counterpart of the node and face query initializers, taking an edge type and
        /// an id list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEdgeMeshQuery([System.Runtime.InteropServices.InAttribute()] EdgeElemTypeEnum eEdgeType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);
        
        /// <summary>
        /// Parameterless, void edge counterpart of ClearFaceMeshQuery.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearEdgeMeshQuery();
        
        /// <summary>
        /// Takes a point and an info kind, and returns one EdgeElementInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern EdgeElementInfo FindNearestEdgeElem([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType);
        
        /// <summary>
        /// Requests a number of edge elements given by the uint argument and returns their ids as
        /// an IAnsMINTColl.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindNearestEdgeElemList([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] uint iNumEdges);
        
        /// <summary>
        /// Radius search for edges, returning an id collection. The double radius is passed as
        /// given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindNearestEdgeElemByTol([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] double searchRadius);
        
        /// <summary>
        /// Returns a single EdgeElementInfo struct, not a collection, even though it also takes a
        /// uint count like FindNearestEdgeElemList.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern EdgeElementInfo FindNearestEdgeElemListSorted([System.Runtime.InteropServices.InAttribute()] PointData pt, [System.Runtime.InteropServices.InAttribute()] ElementInfoEnum infoType, [System.Runtime.InteropServices.InAttribute()] uint iNumEdges);
        
        /// <summary>
        /// Start of the point-element range, DispIds 140 to 145. This group is smaller, with no
        /// type filter, no Fill triplet and no nearest searches.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasPointElement();
        
        /// <summary>
        /// Parameterless ulong query for point elements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumPointElem();
        
        /// <summary>
        /// Returns the point element ids as a collection in the return value, with no type filter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetPointElemIdList();
        
        /// <summary>
        /// Takes one 64-bit element id and returns two values through out parameters: a ulong and a
        /// DSRefData. Both are assigned only when the call succeeds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetPointElemInfo([System.Runtime.InteropServices.InAttribute()] ulong iElemId, out ulong pNodeId, out Melmedex.Common.Interop.idlDSLibrary.DSRefData pTopologyId);
        
        /// <summary>
        /// Per-element attribute lookup for point elements, with the id first and the attribute id
        /// second.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MeshAttributeInfo GetPointElemAttribute([System.Runtime.InteropServices.InAttribute()] ulong iElemId, [System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Oriented-box selection for point elements with a single bool, the on-the-box flag. There
        /// is no inside or centroid flag as in the other box methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetPointElemIdListByOBBox([System.Runtime.InteropServices.InAttribute()] ref OBBoxData pBoxData, [System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Start of the auxiliary-element range, DispIds 150 to 158.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasAuxiliaryElement();
        
        /// <summary>
        /// Parameterless ulong query for auxiliary elements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(151)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumAuxiliaryElem();
        
        /// <summary>
        /// Returns an AuxMeshInfo by value. Unlike the volume, face and edge groups, it has no
        /// ByRef or ByRefColl variants.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern AuxMeshInfo FillAuxMeshInfo();
        
        /// <summary>
        /// Returns the auxiliary element ids as a collection in the return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetAuxiliaryElemIdList();
        
        /// <summary>
        /// Takes only an element id, with no info-kind selector as in the other groups, and returns
        /// an AuxiliaryElementInfo by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(154)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern AuxiliaryElementInfo GetAuxiliaryElemInfo([System.Runtime.InteropServices.InAttribute()] ulong iElemId);
        
        /// <summary>
        /// Per-element attribute lookup for auxiliary elements, with the id first and the attribute
        /// id second.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(155)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MeshAttributeInfo GetAuxiliaryElemAttribute([System.Runtime.InteropServices.InAttribute()] ulong iElemId, [System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Returns the auxiliary ids matching an attribute id as a collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetAuxiliaryIdListByAttr([System.Runtime.InteropServices.InAttribute()] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Relational attribute filter for auxiliary elements, with the same shape as the volume,
        /// face and edge versions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetAuxElemIdListByAttrRelation([System.Runtime.InteropServices.InAttribute()] MeshAttributeInfo attrInfo, [System.Runtime.InteropServices.InAttribute()] RelationalOprEnum oprId);
        
        /// <summary>
        /// Auxiliary counterpart of MinMaxNodeId, with two out ulongs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxAuxiliaryElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Start of the sub-region access range, DispIds 160 to 183. Each of the principal, face
        /// and edge kinds offers a collection getter, a uint count, a single lookup by uint id and
        /// a uint id list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IPrincipalRegionMeshColl GetPrincipalRegionMeshColl();
        
        /// <summary>
        /// Returns a uint, not a ulong as the element counts do.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint NumPrincipalRegionMesh();
        
        /// <summary>
        /// Single lookup by uint id, returning an IPrincipalRegionMesh interface pointer wrapped by
        /// the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(162)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IPrincipalRegionMesh GetPrincipalRegionMesh([System.Runtime.InteropServices.InAttribute()] uint id);
        
        /// <summary>
        /// Returns an IAnsUINTColl, the 32-bit id collection type, rather than the IAnsMINTColl
        /// used for element ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrincipalRegionMeshIdList();
        
        /// <summary>
        /// The collection parameter is ref, not out, so the caller must pass an assigned variable,
        /// even if it is null. The server may replace the reference the variable holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(164)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindPrincipalRegionMeshByNodeId([System.Runtime.InteropServices.InAttribute()] ulong iNodeId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref IPrincipalRegionMeshColl ppRegionMeshColl);
        
        /// <summary>
        /// Element-id counterpart of FindPrincipalRegionMeshByNodeId, with the same ref collection
        /// parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(165)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindPrincipalRegionMeshByElemId([System.Runtime.InteropServices.InAttribute()] ulong iElemId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref IPrincipalRegionMeshColl ppRegionMeshCollh);
        
        /// <summary>
        /// Face-region collection getter. It follows the principal-region layout without the
        /// Find-by-id methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFaceRegionMeshColl GetFaceRegionMeshColl();
        
        /// <summary>
        /// Returns the face-region count as a uint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(171)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint NumFaceRegionMesh();
        
        /// <summary>
        /// Single face-region lookup by uint id, returning an IFaceRegionMesh wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(172)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh GetFaceRegionMesh([System.Runtime.InteropServices.InAttribute()] uint id);
        
        /// <summary>
        /// Returns the face-region ids as an IAnsUINTColl.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(173)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetFaceRegionMeshIdList();
        
        /// <summary>
        /// Edge-region collection getter with the same layout as the face-region group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(180)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMeshColl GetEdgeRegionMeshColl();
        
        /// <summary>
        /// Returns the edge-region count as a uint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint NumEdgeRegionMesh();
        
        /// <summary>
        /// Single edge-region lookup by uint id, returning an IEdgeRegionMesh wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(182)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh GetEdgeRegionMesh([System.Runtime.InteropServices.InAttribute()] uint id);
        
        /// <summary>
        /// Returns the edge-region ids as an IAnsUINTColl.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(183)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();
        
        /// <summary>
        /// The file name travels as a BSTR. The path is resolved and opened by the server process,
        /// not by managed code, so relative paths depend on the server's working directory.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(190)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iFileName);
        
        /// <summary>
        /// Takes the file name as a BSTR plus a MeshFileTypeEnum, so the caller states the format
        /// instead of leaving it to be detected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(191)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iFileName, [System.Runtime.InteropServices.InAttribute()] MeshFileTypeEnum eFileType);
        
        /// <summary>
        /// Writes through an IAnsMultiplatformStream passed In as an interface pointer. The caller
        /// keeps ownership of the stream.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(192)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        /// <summary>
        /// iFileVersion is optional with a default of 0. C# compiles that default into each call
        /// site that omits it, so changing it here affects callers only after they are rebuilt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(193)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [System.Runtime.InteropServices.InAttribute()] uint iFileVersion = 0);
        
        /// <summary>
        /// Takes a BSTR file name and a LogFileTypeEnum, and returns nothing. Any failure arrives
        /// only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WriteLogFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iFileName, [System.Runtime.InteropServices.InAttribute()] LogFileTypeEnum eLogType);
        
        /// <summary>
        /// Parameterless call that returns a uint result code from the server. The meaning of that
        /// value is not defined anywhere in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint RunMeshDiagnostic();
    }
}
#pragma warning restore 1591
