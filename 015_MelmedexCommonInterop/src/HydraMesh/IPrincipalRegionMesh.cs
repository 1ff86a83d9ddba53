#pragma warning disable 1591

namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The IPrincipalRegionMesh interface exposes the following members:
    /// <para>Coclasses that implement this interface: </para>
    /// <para>- PrincipalRegionMesh</para>
    /// </summary>
    [ComImport()]
    [Guid("854A47E9-BD42-4304-A9FF-67FD57F8A3F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPrincipalRegionMesh
    {
        
        /// <summary>
        /// The Id property has the following attributes:
        /// <para>Read/write.</para>
        /// <para>Returns uint type value.</para>
        /// </summary>
        [DispId(1)]
        uint Id
        {
            // Because the interface is ComImport, the order in which members are declared fixes
            // their vtable slots for early-bound callers, so inserting, removing or reordering any
            // member misaligns every later call; the DispId values serve late-bound IDispatch
            // callers and must stay paired with the same members.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // The setter repeats DispId 1 so IDispatch callers reach the same property for both
            // get and put; the In attribute marks the value as passed to the object only.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The RegionType property has the following attributes:
        /// <para>Read/write.</para>
        /// <para>Returns RegionTypeEnum type value.</para>
        /// </summary>
        [DispId(2)]
        RegionTypeEnum RegionType
        {
            // RegionTypeEnum crosses the boundary as its underlying integer value, so its members
            // must keep the same numbers as the COM definition.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // The write side shares DispId 2 with the getter; nothing on the managed side checks
            // the value, so a number outside the enum's named members is passed through unchanged.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The RegionMesh property has the following attributes:
        /// <para>Read only.</para>
        /// <para>Returns IRegionMesh type value.</para>
        /// </summary>
        [DispId(3)]
        IRegionMesh RegionMesh
        {
            // This interface offers no setter for the mesh, and Initialize is the only member here
            // that accepts an IRegionMesh; the result is marshaled as a COM interface pointer and
            // reaches managed code as a runtime callable wrapper.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The RegionName property has the following attributes:
        /// <para>Read/write.</para>
        /// <para>Returns string type value.</para>
        /// </summary>
        [DispId(4)]
        string RegionName
        {
            // The name comes back as a BSTR, which the marshaler converts to a managed string and
            // then frees.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is copied into a BSTR for the duration of the call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The Suppressed property has the following attributes:
        /// <para>Read/write.</para>
        /// <para>Returns bool type value.</para>
        /// </summary>
        [DispId(5)]
        bool Suppressed
        {
            // In a COM interop signature, bool defaults to VARIANT_BOOL, where true is -1 and
            // false is 0, so the native side sees that form rather than a one-byte value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            // The setter for Suppressed also sends its value as a VARIANT_BOOL under DispId 5.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes a uint id and an IRegionMesh, the same types as the Id property and the RegionMesh
        /// getter; the mesh is passed as a COM interface pointer, and a null reference is sent as a
        /// null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Initialize([In()] uint id, [In()] [MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);
        
        /// <summary>
        /// The file name is sent as a BSTR, and LogFileTypeEnum is passed as its integer value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        void WriteLogFile(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string iFileName, 
                    [In()] LogFileTypeEnum eLogType);
        
        /// <summary>
        /// Returns a MeshAttributeInfo for the given attribute id; the AttrRelation queries on
        /// volume, face, edge and auxiliary elements take the same type as their filter input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        MeshAttributeInfo GetAttribute([In()] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Gives the summary for the whole region; the per-kind Fill methods below give the node,
        /// volume, face, edge and auxiliary summaries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        HydraMeshInfo FillHydraMeshInfo();

        /// <summary>
        /// Takes no arguments and returns an AxisAlignedBoxData; no query in this interface takes
        /// that type as input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        AxisAlignedBoxData GetAxisAlignedBox();

        /// <summary>
        /// The OBBoxData result has the type that every ByOBBox query below takes by reference, so
        /// it can be passed straight into those filters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(11)]
        OBBoxData GetOrientedBoundingBox();
        
        /// <summary>
        /// Node ============
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(20)]
        NodeMeshInfo FillNodeMeshInfo();
        
        /// <summary>
        /// Counts the nodes of one NodeTypeEnum and returns a 64-bit unsigned value; NumNodes gives
        /// the count without a type filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(21)]
        ulong NumNodesByType([In()] NodeTypeEnum elemType);
        
        /// <summary>
        /// Gives the node count with no type filter; the ulong matches the ulong node ids used by
        /// GetNodeInfo and MinMaxNodeId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(22)]
        ulong NumNodes();

        /// <summary>
        /// The list comes back through an out interface pointer rather than as the return value,
        /// unlike the ByOBBox and AttrRelation queries; without PreserveSig, a failing HRESULT from
        /// any member here is thrown as an exception, so the caller gets no list in that case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(23)]
        void GetNodeIdList([In()] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

        /// <summary>
        /// Works like GetNodeIdList but is narrowed by a uint reference id passed first; reference
        /// ids are uint, while node ids are ulong.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(24)]
        void GetNodeIdListByRef([In()] uint iRefId, [In()] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

        /// <summary>
        /// Looks up one node by its ulong id, with NodeInfoEnum choosing which information is
        /// requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(25)]
        NodeInfo GetNodeInfo([In()] NodeInfoEnum infoType, [In()] ulong iNodeId);

        /// <summary>
        /// Is the collection form of GetNodeInfo for all nodes of one type, returned through an out
        /// INodeInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(26)]
        void GetNodeInfoColl([In()] NodeTypeEnum nodeType, [In()] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// Selects by a single reference id instead of a node type, so unlike GetNodeIdListByRef it
        /// takes no NodeTypeEnum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(27)]
        void GetNodeInfoCollByRef([In()] uint iRefId, [In()] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// Takes several reference ids at once as an IAnsUINTColl from the AnsCoreObjects
        /// namespace, fully qualified here, and fills one INodeInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(28)]
        void GetNodeInfoCollByRefColl([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// Returns both bounds through out parameters in one call rather than through two separate
        /// getters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(29)]
        void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// The box is passed by reference and marked In, the two flags are sent as VARIANT_BOOL,
        /// and the id list is the return value here rather than an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetNodeIdListByOBBox([In()] ref OBBoxData pBoxData,[In()] bool isNodesInsideBox,[In()] bool incNodesOnTheBox);

        /// <summary>
        /// Volume=======
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(40)]
        VolumeMeshInfo FillVolMeshInfo();

        /// <summary>
        /// Is the volume counterpart of NumNodesByType, filtered by VolElemTypeEnum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(41)]
        ulong NumVolElemByType([In()] VolElemTypeEnum elemType);

        /// <summary>
        /// Gives the count of volume elements with no type filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(42)]
        ulong NumVolElem();

        /// <summary>
        /// Returns the volume element ids of one type through an out IAnsMINTColl, the same
        /// collection type used for node ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(43)]
        void GetVolElemIdList([In()] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Adds a uint reference id before the element type, mirroring GetNodeIdListByRef.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(44)]
        void GetVolElemIdListByRef([In()] uint iRefId, [In()] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Element lookups use ElementInfoEnum, which the volume, face and edge groups share, while
        /// nodes use NodeInfoEnum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(45)]
        VolElementInfo GetVolElemInfo([In()] ElementInfoEnum infoType, [In()] ulong iElemId);

        /// <summary>
        /// Is the collection form of GetVolElemInfo for one element type, returned through an out
        /// IVolElemInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(46)]
        void GetVolElemInfoColl([In()] VolElemTypeEnum elemType, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Filters by one reference id only, with no element type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(47)]
        void GetVolElemInfoCollByRef([In()] uint iRefId, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Takes reference ids in an IAnsUINTColl; the result shares the IVolElemInfoColl type with
        /// the other volume collection queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(48)]
        void GetVolElemInfoCollByRefColl([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl,[In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Filters volume elements by comparing them against a MeshAttributeInfo, such as one from
        /// GetAttribute, using the operator chosen by RelationalOprEnum; the id list is the return
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetVolElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo,[In()] RelationalOprEnum oprId);

        /// <summary>
        /// Returns the lowest and highest volume element ids through two out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(50)]
        void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// Unlike the node box query, the first flag is named isByCentroid; both flags go across as
        /// VARIANT_BOOL, and the box is passed by reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetVolElemIdListByOBBox([In()] ref OBBoxData pBoxData,[In()] bool isByCentroid,[In()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Face ============
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(60)]
        FaceMeshInfo FillFaceMeshInfo();

        /// <summary>
        /// Is the face counterpart of the typed counts, filtered by FaceElemTypeEnum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(61)]
        ulong NumFaceElemByType([In()] FaceElemTypeEnum elemType);

        /// <summary>
        /// Gives the face element count with no type filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(62)]
        ulong NumFaceElem();

        /// <summary>
        /// Returns the face element ids of one type through an out IAnsMINTColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(63)]
        void GetFaceElemIdList([In()] FaceElemTypeEnum elemType,[MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// The reference id comes before the face element type, as in the node and volume ByRef
        /// forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(64)]
        void GetFaceElemIdListByRef([In()] uint iRefId,[In()] FaceElemTypeEnum elemType,[MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Looks up one face element by its ulong id, with ElementInfoEnum choosing the kind of
        /// information.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(65)]
        FaceElementInfo GetFaceElemInfo([In()]ElementInfoEnum infoType,[In()] ulong iElemId);

        /// <summary>
        /// Collects all face elements of one type into an out IFaceElemInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(66)]
        void GetFaceElemInfoColl([In()] FaceElemTypeEnum elemType,[In()] ElementInfoEnum infoType,[MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Filters by one reference id and no element type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(67)]
        void GetFaceElemInfoCollByRef([In()] uint iRefId,[In()] ElementInfoEnum infoType,[MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Takes several reference ids in one IAnsUINTColl and fills one IFaceElemInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(68)]
        void GetFaceElemInfoCollByRefColl([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl,[In()] ElementInfoEnum infoType,[MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Applies the attribute comparison filter to face elements, with the same argument pair as
        /// the volume and edge forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(69)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetFaceElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo, [In()] RelationalOprEnum oprId);

        /// <summary>
        /// Returns the face id bounds through two out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(70)]
        void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId); 

        /// <summary>
        /// Uses the same parameter order and flag types as the volume and edge box queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(71)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetFaceElemIdListByOBBox([In()] ref OBBoxData pBoxData,[In()] bool isByCentroid,[In()] bool incNodesOnTheBox);
        
        /// <summary>
        /// Eedge ============
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(80)]
        EdgeMeshInfo FillEdgeMeshInfo();

        /// <summary>
        /// Counts edge elements of one EdgeElemTypeEnum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(81)]
        ulong NumEdgeElemByType([In()] EdgeElemTypeEnum elemType);

        /// <summary>
        /// Gives the edge element count with no type filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(82)]
        ulong NumEdgeElem();

        /// <summary>
        /// Returns the edge element ids of one type through an out IAnsMINTColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(83)]
        void GetEdgeElemIdList([In()] EdgeElemTypeEnum elemType,[MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Filters edges by a uint reference id, which comes before the element type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(84)]
        void GetEdgeElemIdListByRef([In()] uint iRefId,[In()] EdgeElemTypeEnum elemType,[MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Looks up one edge element by its ulong id, with ElementInfoEnum choosing the
        /// information.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(85)]
        EdgeElementInfo GetEdgeElemInfo([In()]ElementInfoEnum infoType,[In()] ulong iElemId);

        /// <summary>
        /// Collects all edge elements of one type into an out IEdgeElemInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(86)]
        void GetEdgeElemInfoColl([In()] EdgeElemTypeEnum elemType,[In()] ElementInfoEnum infoType,[MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Filters by one reference id and no element type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(87)]
        void GetEdgeElemInfoCollByRef([In()] uint iRefId,[In()] ElementInfoEnum infoType,[MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Takes several reference ids in one IAnsUINTColl and fills one IEdgeElemInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(88)]
        void GetEdgeElemInfoCollByRefColl([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl,[In()] ElementInfoEnum infoType,[MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// Applies the attribute comparison filter to edge elements and returns the id list
        /// directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(89)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetEdgeElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo, [In()] RelationalOprEnum oprId);

        /// <summary>
        /// Returns the edge id bounds through two out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(90)]
        void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// Takes the box by reference plus two VARIANT_BOOL flags, matching the face and volume
        /// forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(91)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetEdgeElemIdListByOBBox([In()] ref OBBoxData pBoxData,[In()] bool isByCentroid,[In()] bool incNodesOnTheBox); 
        
        /// <summary>
        /// Aux ============
        /// </summary>
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(130)]
        ulong NumAuxElemByType([In()] AuxElemTypeEnum elemType);
        
        /// <summary>
        /// Gives the auxiliary element count with no type filter; unlike the other element groups,
        /// the auxiliary group has no ByRef or info collection queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(131)]
        ulong NumAuxElem();

        /// <summary>
        /// Returns the auxiliary ids of one AuxElemTypeEnum through an out IAnsMINTColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(132)]
        void GetAuxElemIdList(
                    [In()] AuxElemTypeEnum elemType,
                    [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Takes only the element id, with no ElementInfoEnum selector like the volume, face and
        /// edge lookups have.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(133)]
        AuxiliaryElementInfo GetAuxElemInfo([In()] ulong iElemId);

        /// <summary>
        /// For one element id, returns a ulong node id and a DSRefData from the idlDSLibrary
        /// namespace through out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(134)]
        void GetPointElemInfo([In()] ulong iElemId, out ulong pNodeId, out Melmedex.Common.Interop.idlDSLibrary.DSRefData pTopologyId);

        /// <summary>
        /// Returns the auxiliary id bounds through two out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(135)]
        void MinMaxAuxElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// DispId 136 places the auxiliary summary after the other auxiliary members, and its
        /// position in the declaration also fixes its vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(136)]
        AuxMeshInfo FillAuxMeshInfo();

        /// <summary>
        /// The point box query takes only one flag, unlike the two-flag box queries for nodes and
        /// other elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(137)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetPointElemIdListByOBBox([In()] ref OBBoxData pBoxData,[In()] bool incNodesOnTheBox);

        /// <summary>
        /// Applies the attribute comparison filter to auxiliary elements, taking the same
        /// MeshAttributeInfo and RelationalOprEnum pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(138)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetAuxElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo,[In()] RelationalOprEnum oprId);

        /// <summary>
        /// Takes a NodeTypeEnum and returns a PointData; it is declared after the auxiliary group
        /// under DispId 150.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(150)]
        PointData GetCentroid([In()] NodeTypeEnum nodeType);

        /// <summary>
        /// Takes no arguments and returns the volume as a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(151)]
        double GetVolume();
        
        /// <summary>
        /// Returns the face region mesh collection as a COM interface pointer wrapped for managed
        /// use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(160)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMeshColl GetFaceRegionMeshColl();

        /// <summary>
        /// Follows the same pattern for edge regions; no member here uses DispIds 161 to 163.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(164)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeRegionMeshColl GetEdgeRegionMeshColl();
    }
}
