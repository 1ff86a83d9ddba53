/*
 * Declares managed views of COM interfaces for a node collection, part meshes and their
 * collections, direct part-mesh transform and topology operations, and attribute ownership; the
 * runtime binds each one to a native object through the GUID on the interface. IPartMesh hands out
 * INodeCollection, IElementCollection, body, assembly and attribute interfaces, and takes such
 * objects back through its Add methods, while the collection interfaces pass INode and IPartMesh
 * pointers in and out. IPartTopologyUpdater receives an IPartTopologyProvider, whose GetTopology
 * maps an old topology id to a new id and a DSRefType. Calls go through vtable slots, so the order
 * of members in each interface is part of its binary contract.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.idldsgelib;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Dual interface: callers can go through the vtable or late-bound through IDispatch, where
	/// each member is found by its DispId. Reordering members breaks vtable callers, and changing a
	/// DispId breaks late-bound callers.
	/// </summary>
	[Guid("c038d012-8ee4-4a12-a559-2f92bb655ba2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface INodeCollection
	{
		/// <summary>
		/// The DispId sits on both the property and its accessor so that late-bound callers resolve
		/// the property under the same id as its getter.
		/// </summary>
		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// The indexer appears as a plain get_Item method taking lNum, because C# cannot declare a
		/// named indexed property. Which index base lNum uses is decided by the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INode get_Item([In] int lNum);

		/// <summary>
		/// A failing HRESULT from any member without PreserveSig, this one included, reaches the
		/// caller as a thrown COMException rather than as a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] INode piNode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INode New();
	}

	/// <summary>
	/// The DispIds restart at 1 here even though the interface derives from IBaseMesh. The ids
	/// below belong to this dispatch interface only.
	/// </summary>
	[Guid("394d7f94-b016-49d0-b7a0-868eca73e660")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IPartMesh : IBaseMesh
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INode get_NodeEZ([In] int id);

		[DispId(2)]
		int NumNodesEZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		INodeCollection NodesEZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElement get_ElementEZ([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		int get_NumElementsEZ([In] int iElementType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElementCollection get_ElementsEZ([In] int iElementType);

		/// <summary>
		/// The three uint filter arguments are passed through unchanged; the same trio reappears on
		/// the count, collection and element lookups below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INode GetNode(
			[In] int id, 
			[In] uint ulAppliedFilter, 
			[In] uint ulFilter0, 
			[In] uint ulFilter1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void AddNode([In][MarshalAs(UnmanagedType.Interface)] INode piNode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		int get_NumNodes(
			[In] uint ulAppliedFilter, 
			[In] uint ulFilter0, 
			[In] uint ulFilter1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INodeCollection GetNodes(
			[In] uint ulAppliedFilter, 
			[In] uint ulFilter0, 
			[In] uint ulFilter1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void AddNodes([In][MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElement GetElement(
			[In] int id, 
			[In] uint ulAppliedFilter, 
			[In] uint ulFilter0, 
			[In] uint ulFilter1, 
			[In] int iElementType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void AddElement([In][MarshalAs(UnmanagedType.Interface)] IElement piElement);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		int get_NumElements(
			[In] uint ulAppliedFilter, 
			[In] uint ulFilter0, 
			[In] uint ulFilter1, 
			[In] int iElementType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElementCollection GetElements(
			[In] uint ulAppliedFilter, 
			[In] uint ulFilter0, 
			[In] uint ulFilter1, 
			[In] int iElementType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void AddElements([In][MarshalAs(UnmanagedType.Interface)] IElementCollection piElements);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAttribute GetAttribute([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		void AddAttribute([In][MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAttribute get_AttributeByDescription([In][MarshalAs(UnmanagedType.BStr)] string szDescription);

		[DispId(20)]
		IAttributeCollection Attributes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void Commit(uint ulAppliedFilter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void Clear([In] uint ulAppliedFilter, [In] uint ulFilter);

		/// <summary>
		/// piOther is marshalled as an IDispatch pointer, so the object passed in must expose
		/// IDispatch or marshalling fails before the call is made.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void Copy(
			[In][MarshalAs(UnmanagedType.IDispatch)] object piOther, 
			[In] uint ulAppliedFilter, 
			[In] uint ulFilter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void DeleteNode([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void DeleteElement([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void RemoveAttribute([In] int id);

		/// <summary>
		/// writeMode defaults to 0 as a C# optional parameter. The compiler writes that constant
		/// into each call site, so changing the default here has no effect on code that is not
		/// recompiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void OpenLogFile(
			[In][MarshalAs(UnmanagedType.BStr)] string szFileName, 
			[In] int writeMode = 0);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void CloseLogFile();

		/// <summary>
		/// ulAppliedFilter defaults to 0u as a C# optional parameter, inserted at compile time into
		/// callers that omit it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void WriteReport(
			[In][MarshalAs(UnmanagedType.BStr)] string szFileName, 
			[In] uint ulAppliedFilter = 0u);

		[DispId(30)]
		int Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void Draw(
			[In][MarshalAs(UnmanagedType.IUnknown)] object piGfxStream, 
			[In] uint ulFlags);

		[DispId(32)]
		int NumElementsAll
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IExteriorFaceCollection get_ExteriorFacesEZ(
			[In] uint pid, 
			[In] int iExteriorFaceType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		int get_NodeIndexFromId([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBodyMesh GetBody([In] int id, [In] uint ulAppliedFilter);

		[DispId(36)]
		IAssemblyMesh Assembly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Id is the only identity value here with a setter. Assigning it makes a COM call through
		/// the dispatch id 37 put accessor.
		/// </summary>
		[DispId(37)]
		int Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBodyMesh CreateEmptyBody([In] int id, [In] uint ulAppliedFilter);

		[DispId(39)]
		int NumBodies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			get;
		}

		[DispId(40)]
		IAnsInformationCollection Information
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(40)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		void ClearAllBodies();

		[DispId(42)]
		int Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void ShiftDecoupledNodesAndElements(
			[In] int iNodeOffset, 
			[In] int iElementOffset);

		[DispId(44)]
		int UsingLegacyTopology
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		void UpdatePersistentTopologyIds(
			[In][MarshalAs(UnmanagedType.IDispatch)] object piPM, 
			[In] uint lAssemblyId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		void ConvertPersistentTopologyIdsToTopoIds(
			[In][MarshalAs(UnmanagedType.IDispatch)] object piPM, 
			[In] uint lAssemblyId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		void CopyFromPart(
			[In] int iParentPart, 
			[In][MarshalAs(UnmanagedType.IDispatch)] object piPM, 
			[In] uint lAssemblyId);

		/// <summary>
		/// The struct is returned by value, so its managed layout must match the native layout
		/// field for field.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(48)]
		_sMetricsCachedData GetPartMetricsCacheByType([In] int metrickey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		void AddBody(
			[In][MarshalAs(UnmanagedType.Interface)] IBodyMesh piBody,
			[In] uint ulAppliedFilter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		void CopyFromPart2(
			[In] int iParentPart, 
			[In][MarshalAs(UnmanagedType.IDispatch)] object piPM, 
			[In] uint lAssemblyId, 
			[In][MarshalAs(UnmanagedType.IDispatch)] object piMasterTransform, 
			[In][MarshalAs(UnmanagedType.IDispatch)] object piSlaveTransform);

		/// <summary>
		/// The answer comes back through pbVal rather than as a return value. The caller must pass
		/// an assigned int variable, which the native side overwrites.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		void HasSharedNodes(ref int pbVal);

		/// <summary>
		/// In COM interop a bool return is marshalled as VARIANT_BOOL by default, not as a 4-byte
		/// Win32 BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		bool DoesReferenceHaveMesh([In] uint iRefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetRegionMesh();

		[DispId(54)]
		object MeshNamedSelectionColl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// ref uint passes only the address of one uint. How many values the native side reads from
		/// that address is set by the native code and numEntities, not by the marshaller. Passing
		/// ref array[0] pins the array for the duration of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		void BeginTrackIdRenumbering(
			[In] uint clusterId, 
			[In] uint numEntities, 
			[In] ref uint oldEntityIds, 
			[In] int entityType);

		/// <summary>
		/// Hidden from IntelliSense. newEntityIds is a raw pointer passed by value, so the
		/// marshaller neither allocates nor copies the buffer; the caller must supply memory the
		/// native side can write to, and numEntities comes back through the out parameter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		void EndTrackIdRenumbering(
			[In] uint clusterId, 
			out uint numEntities, 
			[Out] IntPtr newEntityIds);
	}

	/// <summary>
	/// Collection of part meshes with the same Count, get_Item, Add and Clear shape and DispIds 1
	/// to 4 as INodeCollection.
	/// </summary>
	[Guid("11b301f5-f947-47c1-a840-1ef0aa432720")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IPartMeshCollection
	{
		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPartMesh get_Item([In] int lNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] IPartMesh piMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
	}

	/// <summary>
	/// IUnknown-based with no DispIds, so these members can be reached only through the vtable and
	/// never late-bound through IDispatch.
	/// </summary>
	[Guid("3a61e1cf-788b-497d-ad19-aea76ae5e693")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IPartMeshDirect
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPartTransform(idlDSGeMatrix3d sTransform);

		/// <summary>
		/// The transform is passed by ref so the native side can fill in the caller's struct.
		/// SetPartTransform above takes the struct by value instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPartTransform(ref idlDSGeMatrix3d psTransform);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ImposeLegacyTopologies();

		/// <summary>
		/// index is a node index, not a node id. IPartMesh.get_NodeIndexFromId converts an id to
		/// the index this method expects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateNodeFromIndex(
			int index, 
			double x, 
			double y, 
			double z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateTopologyData(
			[In][MarshalAs(UnmanagedType.IDispatch)] object piTopologyMapping);
	}

	/// <summary>
	/// The topology provider is handed to IPartTopologyUpdater.UpdateTopology.
	/// </summary>
	[Guid("b3ad38ec-4a4d-45af-a03c-3538aa2f9d51")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IPartTopologyProvider
	{
		bool IsPersistentTopoProvider
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// With PreserveSig the returned int is the raw HRESULT and no exception is thrown on
		/// failure, so the caller must check it before relying on iNewTopoId and iTopoType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		int GetTopology(
			[In] uint iOldTopoId, 
			out uint iNewTopoId, 
			out DSRefType iTopoType);
	}

	[Guid("0c0687f9-d2f0-4844-9109-b89a379a4f2e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IPartTopologyUpdater
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateTopology(
			[In][MarshalAs(UnmanagedType.Interface)] IPartTopologyProvider piPartTopologyProvider);
	}

	[Guid("bb1f74f8-a594-40e2-851f-368c087ef1c8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IUnstructuredAttribute
	{
		/// <summary>
		/// ppiAtt is in/out as an IUnknown reference: the caller's object, which may be null, goes
		/// in, and the variable is overwritten with whatever the native side returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetUnderlyingAttribute(
			[In][Out][MarshalAs(UnmanagedType.IUnknown)] ref object ppiAtt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetUnderlyingAttribute(
			[In][MarshalAs(UnmanagedType.IUnknown)] object piAtt);

		/// <summary>
		/// eOwnerType tells the native side what kind of object piOwner is. RemoveFromOwner below
		/// takes no arguments, so it acts on whichever owner was set last.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetOwner(
			[In][MarshalAs(UnmanagedType.IUnknown)] object piOwner, 
			[In] _eAttributeOwner eOwnerType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveFromOwner();
	}
}
