/*
 * Declares IUnknown-based COM interfaces over a native post-processing mesh: a core hands out mesh
 * parts by proto ID, parts expose element groups, faces, attributes and node-to-element data,
 * element groups answer per-element queries, and element references chain into lists. Because
 * these are vtable interfaces, the member order in each declaration must match the native vtable
 * exactly; reordering or inserting a method shifts every later call. Each void method maps to a
 * native HRESULT that the runtime turns into an exception on failure. IntPtr parameters are passed
 * by value, so the native code can only write into buffers the caller has already allocated.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.NodalXYZ;

namespace Melmedex.Common.Interop.WBGfxPostCore;

/// <summary>
/// Proto IDs here are unsigned; get_maxProtoID gives the upper end of the range the other members
/// take.
/// </summary>
[ComImport]
[Guid("9c146fa8-b7dc-4d32-b7b4-935c116290df")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSPostMeshCore
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_maxProtoID(out uint maxProtoID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_numOfNodes([In] uint protoID, out int num);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_meshPart([In] uint protoID, [MarshalAs(UnmanagedType.Interface)] out IDSPostMeshPart ppMeshPart);

    /// <summary>
    /// Hidden from IntelliSense because it needs an unmanaged buffer; coordinates are written
    /// through xyzList and the node count comes back in numNodes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void get_nodalCoordinates([In] uint protoID, [Out] IntPtr xyzList,
        out int numNodes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void clearMeshPart([In] uint protoID);
}

/// <summary>
/// Element queries take an elemID, and several report a separate int status in iRet alongside the
/// HRESULT, which the caller has to read on its own.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5537077f-41b5-4619-b83d-5f62330ad376")]
public interface IDSPostMeshElements
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemType(out int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_numOfNodes(out int noNodes);

    /// <summary>
    /// pFaceIDs is one int passed by pointer, not an array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemFaceIDs([In] int elemID, [In] int faceID, out int pFaceIDs,
        out int iRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_numOfElements(out int numElems);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_numOfElemFaces(out int numFaces);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemFace([In] int elemID, [In] int faceID,
        [MarshalAs(UnmanagedType.IUnknown)] out object ppFace, out int iRet);

    /// <summary>
    /// A bare NodalXYZ would resolve to the sibling namespace of that name before the using
    /// directive is consulted, so the struct is named through Interop.NodalXYZ.NodalXYZ.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemNodeCoords([In] int elemID, out Interop.NodalXYZ.NodalXYZ pNodeList,
        out Interop.NodalXYZ.NodalXYZ pNodeCoords, out int iRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void get_elemIDs([In] int elemID, [Out] IntPtr pIDs,
        out int numNodes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_ParamNode([In] int elemID, [In] int iLoc,
        [In] int nodeNumMax,
        [MarshalAs(UnmanagedType.IUnknown)] out object pNode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemVolumes([In] int elemID, [In] ref int nvert
        , out int iTopology, out int iFaceNum, out int iRet);

    /// <summary>
    /// xyz is a single double passed by pointer; resBuff and str in the next method are passed the
    /// same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemVolumeXYZ([In] int elemID, out Interop.NodalXYZ.NodalXYZ pNodeList
        , out double xyz, out int iRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemVolumeScalar([In] int elemID, out double resBuff
        , out double str, out int iRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void areElemsInitialized(out int bInit);

    /// <summary>
    /// Takes the data store as a typed interface pointer rather than a bare IUnknown, unlike most
    /// other object parameters here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void initialize([In]
        [MarshalAs(UnmanagedType.Interface)]
        IPostDataStore pDataStore);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void initializeNodeXRef();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemTypeOrig([In] int elemID, out int dsTypeOrig, out int elemNumOrig);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_protoMesh([MarshalAs(UnmanagedType.Interface)] out IDSPostMeshPart pProtoMesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_numOfVolumes(out int pNumVolumes);
}

/// <summary>
/// Most outputs here are ref rather than out, so C# callers must assign each variable before the
/// call even when only the returned value is used.
/// </summary>
[ComImport]
[Guid("490559e7-6c43-4dab-af88-4221c37a7a65")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSPostMeshPart
{
    /// <summary>
    /// The array is passed as a pointer to its first element and is declared to hold six doubles;
    /// since double[] is blittable it is pinned, so values the native side writes appear in the
    /// caller's array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getBoundingBox([MarshalAs(UnmanagedType.LPArray, SizeConst = 6)]
        double[] minMaxBox);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void areElemsInitialized(ref int bRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void initializeElements();

    /// <summary>
    /// The group comes back as a bare IUnknown; casting it to an interface makes the runtime call
    /// QueryInterface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_elemGroup(int idx, [MarshalAs(UnmanagedType.IUnknown)] ref object pElems);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMeshAttributes([MarshalAs(UnmanagedType.IUnknown)] ref object pIPostMeshAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMeshIDs([MarshalAs(UnmanagedType.IUnknown)] ref object pIPostIDs);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_numOfNodes(ref int num);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getProtoAndBodyIds(ref int protoID, ref int bodyID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElementBodyIndexFromPartIndex(
        int elemIndex,
        int dsElemType,
        ref int bRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElementPartIndexFromBodyIndex(
        int elemIndex,
        int dsElemType,
        ref int bRet);

    /// <summary>
    /// Raw-buffer face queries: the caller allocates the face and data buffers, and the count
    /// travels by reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void get_quadFaces(IntPtr pQuadFaces, ref int numQuads,
        IntPtr pQuadFaceData);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void get_triFaces(IntPtr pTriFaces, ref int numTris, IntPtr pTriFaceData);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumOfElementByType(int type, ref int num);

    /// <summary>
    /// The name is converted to a BSTR for the call and freed by the runtime afterwards; the value
    /// comes back in val.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getAttributeData(int groupID,
        [MarshalAs(UnmanagedType.BStr)] string name,
        ref double val);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getPseudoAdjacency(IntPtr ptr);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getPseudoEdgesFlags(IntPtr ptr);

    /// <summary>
    /// pseudoShape is an in/out BSTR, so a string the native side returns replaces the caller's
    /// value; data is a single double passed by pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElementDataByType(int type,
        int index,
        [MarshalAs(UnmanagedType.BStr)] ref string pseudoShape,
        ref int numData,
        ref double data);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getElementByType(int type,
        int index,
        ref int numNodes,
        IntPtr nodeIndices);

    /// <summary>
    /// pArray is one int passed by pointer, with size passed separately.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void convertNodeToPseudoCollection(
        int iNode,
        int size,
        ref int pArray,
        ref int bRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void convertPseudoToNode(int iNode,
        ref int bRet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_nodeToElementsByIdx(int idx,
        [MarshalAs(UnmanagedType.IUnknown)] ref object pNE);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void get_exteriorFaces(int numNodesPerFace, IntPtr pFaces, ref int numFaces,
        IntPtr pFaceData);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getPseudoElementByType(int itype, int index, ref int numNodes, IntPtr nodeIndices
        , ref int itypeOrig, ref int indexOrig
        , IntPtr pseudoAdjacency
        , IntPtr pseudoEdgeFlags);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElementTopoByType(int itype, int index
        , ref uint topoID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getOrientationNode(uint topoID
        , ref double xyz);

    /// <summary>
    /// The proto ID comes back signed here while IDSPostMeshCore takes it as uint, so callers
    /// convert between the two.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_protoID(out int protoID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElementIDFromTypeIndex([In] int itype, [In] int index, out int elementID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isOriginalMesh(ref bool pVal);
}

/// <summary>
/// draw and notifyFacesDestroyed take the same proto ID and face-container object, both as bare
/// IUnknown pointers, so any COM object is accepted at compile time.
/// </summary>
[ComImport]
[Guid("30361aa7-e07b-463a-bfd4-57e188ad1d38")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSProbeData
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void plugInNodalResults([In]
        [MarshalAs(UnmanagedType.IUnknown)]
        object pIDSProtoData);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void draw([In] uint protoID,
        [MarshalAs(UnmanagedType.IUnknown)] [In]
        object gfxStream,
        [MarshalAs(UnmanagedType.IUnknown)] [In]
        object pIDSParamFaceContainer);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void notifyFacesDestroyed([In] uint protoID,
        [MarshalAs(UnmanagedType.IUnknown)] [In]
        object pIDSParamFaceContainer);
}

/// <summary>
/// Element references form a chain: INodeToElements.getTop yields the first one and getNext moves
/// along it, each pairing an element group with an element ID.
/// </summary>
[ComImport]
[Guid("ca5bc65a-3d18-441a-a2c6-27feb4ca4cb1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IElemReference
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElemID(out int elemID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getGroup([MarshalAs(UnmanagedType.Interface)] out IDSPostMeshElements pElems);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNext([MarshalAs(UnmanagedType.Interface)] out IElemReference pElemRef);
}

[ComImport]
[Guid("d2d88543-690a-4252-82db-ab9eb0e0ace4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshGfx_VertexNormals
{
    /// <summary>
    /// useVertexNormals is an int flag rather than a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void regenForFaces([In] uint protoID, [In] int useVertexNormals, [In]
        [MarshalAs(UnmanagedType.IUnknown)]
        object pIDSParamFaceContainer);
}

[ComImport]
[Guid("6e9b5c68-e14c-46dd-abb1-8337df114a92")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface INodeToElements
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void addElemRef([In]
        [MarshalAs(UnmanagedType.Interface)] IDSPostMeshElements pGroup,
        [In]
        int elemID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTop([MarshalAs(UnmanagedType.Interface)] out IElemReference pElemRef);
}
