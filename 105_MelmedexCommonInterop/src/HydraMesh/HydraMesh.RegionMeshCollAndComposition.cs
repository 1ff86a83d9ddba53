/*
 * Declares two dual COM interfaces through which managed code drives a native mesh server:
 * IRegionMeshColl holds IRegionMesh objects reached by id, by index or by a cursor, and
 * IRegionMeshComposition reports the node, volume, face and edge data of one region. Each call is
 * forwarded to the COM object behind a runtime callable wrapper. Early-bound calls use vtable
 * slots in declaration order and late-bound calls use DispIds, so reordering members or
 * renumbering them breaks one of the two paths. Under COM interop, members inherited from
 * IBaseMeshColl take no slots in IRegionMeshColl's own vtable, so its layout comes only from what
 * it declares. IterReset, IterNext and IsIterValid take no cursor argument, so the position they
 * move lives in the native object and is shared by everyone holding that instance.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  #pragma warning disable CS1591
  
  /// <summary>
  /// Interface generated from interface Melmedex.Common.Interop.HydraMesh.IRegionMeshColl
  /// </summary>
  [GuidAttribute("72c92eb3-2651-4686-9313-8de620c0d2f3")]
  [ComImport()]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
  public interface IRegionMeshColl : IBaseMeshColl
  {
    /// <summary>
    /// DispId: 1
    /// </summary>
    [DispIdAttribute(1)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Count(
                [OutAttribute()] out uint iNumItems);
    
    /// <summary>
    /// DispId: 2
    /// </summary>
    [DispIdAttribute(2)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Remove(
                [InAttribute()] uint id);
    
    /// <summary>
    /// DispId: 3
    /// </summary>
    [DispIdAttribute(3)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Clear();
    
    /// <summary>
    /// DispId: 4
    /// </summary>
    [DispIdAttribute(4)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IterReset();
    
    /// <summary>
    /// DispId: 5
    /// </summary>
    [DispIdAttribute(5)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IterNext();
    
    /// <summary>
    /// DispId: 6
    /// </summary>
    [DispIdAttribute(6)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IsIterValid(
                    [OutAttribute()] out int isValid);
    
    /// <summary>
    /// DispId: 7
    /// </summary>
    [DispIdAttribute(7)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IdList(
                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);
    
    /// <summary>
    /// DispId: 8
    /// </summary>
    [DispIdAttribute(8)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void DoesIdExist(
                    [InAttribute()] uint id, 
                    [OutAttribute()] out int isExist);
    
    /// <summary>
    /// DispId: 10
    /// </summary>
    [DispIdAttribute(10)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IRegionMesh ItemById(
                        [InAttribute()] uint id);
    
    /// <summary>
    /// DispId: 11
    /// </summary>
    [DispIdAttribute(11)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IRegionMesh CurrentItem();
    
    /// <summary>
    /// DispId: 12
    /// </summary>
    [DispIdAttribute(12)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IRegionMesh ItemAtIndex(
                            [InAttribute()] uint index);
    
    /// <summary>
    /// DispId: 13
    /// </summary>
    [DispIdAttribute(13)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Insert(
                [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IRegionMesh ptrRegMesh);
  }
  
  /// <summary>
  /// Derives from no other declared interface, so its vtable slots follow IDispatch's directly, in
  /// written order. Node, volume, face and edge members sit in DispId bands 20–29, 40–48, 60–68 and
  /// 80–88. Each band has a Fill summary, a count per type and in total, an id list per type, info
  /// for one id, info collections by type, by one reference id or by a collection of them, and the
  /// min and max id. The node band alone also lists ids by reference id. Item ids are ulong;
  /// reference ids are uint. Without PreserveSig, a failing HRESULT throws COMException, and a
  /// non-void result is the retval parameter.
  /// </summary>
  [GuidAttribute("0f9b852a-c79d-4aa5-b5eb-58ffdf1b851f")]
  [ComImport()]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
  public interface IRegionMeshComposition
  {
    
    /// <summary>
    /// DispId: 1
    /// </summary>
    [DispIdAttribute(1)]
    uint Id
    {
        // The getter and setter share DispId 1, and late-bound callers tell them apart by invoke
        // kind, property get versus property put. In the vtable, the get slot comes before the put
        // slot because the accessors are written in that order, so swapping them here would send
        // early-bound reads to the setter.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        get;
        // The value only travels into the server. If the server reports a failing HRESULT for the
        // put, the wrapper raises a COMException on the assignment, and the caller should not
        // assume the new Id was taken.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        [param: InAttribute()]
        set;
    }
    
    /// <summary>
    /// DispId: 2
    /// </summary>
    [DispIdAttribute(2)]
    RegionTypeEnum RegionType
    {
        // There is only a getter, so this property has one vtable slot and no put entry. Nothing
        // in this interface can change the region type; the value is whatever the server reports.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        get;
    }
    
    /// <summary>
    /// DispId: 3
    /// </summary>
    [DispIdAttribute(3)]
    IRegionMesh RegionMesh
    {
        // The server returns an interface pointer that the marshaler wraps in a runtime callable
        // wrapper. A null pointer comes back as a null reference, so callers check for null before
        // using the mesh. If the same COM identity is returned again, the existing wrapper is
        // reused rather than a second one created.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// DispId: 4
    /// </summary>
    [DispIdAttribute(4)]
    string RegionName
    {
        // The BSTR returned by the server is copied into a managed string, and the marshaler then
        // frees it, so the caller owns no native memory after the call. A null BSTR arrives as a
        // null string, not an empty one, so both cases need handling.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        get;
        // For the length of the call, the marshaler builds a BSTR from the managed string and
        // frees it afterwards. Because the parameter is in-only, a server that keeps the name must
        // copy it. A null string is passed as a null BSTR, and what the server does with that is
        // up to the server.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [param: InAttribute()]
        [param: MarshalAsAttribute(UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// DispId: 5
    /// </summary>
    [DispIdAttribute(5)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void WriteLogFile(
                    [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string iFileName, 
                    [InAttribute()] LogFileTypeEnum eLogType);
    
    /// <summary>
    /// DispId: 6
    /// </summary>
    [DispIdAttribute(6)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    _MeshAttributeInfo GetAttribute(
                                    [InAttribute()] MeshAttributeIdEnum attrId);
    
    /// <summary>
    /// DispId: 7
    /// </summary>
    [DispIdAttribute(7)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    HydraMeshInfo FillHydraMeshInfo();
    
    /// <summary>
    /// DispId: 20
    /// </summary>
    [DispIdAttribute(20)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    NodeMeshInfo FillNodeMeshInfo();
    
    /// <summary>
    /// DispId: 21
    /// </summary>
    [DispIdAttribute(21)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumNodesByType(
                        [InAttribute()] NodeTypeEnum elemType);
    
    /// <summary>
    /// DispId: 22
    /// </summary>
    [DispIdAttribute(22)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumNodes();
    
    /// <summary>
    /// DispId: 23
    /// </summary>
    [DispIdAttribute(23)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetNodeIdList(
                        [InAttribute()] NodeTypeEnum nodeType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
    
    /// <summary>
    /// DispId: 24
    /// </summary>
    [DispIdAttribute(24)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetNodeIdListByRef(
                            [InAttribute()] uint iRefId, 
                            [InAttribute()] NodeTypeEnum nodeType, 
                            [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
    
    /// <summary>
    /// DispId: 25
    /// </summary>
    [DispIdAttribute(25)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    NodeInfo GetNodeInfo(
                        [InAttribute()] NodeInfoEnum infoType, 
                        [InAttribute()] ulong iNodeId);
    
    /// <summary>
    /// DispId: 26
    /// </summary>
    [DispIdAttribute(26)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetNodeInfoColl(
                        [InAttribute()] NodeTypeEnum nodeType, 
                        [InAttribute()] NodeInfoEnum infoType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
    
    /// <summary>
    /// DispId: 27
    /// </summary>
    [DispIdAttribute(27)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetNodeInfoCollByRef(
                                [InAttribute()] uint iRefId, 
                                [InAttribute()] NodeInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
    
    /// <summary>
    /// DispId: 28
    /// </summary>
    [DispIdAttribute(28)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetNodeInfoCollByRefColl(
                                [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, 
                                [InAttribute()] NodeInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
    
    /// <summary>
    /// DispId: 29
    /// </summary>
    [DispIdAttribute(29)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void MinMaxNodeId(
                    [OutAttribute()] out ulong iMinId, 
                    [OutAttribute()] out ulong iMaxId);
    
    /// <summary>
    /// DispId: 40
    /// </summary>
    [DispIdAttribute(40)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    VolumeMeshInfo FillVolMeshInfo();
    
    /// <summary>
    /// DispId: 41
    /// </summary>
    [DispIdAttribute(41)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumVolElemByType(
                            [InAttribute()] VolElemTypeEnum elemType);
    
    /// <summary>
    /// DispId: 42
    /// </summary>
    [DispIdAttribute(42)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumVolElem();
    
    /// <summary>
    /// DispId: 43
    /// </summary>
    [DispIdAttribute(43)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetVolElemIdList(
                        [InAttribute()] VolElemTypeEnum elemType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
    
    /// <summary>
    /// DispId: 44
    /// </summary>
    [DispIdAttribute(44)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    VolElementInfo GetVolElemInfo(
                                [InAttribute()] ElementInfoEnum infoType, 
                                [InAttribute()] ulong iElemId);
    
    /// <summary>
    /// DispId: 45
    /// </summary>
    [DispIdAttribute(45)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetVolElemInfoColl(
                        [InAttribute()] VolElemTypeEnum elemType, 
                        [InAttribute()] ElementInfoEnum infoType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 46
    /// </summary>
    [DispIdAttribute(46)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetVolElemInfoCollByRef(
                                [InAttribute()] uint iRefId, 
                                [InAttribute()] ElementInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 47
    /// </summary>
    [DispIdAttribute(47)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetVolElemInfoCollByRefColl(
                                [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, 
                                [InAttribute()] ElementInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 48
    /// </summary>
    [DispIdAttribute(48)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void MinMaxVolElemId(
                        [OutAttribute()] out ulong iMinId, 
                        [OutAttribute()] out ulong iMaxId);
    
    /// <summary>
    /// DispId: 60
    /// </summary>
    [DispIdAttribute(60)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    FaceMeshInfo FillFaceMeshInfo();
    
    /// <summary>
    /// DispId: 61
    /// </summary>
    [DispIdAttribute(61)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumFaceElemByType(
                            [InAttribute()] FaceElemTypeEnum elemType);
    
    /// <summary>
    /// DispId: 62
    /// </summary>
    [DispIdAttribute(62)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumFaceElem();
    
    /// <summary>
    /// DispId: 63
    /// </summary>
    [DispIdAttribute(63)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetFaceElemIdList(
                        [InAttribute()] FaceElemTypeEnum elemType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
    
    /// <summary>
    /// DispId: 64
    /// </summary>
    [DispIdAttribute(64)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    FaceElementInfo GetFaceElemInfo(
                                [InAttribute()] ElementInfoEnum infoType, 
                                [InAttribute()] ulong iElemId);
    
    /// <summary>
    /// DispId: 65
    /// </summary>
    [DispIdAttribute(65)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetFaceElemInfoColl(
                        [InAttribute()] FaceElemTypeEnum elemType, 
                        [InAttribute()] ElementInfoEnum infoType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 66
    /// </summary>
    [DispIdAttribute(66)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetFaceElemInfoCollByRef(
                                [InAttribute()] uint iRefId, 
                                [InAttribute()] ElementInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 67
    /// </summary>
    [DispIdAttribute(67)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetFaceElemInfoCollByRefColl(
                                [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, 
                                [InAttribute()] ElementInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 68
    /// </summary>
    [DispIdAttribute(68)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void MinMaxFaceElemId(
                        [OutAttribute()] out ulong iMinId, 
                        [OutAttribute()] out ulong iMaxId);
    
    /// <summary>
    /// DispId: 80
    /// </summary>
    [DispIdAttribute(80)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    EdgeMeshInfo FillEdgeMeshInfo();
    
    /// <summary>
    /// DispId: 81
    /// </summary>
    [DispIdAttribute(81)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumEdgeElemByType(
                            [InAttribute()] EdgeElemTypeEnum elemType);
    
    /// <summary>
    /// DispId: 82
    /// </summary>
    [DispIdAttribute(82)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong NumEdgeElem();
    
    /// <summary>
    /// DispId: 83
    /// </summary>
    [DispIdAttribute(83)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetEdgeElemIdList(
                        [InAttribute()] EdgeElemTypeEnum elemType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
    
    /// <summary>
    /// DispId: 84
    /// </summary>
    [DispIdAttribute(84)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    EdgeElementInfo GetEdgeElemInfo(
                                [InAttribute()] ElementInfoEnum infoType, 
                                [InAttribute()] ulong iElemId);
    
    /// <summary>
    /// DispId: 85
    /// </summary>
    [DispIdAttribute(85)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetEdgeElemInfoColl(
                        [InAttribute()] EdgeElemTypeEnum elemType, 
                        [InAttribute()] ElementInfoEnum infoType, 
                        [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 86
    /// </summary>
    [DispIdAttribute(86)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetEdgeElemInfoCollByRef(
                                [InAttribute()] uint iRefId, 
                                [InAttribute()] ElementInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 87
    /// </summary>
    [DispIdAttribute(87)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetEdgeElemInfoCollByRefColl(
                                [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, 
                                [InAttribute()] ElementInfoEnum infoType, 
                                [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
    
    /// <summary>
    /// DispId: 88
    /// </summary>
    [DispIdAttribute(88)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void MinMaxEdgeElemId(
                        [OutAttribute()] out ulong iMinId, 
                        [OutAttribute()] out ulong iMaxId);
  }
}
#pragma warning restore CS1591
