/*
 * Declares the managed view of a dual COM interface through which .NET code sets a mesh import's
 * ids, mesh file name, file format, body grouping and unit string, reads its assembly mesh and
 * region id collections, and maps reference strings to uint ids and back. The runtime builds every
 * call from these declarations. Early-bound calls use vtable slots in declaration order, and
 * late-bound calls go through IDispatch by DispId, so neither the order nor the numbers can change
 * unless the native object changes with them. Strings cross as BSTRs, and id lists come back as
 * IAnsUINTColl interface pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "ICMMeshImport CoClass"

	/// <summary>
	/// The Guid is the IID the runtime passes to QueryInterface when a COM object is cast to this
	/// interface; if the native object does not answer it, the cast throws InvalidCastException.
	/// InterfaceIsDual makes the members reachable both through the vtable and through IDispatch.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("47DFB6FF-0FD8-4305-B1CC-47C9C9E6D111"), global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICMMeshImport
	{

		#region "Methods and Properties"

		/// <summary>
		/// The getter and setter share DispId 1 because IDispatch tells them apart by invoke kind
		/// (property get versus property put), so both accessors must carry the same number as the
		/// property.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		uint SourceId
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(1)]
			get;
			// In() on the setter's value means it travels only into the native object; nothing is
			// copied back, and a failing HRESULT raises an exception because PreserveSig is not
			// set.
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(1)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(2)]
		uint RootId
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(2)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(2)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(3)]
		uint AssemblyMeshId
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(3)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(3)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		/// <summary>
		/// Marshaled as BSTR both ways: the setter hands the managed string to native code as a
		/// BSTR for the call, and the getter's returned BSTR is turned into a managed string and
		/// freed by the marshaler.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		string MeshFileName
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(4)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(4)]
			[param: global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The enum crosses as its underlying integer, so each cm_MeshFormat value must equal the
		/// number the native object uses for it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(5)]
		cm_MeshFormat MeshFileFormat
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(5)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(5)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(6)]
		cm_BodyGrouping BodyGrouping
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(6)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(6)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(7)]
		int AutoIDHandling
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(7)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(7)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(8)]
		string MeshUnitSystem
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(8)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(8)]
			[param: global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Only a getter is declared, and the result comes back as an IDispatch pointer typed
		/// object, so callers must cast it to a known interface or call it late-bound.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(9)]
		object AssemblyMesh
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(9)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[global::System.Runtime.InteropServices.DispId(10)]
		uint ReferenceIdOffset
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(10)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(10)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		/// <summary>
		/// Returned as an interface pointer wrapped by the runtime; with no setter declared,
		/// managed code cannot assign a different collection here.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(11)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl PartRegionIds
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(11)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[global::System.Runtime.InteropServices.DispId(12)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ComponentRegionIds
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(12)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Parameterized lookups are written as methods named get_…, since a C# property other than
		/// the indexer cannot take an argument; the int result is the native [out, retval] value,
		/// and a failing HRESULT becomes an exception instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(13)]
		int get_HasReference([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string refString);

		/// <summary>
		/// AddTopologicalEntry and AddComponentEntry each take a string and uint pair, the shape
		/// read back by the string-to-uint get_…ReferenceId lookups and the uint-to-string
		/// get_…ReferenceString lookups below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(14)]
		void AddTopologicalEntry([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string refString, [global::System.Runtime.InteropServices.In()] uint refId);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(15)]
		void AddComponentEntry([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string refString, [global::System.Runtime.InteropServices.In()] uint refId);

		/// <summary>
		/// Each of these three lookups takes a reference string in as a BSTR and returns a uint;
		/// what comes back for a string that was never added is decided on the native side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(16)]
		uint get_TopoReferenceId([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string refString);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(17)]
		uint get_CompReferenceId([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string refString);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(18)]
		uint get_ReferenceId([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string refString);

		/// <summary>
		/// The result arrives through a ref BSTR rather than a return value. The string passed in
		/// is also marshaled to native code, and whatever the callee leaves is copied back. C#
		/// requires the variable to be assigned before the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(19)]
		void get_TopoReferenceString([global::System.Runtime.InteropServices.In()] uint topoRefId, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] ref string refString);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(20)]
		void get_CompReferenceString([global::System.Runtime.InteropServices.In()] uint compRefId, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] ref string refString);
		#endregion

	}

	#endregion

}
