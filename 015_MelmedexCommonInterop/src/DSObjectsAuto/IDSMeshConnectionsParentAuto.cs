/*
 * Declares a .NET view of a COM dual interface whose members cover naming, tags, child
 * collections, and adding, generating and clearing mesh connections, extrudes, pulls and direct
 * morphs. Callers can reach it early-bound through its vtable or late-bound through IDispatch
 * using the listed DispIds. Every member is implemented by the COM object, with no managed bodies.
 * The runtime marshals strings as BSTR, object results as IDispatch pointers wrapped in runtime
 * callable wrappers, and progress sinks as COM interface pointers. Selection managers and id
 * collections pass through as opaque IDispatch objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The Guid must equal the IID the COM object answers to in QueryInterface. InterfaceIsDual
	/// puts this interface's vtable slots after IDispatch's, in declaration order, so moving,
	/// inserting or deleting a member shifts every later slot and breaks early-bound calls.
	/// </summary>
	[ComImport, Guid("48f72427-0580-4c38-9ebd-1558bf5e77c1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSMeshConnectionsParentAuto
	{
		/// <summary>
		/// The getter turns the returned BSTR into a managed string, and the setter sends its value
		/// in as a BSTR; both use DispId 1, as a property getter and setter pair.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// The result arrives as an IDispatch pointer wrapped as object, so a caller reaches a
		/// typed interface by casting, which makes the runtime call QueryInterface.
		/// </summary>
		[DispId(4)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(5)]
		object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(7)]
		eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddMeshConnectionGroup([In][MarshalAs(UnmanagedType.IDispatch)] object pSelectionMgr, [In] int iGroupType);

		[DispId(11)]
		DSAutoOrMan DetectionMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			set;
		}

		/// <summary>
		/// With no MarshalAs, bool on a COM interface crosses as VARIANT_BOOL, where true is -1 and
		/// false is 0.
		/// </summary>
		[DispId(12)]
		bool TransparencyEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: In]
			set;
		}

		/// <summary>
		/// The progress argument is passed as a plain COM interface pointer rather than IDispatch,
		/// so the object can call it early-bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void AutoConnectionsDetection([In] bool vbExcludeIntraAssembly, [In] bool vbExcludeImported, [In][MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

		[DispId(16)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[DispId(18)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[DispId(20)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 and form the getter and setter of one indexed
		/// property, written as methods because C# cannot declare a named indexed property. The
		/// index crosses as an unsigned 32-bit value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// This is a parameterised property getter written as a method, so late-bound callers see
		/// it as the IsTagInUse property taking a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void GenerateAllMeshConnections([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void ClearMeshConnections();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void RevertLastMeshConnection();

		/// <summary>
		/// DispId 15 sits after 24 on purpose: the vtable slot follows declaration position, not
		/// DispId, so this method must stay between RevertLastMeshConnection and
		/// IsBaseMeshAvailable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddNodeMove();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		bool IsBaseMeshAvailable([In] int baseMeshAttributeType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		bool HasValidConnectionChild();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		bool CanDelete();

		[DispId(28)]
		bool IgnoreMeshgroupState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[param: In]
			set;
		}

		/// <summary>
		/// The id collection goes in, and the result comes back, as untyped IDispatch objects, so
		/// their contents are known only to the COM side and are not checked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateMeshConnectionsFromContactRegions([In][MarshalAs(UnmanagedType.IDispatch)] object pContactIds);

		/// <summary>
		/// The progress sink comes first and the id collection second; a swapped call would compile
		/// only if both were typed object, so the order must match the COM signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void GenerateSelectedMeshConnections([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In][MarshalAs(UnmanagedType.IDispatch)] object pConnectionIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddMeshExtrude([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSMeshExtrudeMethod eMethod);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		bool HasValidMeshExtrude();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		void ClearSelectedMeshPulls([In][MarshalAs(UnmanagedType.IDispatch)] object pPullIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		void GenerateAllMeshEdits([In][MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		void ClearMeshEdits();

		/// <summary>
		/// DispId 32 is declared after DispId 36, so its vtable slot comes after ClearMeshEdits;
		/// keep this position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		void GenerateSelectedMeshPulls([In][MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In][MarshalAs(UnmanagedType.IDispatch)] object pPullIds);

		[DispId(37)]
		bool IgnoreMeshGroupStateOnPull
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
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddDirectMorph([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

		/// <summary>
		/// The id parameter keeps the name pPullIds, the same name the pull methods use; late-bound
		/// callers passing named arguments must use that name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		void GenerateSelectedDirectMorphs([In][MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In][MarshalAs(UnmanagedType.IDispatch)] object pPullIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		bool HasValidDirectMorph();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		void ClearSelectedDirectMorphs([In][MarshalAs(UnmanagedType.IDispatch)] object pPullIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		bool HasActiveChild();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void RemoveSelectedMeshPulls([In][MarshalAs(UnmanagedType.IDispatch)] object pPullIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		bool HasActivePullChild();
	}
}
