/*
 * Declares the managed view of a native COM mesh object, so .NET code can read and write its
 * nodes, elements, exterior faces, topology ids, mass properties and element quality statistics.
 * The runtime maps each call onto the native object's vtable in declaration order, so the position
 * of a member, not its name, decides which native function runs. Data crosses the boundary in
 * three forms: scalars and ref or out values, raw IntPtr buffers the caller must supply, and
 * IDSListWrapper COM lists that the native side reads or fills. Most members come in get/set pairs
 * over the same native state, and the Init members take element counts alongside DSNodeList and
 * DSElementList values.
 */
namespace Melmedex.Common.Interop.VelmeLia;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.idldsgelib;

/// <summary>
/// COM interface bound to the native object through this GUID and derived from IUnknown only, so it
/// has no late-bound IDispatch path. Each method is a vtable slot in the order declared here, and
/// inserting, removing or reordering members shifts every later slot onto the wrong native
/// function. PreserveSig is not applied, so a failing HRESULT from any member is raised as a
/// managed exception instead of being returned.
/// </summary>
[ComImport()]
[Guid("521e77e5-f99f-4f60-b40d-c3576c4022f3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnsLegacyMesh
{
    /// <summary>
    /// The count is written back through num, while iCallerType travels by value and is not changed
    /// for the caller.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumNodes(ref int num, int iCallerType);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumElements(ref int num);

    /// <summary>
    /// coords is a raw pointer, so the marshaler neither allocates nor checks its size; the caller
    /// must own memory large enough for what the native side writes. Each flag crosses as one
    /// signed byte. Like every raw-pointer member here, it is hidden from IntelliSense by
    /// EditorBrowsable Never.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getNode(int index, IntPtr coords, SByte bTransform, SByte forPlot);

    /// <summary>
    /// The list wrapper is handed over as a COM interface pointer, so the native object works on
    /// the caller's list instance, not on a copy.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getNodeAndTopoIds(int index, IntPtr coords, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoIdList, SByte bTransform, SByte forPlot);

    /// <summary>
    /// numNodes comes back through the ref, and nodeIndices must already point at a buffer that can
    /// hold that many indices.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getElement(int index, ref int numNodes, IntPtr nodeIndices);

    /// <summary>
    /// Passed by ref, so the callee can replace the caller's DSNodeList value rather than only
    /// reading it.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNodeList(ref DSNodeList nodeList, SByte bTransform, SByte forPlot);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getElementList(ref DSElementList elementList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void exteriorFaces([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceIndices);

    /// <summary>
    /// A ref parameter passes the address of the referenced value, so passing the first element of
    /// an array hands over that element's address; listSize is the only count that reaches the
    /// native side.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriorFaces(ref UInt32 faceIndices, Int32 listSize);

    /// <summary>
    /// bounds is an unchecked raw pointer, so the caller owns the memory the box is written into.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getBoundingBox(IntPtr bounds, SByte bTransform);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorFEMFaces([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceIndices);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorCoarseFaces([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceIndices);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorFaceNormals([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceNormals);

    /// <summary>
    /// Uses the same address-plus-count pattern as setExteriorFaces: normals start at the
    /// referenced Double and listSize gives their count.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriorFaceNormals(ref Double faceNodalNormals, Int32 listSize);

    /// <summary>
    /// Two separate list wrappers travel together, one for topology entries and one for face
    /// counts.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriorFaceTopoList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper numFaces);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorFaceTopoList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper numFaces);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumSurfaces(ref int num);

    /// <summary>
    /// Both the prefix and the output list cross as unmanaged references; the prefix pointer is not
    /// marshaled as a managed string.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getSurfaceNodeLists(IntPtr csPrefix, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceNodeList);

    /// <summary>
    /// The prefix is passed as the address of a Char and the indices as the address of a UInt32,
    /// with listSize as the index count.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setSurfaceNodeLists(ref Char csPrefix, ref UInt32 nodeIndices, Int32 listSize);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getInteriorElementVolumeRatio(ref double num);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setInteriorElementVolumeRatio(double num);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getVolume(ref double num);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setVolume(double num);

    /// <summary>
    /// The node and element lists are passed by value, so unlike getNodeList the callee cannot
    /// replace the caller's values.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Init(int ncount, int ecount, DSNodeList nd, DSElementList el);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumOfTets(ref int numOfTets);

    /// <summary>
    /// other crosses as an interface pointer to another mesh object of this same interface.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Copy([MarshalAs(UnmanagedType.Interface)] IAnsLegacyMesh other);

    /// <summary>
    /// The matrix is passed by value here, while getTransform takes it by ref so the native side
    /// can write into the caller's variable.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setTransform(idlDSGeMatrix3d Transform);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getTransform(ref idlDSGeMatrix3d Transform);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumOfHexs(ref int numOfHexs, SByte forPlot);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumOfPyramids(ref int numOfPyramids);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumOfWedges(ref int numOfWedges, SByte forPlot);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumOfTris(ref int numOfTris, SByte forPlot);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumOfQuads(ref int numOfQuads, SByte forPlot);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setCentroid(double xc, double yc, double zc);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setPrincipal(double Ixx, double Iyy, double Izz, double Ixy, double Iyz, double Izx);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setPrincipalAtCentroid(double Ixxc, double Iyyc, double Izzc, double Ixyc, double Iyzc, double Izxc);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setPrincipalAxes(double p00, double p01, double p02, double p10, double p11, double p12, double p20, double p21, double p22);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getCentroid(ref double xc, ref double yc, ref double zc);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getPrincipal(ref double Ixx, ref double Iyy, ref double Izz, ref double Ixy, ref double Iyz, ref double Izx);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getPrincipalAtCentroid(ref double Ixxc, ref double Iyyc, ref double Izzc, ref double Ixyc, ref double Iyzc, ref double Izxc);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getPrincipalAxes(ref double p00, ref double p01, ref double p02, ref double p10, ref double p11, ref double p12, ref double p20, ref double p21, ref double p22);

    /// <summary>
    /// Each element kind arrives as a count paired with a raw pointer, and nothing on the managed
    /// side checks that a count matches the size of its buffer.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void InitMeshTopology(int numberOfNodes, DSNodeList nd, int numOfTets, IntPtr tetNodeList, int numOfHexs, IntPtr hexNodeList, int numOfPyramids, IntPtr pyramidNodeList, int numOfWedges, IntPtr wedgeNodeList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorFEMFacesMixed([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriorFaceNormalsTri(ref Double faceNodalNormals, Int32 listSize);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriorFacesTri([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriorFacesQuad([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceList);

    /// <summary>
    /// The binding comes from this member's slot position, so the spelling of the name can stay as
    /// it is without affecting the call.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriofFaceNormalsQuad(ref Double faceNodalNormals, Int32 listSize);

    /// <summary>
    /// The mixed form carries separate count lists for triangular and quadrilateral faces next to
    /// the topology list.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setExteriorFaceTopoListMixed([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper numTriFaces, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper numQuadFaces);

    /// <summary>
    /// The caller must supply an index buffer large enough for the node count written back through
    /// numNodes.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getTetElement(int index, ref int numNodes, IntPtr nodeIndices);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getHexElement(int index, ref int numNodes, IntPtr nodeIndicies, SByte forPlot);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getPyrElement(int index, ref int numNodes, IntPtr nodeIndicies);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getWedElement(int index, ref int numNodes, IntPtr nodeIndicies, SByte forPlot);

    /// <summary>
    /// Element counts per kind are given separately, together with the node and element lists
    /// passed by value.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void InitMesh(int ncount, int numOfTets, int numOfHexs, int numOfPyr, int numOfWed, DSNodeList nd, DSElementList el);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorTriFaces([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceIndices);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorQuadFaces([MarshalAs(UnmanagedType.Interface)] IDSListWrapper faceIndices);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorFaceTopoListMixed([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper numTriFaces, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper numQuadFaces);

    /// <summary>
    /// Triangle and quad normals come back in two separate wrappers, matching the split used by the
    /// Mixed topology members.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getExteriorFaceNormalsMixed([MarshalAs(UnmanagedType.Interface)] IDSListWrapper triNormals, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper quadNormals);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setAllTheSameTopoIds(int flag);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getAllTheSameTopoIds(ref int flag);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getDSTopoIdForAllElements(ref uint dstopoid);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setDSTopoIdForAllElements(uint dstopoid);

    /// <summary>
    /// The four element kinds each pass a count followed by the address of their first id, in tet,
    /// hex, wedge, pyramid order; that order, not the parameter names, is what the native side
    /// receives.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setDSTopoIdForElements(uint nTetElemTopoIds, ref uint tetElementTopoIds, uint nHexElemTopoIds, ref uint hexElementTopoIds, uint nWedElemTopoIds, ref uint wedElementTopoIds, uint nPyrElemTopoIds, ref uint pyrElementTopoIds);

    /// <summary>
    /// No counts are passed, so the caller has to size each of the four buffers beforehand from the
    /// element counts.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getDSTopoIdForElements(IntPtr tetElementTopoIds, IntPtr hexElementTopoIds, IntPtr wedElementTopoIds, IntPtr pyrElementTopoIds);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getSolidElement(int index, ref int numNodes, IntPtr nodeIndices);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getSurfaceArea(ref double num);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setSurfaceArea(double num);

    /// <summary>
    /// Triangles and quads each get two pointers, one for their own node list and one for the solid
    /// node list built from them; every pointer is unchecked.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void InitSheetTopology(Int32 numberOfNodes, DSNodeList nd, Int32 numbOfTris, IntPtr triNodeList, IntPtr wedFromTriNodeList, Int32 numOfQuads, IntPtr quadNodeList, IntPtr hexFromQuadNodeList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setMeshType(int meshType);

    /// <summary>
    /// ncount3DFrom2D is passed as a count separate from ncount.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void InitSheetMesh(int ncount, int ncount3DFrom2D, int numOfTris, int numOfQuads, DSNodeList nd, DSElementList el);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNum3DFrom2DNodes(ref Int32 ncount);

    /// <summary>
    /// Reads from the separate 3D-from-2D node set whose size getNum3DFrom2DNodes reports, not from
    /// the main node set.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void get3DFrom2DNode(int index, IntPtr coords, SByte bTransform);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getTriElement(int index, ref int numNodes, IntPtr nodeIndicies);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getQuadElement(int index, ref int numNodes, IntPtr nodeIndicies);

    /// <summary>
    /// Uses the same count-then-address pairs as setDSTopoIdForElements, for the two sheet element
    /// kinds only.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setDSTopoIdForSheetElements(UInt32 numTrisTopoIds, ref UInt32 triElementTopoIds, UInt32 numQuadTopoIds, ref UInt32 quadElementTopoIds);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setNumberOfCornerNodes(int numOfCorners);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setNumberOfCorner3DFrom2DNodes(int numberOfCorners);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumberOfCornerNodes(ref Int32 numberOfCorners);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNumberOfCorner3DFrom2DNodes(ref Int32 numberOfCorners);

    /// <summary>
    /// The two raw buffers carry no sizes, so the caller has to size them beforehand.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getDSTopoIdForSheetElements(IntPtr triElementTopoIds, IntPtr quadElementTopoIds);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getMeshType(ref int meshType);

    /// <summary>
    /// Integer flag setter; its getter is getsheetDSMeshToReturnSolidElements.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void sheetDSMeshToReturnSolidElements(int flag);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getsheetDSMeshToReturnSolidElements(ref Int32 returnflag);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setSheetThickness(double thickness);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getSheetThickness(ref double thickness);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setHasBeenRefined(int refined);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getHasBeenRefined(ref Int32 refined);

    /// <summary>
    /// iElement selects one element; setElementVolumeList and setElementVolumeArray set the volumes
    /// in bulk.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setElementVolume(int iElement, double volume);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getElementVolume(int iElement, ref double volume);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getElementVolumeList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper plVolumeList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setElementVolumeList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper plVolumeList);

    /// <summary>
    /// Address-plus-count pattern: volumes starts at the referenced double and listSize gives their
    /// count.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setElementVolumeArray(ref double volumes, Int32 listSize);

    /// <summary>
    /// out parameters need no initial value from the caller; the native side writes all four
    /// statistics.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getTetMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getHexMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getWedMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getPyrMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getTriMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getQuadMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);

    /// <summary>
    /// Six addresses are passed with no counts, so each referenced run of doubles must already be
    /// as long as the native side expects.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setElementMetrics(ref double tetMetrics, ref double hexMetrics, ref double wedMetrics, ref double pyrMetrics, ref double triMetrics, ref double quadMetrics);

    /// <summary>
    /// topoid goes by ref, passing the address of the caller's value, and the matching node indices
    /// are written into the wrapper.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getNodesFromFaceTopoId(ref uint topoid, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper nodeIndicies);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setDefeaturedTopoList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getDefeaturedTopoList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setMeshVersion(int ver);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getMeshVersion(ref int ver);

    /// <summary>
    /// The IntPtr itself goes by value, so results can come back only in the memory it addresses;
    /// numFaces returns as an out value.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getExteriorTriFacesUI([Out] IntPtr piNodeIndices, out Int32 numFaces);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getExteriorQuadFacesUI([Out] IntPtr piNodeIndices, out Int32 numFaces);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setPartId([In] int partId);

    /// <summary>
    /// The part id is the method's return value; a failure throws an exception instead of yielding
    /// a value.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    int getPartId();

    /// <summary>
    /// xyz passes the address of one double, so passing the first element of an array hands the
    /// native side that element's address. The topo id list and transform flag follow as for
    /// getNodeAndTopoIds.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setNode([In] int iId,
         [In] ref double xyz,
         [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper plTopoIds,
         [In] sbyte bTransform);

    /// <summary>
    /// iIndicies is the address of the first of iNumNodes node indices; ulTopoId and dMetric attach
    /// to the same element i.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setElement([In] int i,
         [In] int iNumNodes,
         [In] ref int iIndicies,
         [In] uint ulTopoId,
         [In] double dMetric);

    /// <summary>
    /// Six raw pointers by value, one per element kind in the same order as setElementMetrics; any
    /// results come back only in the memory they address.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getElementMetrics([Out] IntPtr ppdTetMetrics,
         [Out] IntPtr ppdHexMetrics,
         [Out] IntPtr ppdWedMetrics,
         [Out] IntPtr ppdPyrMetrics,
         [Out] IntPtr ppdTriMetrics,
         [Out] IntPtr ppdQuadMetrics);

    /// <summary>
    /// The dirty state crosses as an int, not a bool, in both the setter and getIsDirty.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void setIsDirty(int bDirty);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void getIsDirty(ref int pbDirty);
}
