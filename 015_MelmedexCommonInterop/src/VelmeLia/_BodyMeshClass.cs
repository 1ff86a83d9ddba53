/*
 * Declares a COM-imported class through which managed code drives a native mesh object. Creating
 * it with new activates the COM class named by the Guid. Every member is an extern InternalCall
 * stub that the runtime forwards to that object, so no member body runs in managed code. The first
 * block carries DispIds 1 to 46 and works through interface objects, counts and commands. The
 * later block has no DispIds and hands back data through out parameters and raw IntPtr buffers.
 * Many queries come in pairs: an EZ form with no filter arguments, and a form taking an applied
 * filter plus two filter words.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// With ComImport and this Guid, new _BodyMeshClass() activates the COM class registered under
	/// that CLSID instead of building a managed object. ClassInterfaceType.None means no class
	/// interface is generated, so the three listed interfaces are the whole contract.
	/// </summary>
	[Guid("7f6ba84f-dd98-4442-ad7a-e74396481f2b")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _BodyMeshClass : IBodyMesh, IBaseMesh, IMeshQuery
	{
		/// <summary>
		/// Looks up one node by id with no filter arguments; compare GetNode (DispId 7), which also
		/// takes an applied filter and two filter words. The interface pointer that comes back is
		/// wrapped in a runtime callable wrapper.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern INode get_NodeEZ([In] int id);

		/// <summary>
		/// This is a read-only count. The same DispId sits on the property and on its getter, so
		/// late-bound IDispatch callers and early-bound callers reach the same member.
		/// </summary>
		[DispId(2)]
		public virtual extern int NumNodesEZ
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returns all nodes as a collection interface, where get_NodeEZ returns a single node
		/// looked up by id.
		/// </summary>
		[DispId(3)]
		public virtual extern INodeCollection NodesEZ
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IElement get_ElementEZ([In] int id);

		/// <summary>
		/// iElementType picks which elements are counted; NumElementsAll (DispId 32) takes no type
		/// argument at all.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_NumElementsEZ([In] int iElementType);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IElementCollection get_ElementsEZ([In] int iElementType);

		/// <summary>
		/// Shares its name with the out-parameter GetNode further down, and C# picks between them
		/// by argument list. Passing only id and the three filters reaches this DispId 7 form,
		/// which returns an INode wrapper.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern INode GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		/// <summary>
		/// The node crosses as a COM interface pointer, so the native side receives a reference to
		/// the caller's object, not a marshalled copy of its data.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddNode([In][MarshalAs(UnmanagedType.Interface)] INode piNode);

		/// <summary>
		/// Takes the same three filter arguments as GetNumNodes in the later block; this one is
		/// reachable by dispatch id 9.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_NumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		/// <summary>
		/// Collection form of the node query; GetNodes in the later block returns the same kind of
		/// result through a count and raw buffers instead.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern INodeCollection GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddNodes([In][MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes);

		/// <summary>
		/// The filters come before the element type here, so iElementType is the last argument,
		/// matching get_NumElements and GetElements.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IElement GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddElement([In][MarshalAs(UnmanagedType.Interface)] IElement piElement);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_NumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IElementCollection GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddElements([In][MarshalAs(UnmanagedType.Interface)] IElementCollection piElements);

		/// <summary>
		/// The single-argument overload, returning an IAttribute wrapper. The later GetAttribute
		/// takes filter words and fills an out structure instead.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAttribute GetAttribute([In] int id);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddAttribute([In][MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);

		/// <summary>
		/// The description is marshalled as a BSTR; a null C# string crosses as a null BSTR.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAttribute get_AttributeByDescription([In][MarshalAs(UnmanagedType.BStr)] string szDescription);

		[DispId(20)]
		public virtual extern IAttributeCollection Attributes
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Unlike the neighbouring members, ulAppliedFilter has no [In]. For a by-value uint the
		/// direction is in either way, so the call behaves the same.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Commit(uint ulAppliedFilter);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear([In] uint ulAppliedFilter, [In] uint ulFilter);

		/// <summary>
		/// piOther is typed as object and marshalled as IDispatch, so the argument has to be
		/// something the runtime can expose through IDispatch. The compiler does not check it
		/// against a mesh interface.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Copy([In][MarshalAs(UnmanagedType.IDispatch)] object piOther, [In] uint ulAppliedFilter, [In] uint ulFilter);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteNode([In] int id);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteElement([In] int id);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveAttribute([In] int id);

		/// <summary>
		/// A caller that omits writeMode gets 0, and that value is compiled into the calling code
		/// rather than supplied by the native object.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OpenLogFile([In][MarshalAs(UnmanagedType.BStr)] string szFileName, [In] int writeMode = 0);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CloseLogFile();

		/// <summary>
		/// Omitting ulAppliedFilter passes 0u, fixed at the call site in the same way as writeMode
		/// in OpenLogFile.
		/// </summary>
		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WriteReport([In][MarshalAs(UnmanagedType.BStr)] string szFileName, [In] uint ulAppliedFilter = 0u);

		[DispId(30)]
		public virtual extern int Type
		{
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The graphics stream is passed as a bare IUnknown pointer, so its type is not checked on
		/// the managed side.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Draw([In][MarshalAs(UnmanagedType.IUnknown)] object piGfxStream, [In] uint ulFlags);

		[DispId(32)]
		public virtual extern int NumElementsAll
		{
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Unlike the other EZ members, this one takes a uint pid as well as a face-type selector.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IExteriorFaceCollection get_ExteriorFacesEZ([In] uint pid, [In] int iExteriorFaceType);

		/// <summary>
		/// Returns the index directly. GetNodeIndex in the later block takes the same id and
		/// delivers the index through an out parameter.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_NodeIndexFromId([In] int id);

		/// <summary>
		/// This property is both readable and writable; the setter's [param: In] marks the value as
		/// flowing only into the native object.
		/// </summary>
		[DispId(35)]
		public virtual extern int Id
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Exposed as an int rather than a bool, so callers read and write whatever integer values
		/// the native object uses.
		/// </summary>
		[DispId(36)]
		public virtual extern int Suppressed
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// AddHangingNodeFace and UpdateExteriorFaceWithTopology take the same four arguments in
		/// the same order: a shape selector, the face, its topology and its attached elements.
		/// </summary>
		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddExteriorFaceWithTopology(
			[In] int iFaceShape,
			[In] _sExteriorFace sFace,
			[In] DSRefData sTopology,
			[In] _sAttachedElement sAttachedElements);

		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddHangingNodeFace(
			[In] int iFaceShape,
			[In] _sExteriorFace sFace,
			[In] DSRefData sTopology,
			[In] _sAttachedElement sAttachedElements);

		/// <summary>
		/// This is the count counterpart of GetHangingNodeFaces and takes the same filter and shape
		/// arguments.
		/// </summary>
		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumHangingNodeFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape);

		/// <summary>
		/// The face and node counts come back through the two out ints. The three IntPtr arguments
		/// cross as raw pointer-sized values, so the marshaller does nothing with the memory they
		/// address. EditorBrowsableState.Never hides the method from IntelliSense but does not stop
		/// calls.
		/// </summary>
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetHangingNodeFaces(
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iFaceShape,
			out int piNumFaces,
			out int piNumNodes,
			[In][Out] IntPtr ppsFaces,
			[In][Out] IntPtr ppsTopology,
			[In][Out] IntPtr ppiAttachedElements);

		/// <summary>
		/// The metrics come back as a value of the returned type, not as an interface wrapper;
		/// metrickey picks which metrics are returned.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _sMetricsCachedData GetBodyMetricsCacheByType([In] int metrickey);

		/// <summary>
		/// This is a read-only link to the owning part, returned as an IPartMesh wrapper.
		/// </summary>
		[DispId(42)]
		public virtual extern IPartMesh Part
		{
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearExteriorFaces();

		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CommitExteriorFaces();

		/// <summary>
		/// Returned as a plain object marshalled from IDispatch, so callers must cast it to an
		/// interface or use late binding to reach its members.
		/// </summary>
		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetPrincipalRegionMesh();

		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateExteriorFaceWithTopology(
			[In] int iFaceShape,
			[In] _sExteriorFace sFace,
			[In] DSRefData sTopology,
			[In] _sAttachedElement sAttachedElements);

		/// <summary>
		/// The later block begins here, and its members carry no DispIds. This form fills the node
		/// data and its topology list through out parameters instead of returning an INode wrapper
		/// like get_NodeEZ.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeEZ([In] int id, out _sNode psNode, out _sTopologyList psTopology);

		/// <summary>
		/// This is the method form of the NumNodesEZ property count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumNodesEZ();

		/// <summary>
		/// The node count is written to piNumNodes. The node, topology and id buffers are passed as
		/// raw pointers, with no marshalling of what they point to.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetNodesEZ(out int piNumNodes, [In][Out] IntPtr ppsNode, [In][Out] IntPtr ppsTopology, [In][Out] IntPtr ppIds);

		/// <summary>
		/// This is the out-parameter overload of GetNode. It takes the same id and filters as the
		/// DispId 7 form but yields node data and topology as structures.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out _sNode psNode, out _sTopologyList psTopology);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetNodes(
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			out int piNumNodes,
			[In][Out] IntPtr ppsNode,
			[In][Out] IntPtr ppsTopology,
			[In][Out] IntPtr ppIds);

		/// <summary>
		/// Besides the element and its topology, the native side reports the element's node count
		/// through piNumNodes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementEZ([In] int id, out int piNumNodes, out _sElement psElement, out DSRefData psTopology);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumElementsEZ([In] int iElementType);

		/// <summary>
		/// Reports both the element count and a node count, along with three raw buffers for
		/// elements, topology and ids.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetElementsEZ(
			[In] int iElementType,
			out int piNumElements,
			out int piNumNodes,
			[In][Out] IntPtr ppsElements,
			[In][Out] IntPtr ppsTopology,
			[In][Out] IntPtr ppIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElement(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			out int piNumNodes,
			out _sElement psElement,
			out DSRefData psTopology);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetElements(
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			out int piNumElements,
			out int piNumNodes,
			[In][Out] IntPtr ppsElements,
			[In][Out] IntPtr ppsTopology,
			[In][Out] IntPtr ppIds);

		/// <summary>
		/// piNodeIds is passed by ref, so the native side receives the address of the caller's int
		/// rather than its value. The face index comes back through plFaceIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementFaceIndex(
			[In] int iElementId,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			[In] ref int piNodeIds,
			out int plFaceIndex);

		/// <summary>
		/// iFaceIndex picks the face of the element, and piNumNodesPerFace is passed by address
		/// alongside it. The face itself comes back through psFace.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementFaceNodes(
			[In] int iElementId,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			[In] int iFaceIndex,
			[In] ref int piNumNodesPerFace,
			out _sExteriorFace psFace);

		/// <summary>
		/// Yields in one call the node count, the face, its topology and its attached elements for
		/// one face id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFaceEZ([In] int id, out int piNumNodes, out _sExteriorFace psFace, out DSRefData psTopology, out _sAttachedElement psAttachedElements);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumFacesEZ([In] int iFaceShape);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetFacesEZ(
			[In] int iFaceShape,
			out int piNumFaces,
			out int piNumNodes,
			[In][Out] IntPtr ppsFaces,
			[In][Out] IntPtr ppsTopology,
			[In][Out] IntPtr ppiAttachedElements);

		/// <summary>
		/// This is the filtered form of GetFaceEZ. It adds the three filter words and a shape
		/// selector before the same four outputs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFace(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iFaceShape,
			out int piNumNodes,
			out _sExteriorFace psFace,
			out DSRefData psTopology,
			out _sAttachedElement psAttachedElements);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape);

		/// <summary>
		/// This is the filtered bulk form. Counts arrive through the two out ints, and faces,
		/// topology and attached elements go through raw buffers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetFaces(
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iFaceShape,
			out int piNumFaces,
			out int piNumNodes,
			[In][Out] IntPtr ppsFaces,
			[In][Out] IntPtr ppsTopology,
			[In][Out] IntPtr ppiAttachedElements);

		/// <summary>
		/// The element count comes back through piNumElements, and the element ids go through the
		/// raw ppiElementIds pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetElementsAttachedToNodeEZ([In] int iNodeId, out int piNumElements, [In][Out] IntPtr ppiElementIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetElementsAttachedToNode(
			[In] int iNodeId,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			out int piNumElements,
			[In][Out] IntPtr ppiElementIds);

		/// <summary>
		/// Attributes in this block return void and deliver results through out parameters, where
		/// DispId 17 returns an IAttribute wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAttributeEZ([In] int iAttributeId, out _sAttribute psAttribute);

		/// <summary>
		/// The count arrives through an out parameter, unlike GetNumNodesEZ, which returns its
		/// count directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNumAttributesEZ(out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetAttributesEZ(out int piNumAttributes, [In][Out] IntPtr ppsAttributes);

		/// <summary>
		/// The first filter here is named ulAttributeFilter rather than ulAppliedFilter. The two
		/// filter words follow as in the node and element queries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAttribute(
			[In] int iAttributeId,
			[In] uint ulAttributeFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNumAttributes([In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetAttributes(
			[In] uint ulAttributeFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			out int piNumAttributes,
			[In][Out] IntPtr ppsAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNumNodeAttributesEZ([In] int id, out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetNodeAttributesEZ([In] int id, out int piNumAttributes, [In][Out] IntPtr ppsAttributes);

		/// <summary>
		/// Takes two filter groups: the node filter triple that follows id, then an attribute id
		/// with its own ulAttributeFilter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeAttribute(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iAttributeId,
			[In] uint ulAttributeFilter,
			out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNumNodeAttributes(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetNodeAttributes(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			out int piNumAttributes,
			[In][Out] IntPtr ppsAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNumElementAttributesEZ([In] int id, out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetElementAttributesEZ([In] int id, out int piNumAttributes, [In][Out] IntPtr ppsAttributes);

		/// <summary>
		/// Same layout as GetNodeAttribute, with iElementType inserted after the element filter
		/// triple and before the attribute id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementAttribute(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			[In] int iAttributeId,
			[In] uint ulAttributeFilter,
			out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNumElementAttributes(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetElementAttributes(
			[In] int id,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			out int piNumAttributes,
			[In][Out] IntPtr ppsAttributes);

		/// <summary>
		/// Maps a position to an id under the given filters. GetNodeIndex below maps an id back to
		/// a position and takes no filters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeId(
			[In] int index,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			out int pId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeIndex([In] int id, out int piIndex);

		/// <summary>
		/// Maps a position to an id like GetNodeId, but also needs iElementType because element
		/// positions are looked up per type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementId(
			[In] int index,
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iElementType,
			out int pId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementIndex([In] int id, out int piIndex);

		/// <summary>
		/// GetElementTypeAndIndex below returns the same type together with the element's index in
		/// a single call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetElementType([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElementTypeAndIndex([In] int id, out int piElementType, out int piIndex);

		/// <summary>
		/// ReturnMemory and KeepMemory pass their argument as an IUnknown pointer, so it has to be
		/// an object the runtime can expose over COM.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReturnMemory([MarshalAs(UnmanagedType.IUnknown)]object pvMemory);

		/// <summary>
		/// Takes no arguments, so it acts on whatever state the native object holds, not on a
		/// specific block.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReturnFunctionMemory();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void KeepMemory([MarshalAs(UnmanagedType.IUnknown)]object pvMemory);

		/// <summary>
		/// Has the same layout as GetFaces, except that it takes two attached-element buffers
		/// instead of one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetInternalFaces(
			[In] uint ulAppliedFilter,
			[In] uint ulFilter0,
			[In] uint ulFilter1,
			[In] int iFaceShape,
			out int piNumFaces,
			out int piNumNodes,
			[In][Out] IntPtr ppsFaces,
			[In][Out] IntPtr ppsTopology,
			[In][Out] IntPtr ppiAttachedElements0,
			[In][Out] IntPtr ppiAttachedElements1);

		/// <summary>
		/// Looks up a face id from an attached-element value. GetAttachedElementInfo below goes the
		/// other way, from a face id to its attached elements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFaceId([In] _sAttachedElement sElement, out int pFaceId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAttachedElementInfo([In] int faceId, out _sAttachedElement psAttachedElements);
	}
}
