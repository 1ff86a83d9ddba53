/*
 * Declares a runtime callable wrapper for a COM class that exposes a mesh of nodes, elements,
 * faces and attributes through the three interfaces it lists. Every member is extern with
 * InternalCall and the Runtime code type, so no call runs managed code here: the runtime's COM
 * interop layer forwards it to the native object and marshals arguments only as the attributes on
 * each parameter say. Results come back either as interface-wrapped objects and collections or
 * through caller-supplied out structs and raw IntPtr buffers. Most lookups come in two forms: an
 * EZ-suffixed one without filters, and one taking an applied filter plus two further filter words.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    using Melmedex.Common.Interop;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes new _IndependentMeshClass() create the native object by its
    /// CLSID, not a managed instance. ClassInterfaceType.None means no class interface is
    /// generated, so clients reach members only through the listed interfaces. FCanCreate marks the
    /// class as creatable.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("270FE616-0B75-4748-A232-60803F7362F8"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _IndependentMeshClass : IIndependentMesh, IBaseMesh, IMeshQuery
    {
        /// <summary>
        /// C# cannot declare indexed properties, so this parameterized getter appears as a plain
        /// get_ method. The returned interface pointer is wrapped in a runtime callable wrapper
        /// that holds a COM reference to the native node.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern INode get_NodeEZ([In] int id);
        /// <summary>
        /// The dispatch id sits on both the property and its getter, with the same value, so
        /// late-bound callers resolve the name and the accessor to one id.
        /// </summary>
        [DispId(2)]
        public virtual extern int NumNodesEZ { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(3)]
        public virtual extern INodeCollection NodesEZ { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IElement get_ElementEZ([In] int id);
        /// <summary>
        /// The count depends on the iElementType argument; the meaning of its values is not defined
        /// in this class.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NumElementsEZ([In] int iElementType);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IElementCollection get_ElementsEZ([In] int iElementType);
        /// <summary>
        /// This overload returns an interface object. The GetNode overload further down takes the
        /// same four arguments plus two out structs and fills those instead, and C# chooses between
        /// them by the argument list.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern INode GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);
        /// <summary>
        /// The node is passed as a COM interface pointer. If a managed object is passed, the
        /// runtime hands the native side a COM callable wrapper for it.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddNode([In, MarshalAs(UnmanagedType.Interface)] INode piNode);
        /// <summary>
        /// Same filter triple as GetNode but without an id, so the count reflects whatever
        /// selection the three filter words produce.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern INodeCollection GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);
        /// <summary>
        /// Takes a whole collection in one call instead of repeated AddNode calls.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddNodes([In, MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes);
        /// <summary>
        /// Elements add an iElementType argument after the three filter words, and the same order
        /// recurs in the other filtered element members.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IElement GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddElement([In, MarshalAs(UnmanagedType.Interface)] IElement piElement);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IElementCollection GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);
        /// <summary>
        /// 0x10 is 16, which follows DispId 15 above. The ids mix hex and decimal, but they run
        /// without gaps from 1 to 0x22, which is 34.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddElements([In, MarshalAs(UnmanagedType.Interface)] IElementCollection piElements);
        /// <summary>
        /// The GetAttribute overload further down takes four inputs and an out struct. This one
        /// returns an interface object for an id alone.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAttribute GetAttribute([In] int id);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddAttribute([In, MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);
        /// <summary>
        /// The description string is marshalled as a BSTR, which the marshaller allocates for the
        /// call and frees afterwards. The caller's string is not handed over directly.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAttribute get_AttributeByDescription([In, MarshalAs(UnmanagedType.BStr)] string szDescription);
        [DispId(20)]
        public virtual extern IAttributeCollection Attributes { [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Unlike the other filter parameters, this one has no [In]. For a uint passed by value,
        /// [In] is already the default, so it marshals the same way.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Commit(uint ulAppliedFilter);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear([In] uint ulAppliedFilter, [In] uint ulFilter);
        /// <summary>
        /// piOther is passed as an IDispatch pointer, so the argument has to be an object the
        /// runtime can expose through IDispatch. A filter word chooses what this call applies to.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.IDispatch)] object piOther, [In] uint ulAppliedFilter, [In] uint ulFilter);
        /// <summary>
        /// DeleteNode and DeleteElement take only an id, without the filter triple.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteNode([In] int id);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteElement([In] int id);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAttribute([In] int id);
        /// <summary>
        /// writeMode is optional. C# writes the default into each call site at compile time, so
        /// OpenLogFile("a.log") compiles to OpenLogFile("a.log", 0).
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenLogFile([In, MarshalAs(UnmanagedType.BStr)] string szFileName, [In] int writeMode = 0);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseLogFile();
        /// <summary>
        /// ulAppliedFilter defaults to 0 in the same compile-time way, so WriteReport(name) sends 0
        /// as the filter.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteReport([In, MarshalAs(UnmanagedType.BStr)] string szFileName, [In] uint ulAppliedFilter = 0);
        /// <summary>
        /// This read-only Type property returns an int from the native object. It is not
        /// System.Type, despite the name.
        /// </summary>
        [DispId(30)]
        public virtual extern int Type { [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The graphics stream is marshalled as a raw IUnknown pointer, so no particular interface
        /// is requested from it on the way in.
        /// </summary>
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.IUnknown)] object piGfxStream, [In] uint ulFlags);
        [DispId(0x20)]
        public virtual extern int NumElementsAll { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Takes a uint pid and an int face type. Both pass by value straight to the native side.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IExteriorFaceCollection get_ExteriorFacesEZ([In] uint pid, [In] int iExteriorFaceType);
        /// <summary>
        /// Returns the index directly. GetNodeIndex below takes the same id argument but reports
        /// its result through an out parameter.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NodeIndexFromId([In] int id);
        /// <summary>
        /// From here on no member has a DispId, so this class declares no dispatch ids for the
        /// remaining members.
        /// </summary>
        public virtual extern IAssemblyMesh Assembly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Both structs are out, so nothing from the caller's variables is sent in. The native side
        /// fills them, and the marshaller copies the results back into the caller's storage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNodeEZ([In] int id, out _sNode psNode, out _sTopologyList psTopology);
        /// <summary>
        /// Returns the count as the return value, unlike the attribute counters further down, which
        /// use an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumNodesEZ();
        /// <summary>
        /// Each IntPtr is passed by value, so [In, Out] cannot return a changed pointer value. Any
        /// output must be written by the native side into the memory the address points at, and the
        /// caller must keep that memory valid for the call. EditorBrowsable(Never) hides the method
        /// from IntelliSense, but it stays callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetNodesEZ(out int piNumNodes, [In, Out] IntPtr ppsNode, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);
        /// <summary>
        /// Struct-filling counterpart of the interface-returning GetNode. The id and the three
        /// filter words come first, then the two out structs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out _sNode psNode, out _sTopologyList psTopology);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);
        /// <summary>
        /// Filtered form of GetNodesEZ. The three filter words come before the out count and the
        /// three raw buffer addresses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumNodes, [In, Out] IntPtr ppsNode, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);
        /// <summary>
        /// Besides the element struct, this reports a node count and a DSRefData from the
        /// idlDSLibrary namespace for the topology.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementEZ([In] int id, out int piNumNodes, out _sElement psElement, out idlDSLibrary.DSRefData psTopology);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumElementsEZ([In] int iElementType);
        /// <summary>
        /// Returns two counts, elements and nodes, along with three buffer addresses for elements,
        /// topology and ids. The same pointer rules as GetNodesEZ apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElementsEZ([In] int iElementType, out int piNumElements, out int piNumNodes, [In, Out] IntPtr ppsElements, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumNodes, out _sElement psElement, out idlDSLibrary.DSRefData psTopology);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);
        /// <summary>
        /// Filtered bulk element read. The argument order is the filter triple, then the element
        /// type, then the two out counts, then the three buffers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumElements, out int piNumNodes, [In, Out] IntPtr ppsElements, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);
        /// <summary>
        /// piNodeIds is a blittable int by ref, so the runtime pins it and passes its address.
        /// Passing ref arr[0] therefore hands over the start of an int array, and how many entries
        /// are read is decided natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementFaceIndex([In] int iElementId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] ref int piNodeIds, out int plFaceIndex);
        /// <summary>
        /// piNumNodesPerFace is also passed by reference, as an address. The face found by
        /// iFaceIndex on the element comes back in psFace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementFaceNodes([In] int iElementId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] int iFaceIndex, [In] ref int piNumNodesPerFace, out _sExteriorFace psFace);
        /// <summary>
        /// Fills five outputs in one call: the node count, the face struct, the topology and the
        /// attached-element struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFaceEZ([In] int id, out int piNumNodes, out _sExteriorFace psFace, out idlDSLibrary.DSRefData psTopology, out _sAttachedElement psAttachedElements);
        /// <summary>
        /// Counts faces of one shape, given as an int whose meaning is not defined here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumFacesEZ([In] int iFaceShape);
        /// <summary>
        /// Like GetElementsEZ, this reports two counts and three buffer addresses. The last buffer
        /// is for attached elements instead of ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetFacesEZ([In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements);
        /// <summary>
        /// Filtered single-face read. The argument order is the id, the filter triple and the
        /// shape, then the same four outputs as GetFaceEZ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFace([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumNodes, out _sExteriorFace psFace, out idlDSLibrary.DSRefData psTopology, out _sAttachedElement psAttachedElements);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape);
        /// <summary>
        /// Filtered bulk face read. It uses the same raw-buffer rules as the other hidden bulk
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements);
        /// <summary>
        /// Returns a count and one buffer address for the ids of elements attached to the given
        /// node.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElementsAttachedToNodeEZ([In] int iNodeId, out int piNumElements, [In, Out] IntPtr ppiElementIds);
        /// <summary>
        /// Adds the filter triple after the node id. Otherwise it matches the EZ form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElementsAttachedToNode([In] int iNodeId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumElements, [In, Out] IntPtr ppiElementIds);
        /// <summary>
        /// Unfiltered single-attribute read into an out struct. The filtered GetAttribute takes an
        /// ulAttributeFilter in place of ulAppliedFilter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetAttributeEZ([In] int iAttributeId, out _sAttribute psAttribute);
        /// <summary>
        /// Returns void and reports the count through an out int, unlike GetNumNodesEZ, which
        /// returns its count directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNumAttributesEZ(out int piNumAttributes);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetAttributesEZ(out int piNumAttributes, [In, Out] IntPtr ppsAttributes);
        /// <summary>
        /// Overloads the interface-returning GetAttribute(int) by adding the filter triple and an
        /// out struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetAttribute([In] int iAttributeId, [In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out _sAttribute psAttribute);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNumAttributes([In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetAttributes([In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);
        /// <summary>
        /// Both the node id and the attribute id are needed to identify the attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNodeAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNumNodeAttributesEZ([In] int id, out int piNumAttributes);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetNodeAttributesEZ([In] int id, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);
        /// <summary>
        /// Takes two separate filter inputs: the filter triple for the node, and an
        /// ulAttributeFilter that comes after the attribute id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNodeAttribute([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iAttributeId, [In] uint ulAttributeFilter, out _sAttribute psAttribute);
        /// <summary>
        /// Counts attributes on one node, with the node filter triple and without an attribute
        /// filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNumNodeAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes);
        /// <summary>
        /// Bulk attribute read for one node. The attribute buffer is passed as a raw address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetNodeAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);
        /// <summary>
        /// Element counterpart of GetNodeAttributeEZ, with the same argument shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNumElementAttributesEZ([In] int id, out int piNumAttributes);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElementAttributesEZ([In] int id, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);
        /// <summary>
        /// Same as GetNodeAttribute, with iElementType added between the filter triple and the
        /// attribute id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementAttribute([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] int iAttributeId, [In] uint ulAttributeFilter, out _sAttribute psAttribute);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNumElementAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumAttributes);
        /// <summary>
        /// Bulk element-attribute read. It uses the same raw-buffer rules as the other hidden
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElementAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);
        /// <summary>
        /// Goes from an index to an id under the filter triple. GetNodeIndex goes the other way and
        /// takes only the id, with no filters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNodeId([In] int index, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int pId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetNodeIndex([In] int id, out int piIndex);
        /// <summary>
        /// Element form of GetNodeId. It also needs iElementType before the out id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementId([In] int index, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int pId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementIndex([In] int id, out int piIndex);
        /// <summary>
        /// GetElementTypeAndIndex below reports this type together with an index through two out
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetElementType([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElementTypeAndIndex([In] int id, out int piElementType, out int piIndex);
        /// <summary>
        /// The argument is marshalled as an IUnknown pointer. Any managed object passed in is
        /// wrapped for the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReturnMemory([MarshalAs(UnmanagedType.IUnknown)] object pvMemory);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReturnFunctionMemory();
        /// <summary>
        /// Takes its argument in the same IUnknown form as ReturnMemory.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void KeepMemory([MarshalAs(UnmanagedType.IUnknown)] object pvMemory);
        /// <summary>
        /// Unlike GetFaces, this passes two attached-element buffer addresses instead of one, and
        /// the same raw-pointer rules apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetInternalFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements0, [In, Out] IntPtr ppiAttachedElements1);
        /// <summary>
        /// The _sAttachedElement struct is passed by value, so the native side gets a copy and
        /// changes to it never reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFaceId([In] _sAttachedElement sElement, out int pFaceId);
        /// <summary>
        /// Takes a face id and fills the same struct type that GetFaceId accepts as input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetAttachedElementInfo([In] int faceId, out _sAttachedElement psAttachedElements);
    }
}
