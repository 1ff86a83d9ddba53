/*
 * Declares two COM interfaces through which managed code calls a native mesh component. IMeshQuery
 * is an IUnknown-only interface of read calls for nodes, elements, faces and attributes, and INode
 * is a dual interface for one node's coordinates, topology and attributes. No member has a managed
 * body, so each call goes through the runtime's COM marshaller to the native object. Most
 * IMeshQuery queries come in two forms: an EZ form, and a form that also takes an applied filter
 * and two filter words. Each form has count, single-item and bulk variants, and the bulk variants
 * pass raw pointers. Because both interfaces are ComImport, their member order fixes the native
 * vtable layout, so members must not be reordered, inserted or removed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.VelmeLia
{
	using System;
	using System.Runtime.InteropServices;
	/// <summary>
	/// The Guid must match the interface identifier the native object answers to in QueryInterface.
	/// With InterfaceIsIUnknown the methods are reached only through the vtable, in declaration
	/// order after the three IUnknown slots, so this list and the native side must stay in step.
	/// </summary>
	[ComImport, Guid("debaf403-bc7c-4b0d-8d95-7ac5761a1edc"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMeshQuery
	{
		/// <summary>
		/// No PreserveSig is set, so a failing HRESULT from any method in this interface is raised
		/// as an exception, and out parameters should not be read after one is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeEZ([In] int id, out _sNode psNode, out _sTopologyList psTopology);

		/// <summary>
		/// Because signatures are transformed, the native method's final out value comes back as
		/// this int return instead of through a parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumNodesEZ();

		/// <summary>
		/// EditorBrowsable(Never) only hides this bulk call from IntelliSense; it stays callable.
		/// The IntPtr arguments reach native code unchanged, so the caller must supply valid
		/// addresses and read the native data through them. The marshaller does no conversion or
		/// bounds checking on them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodesEZ(out int piNumNodes, [In, Out] IntPtr ppsNode, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

		/// <summary>
		/// Filtered form: the three uint words are passed through as-is and are interpreted only on
		/// the native side. The EZ form above takes no filter at all.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out _sNode psNode, out _sTopologyList psTopology);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumNodes, [In, Out] IntPtr ppsNode, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

		/// <summary>
		/// Element and face lookups report their node count separately through piNumNodes,
		/// alongside the struct and the topology reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementEZ([In] int id, out int piNumNodes, out _sElement psElement, out idlDSLibrary.DSRefData psTopology);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumElementsEZ([In] int iElementType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetElementsEZ([In] int iElementType, out int piNumElements, out int piNumNodes, [In, Out] IntPtr ppsElements, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumNodes, out _sElement psElement, out idlDSLibrary.DSRefData psTopology);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumElements, out int piNumNodes, [In, Out] IntPtr ppsElements, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

		/// <summary>
		/// [In] ref int passes the address of the caller's int, so a reference to the first element
		/// of an int array hands native code the start of that array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementFaceIndex([In] int iElementId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] ref int piNodeIds, out int plFaceIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementFaceNodes([In] int iElementId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] int iFaceIndex, [In] ref int piNumNodesPerFace, out _sExteriorFace psFace);

		/// <summary>
		/// Faces also return attached-element information in its own struct, and the bulk face
		/// calls take a separate pointer for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceEZ([In] int id, out int piNumNodes, out _sExteriorFace psFace, out idlDSLibrary.DSRefData psTopology, out _sAttachedElement psAttachedElements);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumFacesEZ([In] int iFaceShape);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetFacesEZ([In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFace([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumNodes, out _sExteriorFace psFace, out idlDSLibrary.DSRefData psTopology, out _sAttachedElement psAttachedElements);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements);

		/// <summary>
		/// Reverse lookup from a node id to the ids of elements attached to it. The count and the
		/// id buffer come back from the same call, and no separate count method is declared for
		/// this lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetElementsAttachedToNodeEZ([In] int iNodeId, out int piNumElements, [In, Out] IntPtr ppiElementIds);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementsAttachedToNode([In] int iNodeId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumElements, [In, Out] IntPtr ppiElementIds);

		/// <summary>
		/// Unlike the node, element and face counts, the attribute counts come back through out int
		/// parameters on void methods rather than as return values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAttributeEZ([In] int iAttributeId, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumAttributesEZ(out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetAttributesEZ(out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAttribute([In] int iAttributeId, [In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumAttributes([In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetAttributes([In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumNodeAttributesEZ([In] int id, out int piNumAttributes);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeAttributesEZ([In] int id, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeAttribute([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iAttributeId, [In] uint ulAttributeFilter, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumNodeAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumElementAttributesEZ([In] int id, out int piNumAttributes);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementAttributesEZ([In] int id, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementAttribute([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] int iAttributeId, [In] uint ulAttributeFilter, out _sAttribute psAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumElementAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumAttributes);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

		/// <summary>
		/// Ids and indexes are distinct values. GetNodeId maps a position under a filter to an id,
		/// and GetNodeIndex maps an id to an index without taking any filter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeId([In] int index, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int pId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeIndex([In] int id, out int piIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementId([In] int index, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int pId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementIndex([In] int id, out int piIndex);

		/// <summary>
		/// Returns only the type as an int. GetElementTypeAndIndex fetches the type and the index
		/// together in one native call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetElementType([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementTypeAndIndex([In] int id, out int piElementType, out int piIndex);

		/// <summary>
		/// The argument is marshalled as a bare IUnknown pointer. A COM object passes its
		/// underlying pointer through, and a managed object is wrapped so that native code sees an
		/// IUnknown. KeepMemory takes the same kind of argument, while ReturnFunctionMemory takes
		/// none.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReturnMemory([MarshalAs(UnmanagedType.IUnknown)] object pvMemory);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReturnFunctionMemory();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void KeepMemory([MarshalAs(UnmanagedType.IUnknown)] object pvMemory);

		/// <summary>
		/// Same shape as GetFaces, except that it takes two attached-element pointers instead of
		/// one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetInternalFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements0, [In, Out] IntPtr ppiAttachedElements1);

		/// <summary>
		/// GetFaceId and GetAttachedElementInfo have mirrored shapes. One takes an attached-element
		/// struct by value and yields a face id, and the other takes a face id and yields that
		/// struct.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceId([In] _sAttachedElement sElement, out int pFaceId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAttachedElementInfo([In] int faceId, out _sAttachedElement psAttachedElements);
	}
	/// <summary>
	/// Dual interface: callers can bind early through the vtable or late through IDispatch using
	/// the DispIds. Both paths must keep working, so the vtable order and the DispId values must
	/// both stay fixed.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("1d98ed75-45b2-4d26-860a-90a9de805cff")]
	[ComImport]
	public interface INode
	{
		/// <summary>
		/// Each property's getter and setter share its DispId, and IDispatch tells a property get
		/// from a put by the invoke flag. [param: In] on a setter marks the value as input only.
		/// </summary>
		[DispId(1)]
		double X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		double Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(2)]
			set;
		}

		[DispId(3)]
		double Z
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(3)]
			set;
		}

		/// <summary>
		/// Read-only: no setter is declared, so the topology count can't be assigned through this
		/// interface.
		/// </summary>
		[DispId(4)]
		int NumTopos
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		/// <summary>
		/// Lookups by topology position are declared as methods taking an index rather than as
		/// properties. get_TopologyId returns the id alone, while GetTopologyId at DispId 7 returns
		/// the type and the id together through out parameters.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_TopologyType([In] int iTopoIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		int get_TopologyId([In] int iTopoIndex);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetTopologyId([In] int iTopoIndex, out int peType, out int piId);

		[DispId(8)]
		int Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
			[param: In]
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Mesh is marshalled as IDispatch in both directions, so any value assigned must expose
		/// IDispatch. A managed object is given a COM-callable wrapper for this.
		/// </summary>
		[DispId(9)]
		object Mesh
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// On a COM interface, bool is marshalled as VARIANT_BOOL by default: a two-byte value
		/// where true is -1, not a four-byte Win32 BOOL.
		/// </summary>
		[DispId(10)]
		bool Corner
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[param: In]
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(11)]
		IElementCollection Elements
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// set_Attribute and get_Attribute share DispId 12, so together they form one indexed
		/// property keyed by an int id. Because set_ is declared first, it occupies the earlier
		/// vtable slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void set_Attribute([In] int id, [In][MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(12)]
		IAttribute get_Attribute([In] int id);

		/// <summary>
		/// The description string is marshalled as a BSTR that is allocated for the call and freed
		/// by the marshaller afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(13)]
		IAttribute get_AttributeByDescription([In][MarshalAs(UnmanagedType.BStr)] string szDescription);

		[DispId(14)]
		IAttributeCollection Attributes
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Removal is by the same int id that set_Attribute and get_Attribute use as their key.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAttribute([In] int id);

		/// <summary>
		/// Read-only: no setter is declared.
		/// </summary>
		[DispId(16)]
		int Valency
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
