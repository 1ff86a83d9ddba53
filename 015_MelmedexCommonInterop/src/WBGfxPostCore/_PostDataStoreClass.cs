/*
 * Wraps a native COM class that stores a mesh and its results, for reading back for display. Each
 * method is an extern runtime stub, so the CLR forwards every call to the COM object created from
 * the class GUID and no managed code runs. The setters load data one call at a time: node count
 * and coordinates, element types and connectivity, node IDs, named results and named data values.
 * The getters read back counts, elements, exterior faces, bounds and result values, mostly through
 * out parameters or raw IntPtr buffers. Nothing here checks arguments or call order, so any such
 * rule lives in the native object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.VelmeLia;

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    /// <summary>
    /// ComImport with this Guid makes `new _PostDataStoreClass()` create the COM object registered
    /// under that CLSID. ClassInterfaceType.None means no class interface is generated, so members
    /// are reached through IPostDataStore. FCanCreate marks the coclass as creatable in the type
    /// library.
    /// </summary>
    [Guid("987dbab3-0e50-4002-8d86-03fa9099f5b4")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _PostDataStoreClass : IPostDataStore
    {
        /// <summary>
        /// iMesh is marshaled as a bare IUnknown, so any COM object can be passed and only the
        /// native side checks what it is. bodyID is optional, and C# compiles its default of 0 into
        /// each call site that omits it.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setMesh([In][MarshalAs(UnmanagedType.IUnknown)] object iMesh, [In] uint bodyID = 0);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void isSameIDSMesh([In][MarshalAs(UnmanagedType.IUnknown)] object iMeshedPart);

        /// <summary>
        /// forPlot is a one-byte signed value passed by value. num is written by the native call;
        /// if the call fails, the COM error comes back as an exception and num should not be used.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNumNodes(out int num, [In] sbyte forPlot);

        /// <summary>
        /// The node list comes back as a DSNodeList, a type from the VelmeLia interop namespace;
        /// bTransform and forPlot are one-byte values like the other flags here.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNodeList(out DSNodeList nodeList, [In] sbyte bTransform, [In] sbyte forPlot);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNumOfTris(out int num, [In] sbyte forPlot);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern void getNumOfQuads(out int num, [In] sbyte forPlot);

        /// <summary>
        /// Unlike the tri, quad, hex and wedge counts, the tet count (and the pyramid count below)
        /// takes no forPlot flag, so the same argument list can't be reused across all element
        /// kinds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void getNumOfTets(out int num);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void getNumOfHexs(out int num, [In] sbyte forPlot);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNumOfPyramids(out int num);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern void getNumOfWedges(out int num, [In] sbyte forPlot);

        /// <summary>
        /// nodeIndicies is a by-value IntPtr, so [Out] sends nothing back in the pointer itself;
        /// only memory it addresses can receive data. The signature carries no buffer length.
        /// EditorBrowsable Never hides this and the other raw-pointer methods from IntelliSense,
        /// but they stay callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern void getTriElement([In] int index, out int numNodes, [Out] IntPtr nodeIndicies);

        [DispId(12)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getQuadElement([In] int index, out int numNodes, [Out] IntPtr nodeIndicies);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(13)]
        public virtual extern void getTetElement([In] int index, out int numNodes, [Out] IntPtr nodeIndices);

        /// <summary>
        /// The hex lookup, like the wedge lookup below, takes a forPlot flag that the tri, quad,
        /// tet and pyramid lookups lack.
        /// </summary>
        [DispId(14)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getHexElement([In] int index, out int numNodes, [Out] IntPtr nodeIndicies, [In] sbyte forPlot);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getPyrElement([In] int index, out int numNodes, [Out] IntPtr nodeIndicies);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(16)]
        public virtual extern void getWedElement([In] int index, out int numNodes, [Out] IntPtr nodeIndicies, [In] sbyte forPlot);

        /// <summary>
        /// Returns the face count through numFaces. The node indices and the face data go through
        /// two raw pointers whose layout this signature does not describe.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getExteriorTriFacesUI([Out] IntPtr piNodeIndices, out int numFaces, [Out] IntPtr ppFaceData);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getExteriorQuadFacesUI([Out] IntPtr piNodeIndices, out int numFaces, [Out] IntPtr ppFaceData);

        /// <summary>
        /// bounds has no [In] or [Out] marking and no length. getMinXYZ and getMaxXYZ give the same
        /// kind of extent as typed doubles instead of through a pointer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getBoundingBox(IntPtr bounds, [In] sbyte bTransform);

        /// <summary>
        /// The setters from here through processData return nothing, so their effect can only be
        /// seen through the getters.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setNumNodes([In] int num);

        /// <summary>
        /// xyz is marshaled as the address of one caller-owned double. The signature doesn't say
        /// how many values the native side reads from that address.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setNode([In] int index, [In] ref double xyz);

        /// <summary>
        /// pseudoShape is marshaled as a BSTR, and a null managed string crosses as a null BSTR.
        /// The four ints go over by value with no checking on the managed side.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setElementType([In] int type, [In] int shape, [In] int order, [In] int stifNum, [MarshalAs(UnmanagedType.BStr)][In] string pseudoShape);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(23)]
        public virtual extern void setCurrentElementType([In] int type);

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getCurrentElementType(out int type);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNumberOfCornerNodes([In] int type, out int num);

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNumberOfEdgeNodes([In] int type, out int num);

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setNumberOfElements([In] int num);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNumberOfElements(out int num);

        /// <summary>
        /// nodes crosses as a pointer to one int, and num is the only other value sent with it.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setElement([In] int index, [In] int num, [In] ref int nodes);

        /// <summary>
        /// processData takes no arguments, so it can only act on data already loaded through the
        /// setters above.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void processData();

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getMinXYZ(out double x, out double y, out double z);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getMaxXYZ(out double x, out double y, out double z);

        /// <summary>
        /// num and vals are both out values. vals is marshaled as a pointer to a single managed
        /// double.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getDisplacements(out int num, out double vals);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(34)]
        public virtual extern void setResultType([MarshalAs(UnmanagedType.BStr)][In] string name);

        /// <summary>
        /// Gives a node's components through nComp and a pointer to the caller's first double. The
        /// result name set by setResultType is not passed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(35)]
        public virtual extern void setNodeResult([In] int inode, [In] int nComp, [In] ref double vals);

        /// <summary>
        /// Results are looked up by the same name-and-component pair that getResultRange and
        /// isResultDefined take.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getResults([MarshalAs(UnmanagedType.BStr)][In] string name, [In] int comp, out int num, out double vals);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(37)]
        public virtual extern void getResultRange([MarshalAs(UnmanagedType.BStr)][In] string name, [In] int comp, out double min, out double max);

        /// <summary>
        /// Returns an int rather than a bool, so callers must compare the value themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(38)]
        public virtual extern int isResultDefined([MarshalAs(UnmanagedType.BStr)][In] string name, [In] int comp);

        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getNumOfElementByType([In] int itype, out int num);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(40)]
        public virtual extern void getElementByType([In] int itype, [In] int index, out int numNodes, [Out] IntPtr nodeIndices);

        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void clearResults();

        /// <summary>
        /// The marshaler turns the BSTR returned in pseudoShape into a managed string and frees the
        /// native BSTR. data is a single out double like vals in getResults.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getElementDataByType([In] int itype, [In] int index, [MarshalAs(UnmanagedType.BStr)] out string pseudoShape, out int nData, out double data);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setCurrentDataType([In] int type);

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getCurrentDataType(out int type);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setDataType([In] int type, [MarshalAs(UnmanagedType.BStr)][In] string name);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(46)]
        public virtual extern void setData([MarshalAs(UnmanagedType.BStr)][In] string name, [In] double val);

        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void setElementResult([In] int ielem, [In] int numNodes, [In] int inode, [In] int nComp, [In] ref double vals);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getSheetThickness(out double thickness);

        /// <summary>
        /// Returns the face count directly; getExteriorFaces takes the same nodesPerFace argument
        /// and also reports numFaces.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int getNumExteriorFaces([In] int nodesPerFace);

        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getElementTopoByType([In] int itype, [In] int index, out uint topoID);

        /// <summary>
        /// This and the next method convert an element index between part numbering and body
        /// numbering for a given dsElemType, each through an out int.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getElementBodyIndexFromPartIndex([In] int elemIndex, [In] int dsElemType, out int bodyIndex);

        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getElementPartIndexFromBodyIndex([In] int elemIndex, [In] int dsElemType, out int partIndex);

        /// <summary>
        /// nodeIDs crosses as a pointer to one int with no count beside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(53)]
        public virtual extern void setNodeIDs([In] ref int nodeIDs);

        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getMeshType(out int meshType);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(55)]
        public virtual extern void getExteriorFaces([In] int nodesPerFace, [Out] IntPtr piNodeIndices, out int numFaces, [Out] IntPtr ppFaceData);

        /// <summary>
        /// Besides the nodes, it returns the source element's type and index (itypeOrig, indexOrig)
        /// and fills two more raw buffers for adjacency and edge flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(56)]
        public virtual extern void getPseudoElementByType([In] int itype, [In] int index, out int numNodes, [Out] IntPtr nodeIndices, out int itypeOrig, out int indexOrig, [Out] IntPtr pseudoAdjacency, [Out] IntPtr pseudoEdgeFlags);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getGridToNodeMap([Out] IntPtr grid2NodeMap);

        /// <summary>
        /// Like the other type-and-index lookups, this takes an element type and an index within
        /// that type and writes the element ID through an out int.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void getElementIDFromTypeIndex([In] int itype, [In] int index, out int elementID);
    }
}
