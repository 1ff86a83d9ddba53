/*
 * Declares managed views of native COM mesh types so .NET code can create and call them through
 * runtime interop. There is one plain struct of part ids, a tolerance and raw pointers, plus four
 * coclasses whose members have no managed bodies. Each coclass is marked ComImport with a class
 * Guid and FCanCreate, so `new` on it asks COM to create the native object by that Guid. Each
 * extern member is routed by the runtime to the matching slot of the interface the class
 * implements. No state is stored on the managed side; failing HRESULTs surface as exceptions.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.VelmeLia
{
	#region Structs

	/// <summary>
	/// A plain value type with no layout attribute, so C# gives it sequential layout. Fields are
	/// marshaled in declaration order with natural alignment, and reordering or retyping a field
	/// changes what native code reads. In a 64-bit process each IntPtr is 8 bytes and the two uints
	/// share the first 8, giving offsets 0, 4, 8, 16, 24, 32 and 40 and a total size of 48 bytes.
	/// </summary>
	public struct _NodeMergeInput
	{
		/// <summary>
		/// These are unsigned 32-bit ids, so a negative managed int can't be stored here without an
		/// explicit cast.
		/// </summary>
		public uint _MasterPartId;
		public uint _SlavePartId;
		/// <summary>
		/// These are raw addresses, not managed references. The struct neither owns nor pins what
		/// they point at, so the caller must keep that memory allocated and unmoved for as long as
		/// native code may use it.
		/// </summary>
		public System.IntPtr _MasterRefIdList;
		public System.IntPtr _SlaveRefIdList;
		/// <summary>
		/// Crosses as a 64-bit IEEE double whatever the process bitness.
		/// </summary>
		public double _MergeTolerance;
		/// <summary>
		/// These are also raw pointers rather than counts held inline, so any value written through
		/// them lands in the memory they address, not in this struct.
		/// </summary>
		public System.IntPtr _NumSharedNodes;
		public System.IntPtr _NumSharedNodesDetected;
	}

	#endregion
}

namespace Melmedex.Common.Interop.VelmeLia
{
	#region CoClasses

	/// <summary>
	/// Classes implementing IMeshMetricsSummary.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("098a7c7f-2d00-48ea-8f94-44e175809b89")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _MeshMetricsSummaryClass : IMeshMetricsSummary
	{
		/// <summary>
		/// DispIds let late-bound IDispatch callers reach a member by number. Both accessors carry
		/// the same id because they are the get and put halves of one property.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern double Min
		{
			// InternalCall on an extern accessor tells the runtime to supply the call itself,
			// forwarding it to the native object, so there is no managed code to step into.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			get;
			// [In] marks the value as flowing only into native code, so nothing is copied back.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern double Max
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(3)]
		public virtual extern double Average
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(4)]
		public virtual extern double StdDev
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(4)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(4)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// A bare int with no enum applied, so callers pass and read raw numbers.
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		public virtual extern int MetricType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(5)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(5)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// The argument must be an object implementing IAnsMultiplatformStream, which the marshaler
		/// passes across as a COM interface pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		public virtual extern void Save([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

		/// <summary>
		/// Takes the same stream type as Save. Neither the call order of the two nor the stream
		/// position they expect is fixed by anything here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern void Resume([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
	}

	/// <summary>
	/// Classes implementing ILongs.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("0ced4025-c5cf-4a09-9d08-607ee7566183")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _LongsClass : ILongs
	{
		/// <summary>
		/// Only a getter is declared, so managed code can't assign the count directly.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			get;
		}

		/// <summary>
		/// Values are unsigned 32-bit, while Count and indexes are signed int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern void Add([System.Runtime.InteropServices.In] uint uLVal);

		/// <summary>
		/// EditorBrowsable Never hides this overload from editor completion only, and it can still
		/// be called. Unlike Save2, it takes no stream argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.InteropServices.DispId(3)]
		public virtual extern void Save();

		/// <summary>
		/// The two bytes go to native code by value exactly as given, and no conversion to bool
		/// happens on this side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.InteropServices.DispId(4)]
		public virtual extern void Resume([System.Runtime.InteropServices.In] byte cReadLittleEndian, [System.Runtime.InteropServices.In] byte cHostLittleEndian);

		/// <summary>
		/// Compare, Intersects, PairwiseIntersects and Contains all return int rather than bool.
		/// Whatever number the native side produces is handed back unchanged for the caller to
		/// test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		public virtual extern int Compare([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILongs piOther);

		/// <summary>
		/// piOther is marshaled as an ILongs interface pointer, and passing null sends a null
		/// pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		public virtual extern void Copy([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILongs piOther);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern void Clear();

		/// <summary>
		/// Exposed as a method rather than an indexer. Index is passed straight to native code with
		/// no range check on the managed side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern uint get_Item([System.Runtime.InteropServices.In] int Index);

		/// <summary>
		/// Save2 and Resume2 each take a stream, whereas the hidden Save and Resume above take no
		/// argument or two bytes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern void Save2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern void Resume2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(11)]
		public virtual extern int Intersects([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILongs piOther);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(12)]
		public virtual extern int PairwiseIntersects([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILongs piOther);

		/// <summary>
		/// Takes the same unsigned value type as Add and Remove, so a signed int must be cast
		/// before being passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(13)]
		public virtual extern int Contains([System.Runtime.InteropServices.In] uint uLVal);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(14)]
		public virtual extern void Remove([System.Runtime.InteropServices.In] uint uLVal);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(15)]
		public virtual extern void SortIt();
	}

	/// <summary>
	/// Classes implementing INode.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("5adb75e8-79fe-4008-b377-fc3751b57755")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _NodeClass : INode
	{
		/// <summary>
		/// X, Y and Z each have their own getter and setter, so one coordinate can be changed
		/// without touching the others.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern double X
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern double Y
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(3)]
		public virtual extern double Z
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so no member here lets managed code set it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		public virtual extern int NumTopos
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(4)]
			get;
		}

		/// <summary>
		/// iTopoIndex goes to native code unchanged. Nothing here ties it to NumTopos or checks its
		/// range.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		public virtual extern int get_TopologyType([System.Runtime.InteropServices.In] int iTopoIndex);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		public virtual extern int get_TopologyId([System.Runtime.InteropServices.In] int iTopoIndex);

		/// <summary>
		/// Returns both values from one call through out parameters, where get_TopologyType and
		/// get_TopologyId need one call each for the same index. Nothing is sent in through the out
		/// parameters; both are filled on return.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern void GetTopologyId([System.Runtime.InteropServices.In] int iTopoIndex, out int peType, out int piId);

		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern int Id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(8)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(8)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Typed as object and marshaled as IDispatch. The getter hands back a late-bound object
		/// that the caller must cast or use dynamically, and the setter takes an object that can be
		/// exposed through IDispatch.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern object Mesh
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(9)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(9)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// Has no MarshalAs, so the runtime's default COM Boolean marshaling applies in both
		/// directions.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern bool Corner
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(10)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(10)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// There is no setter, so the collection reference can't be replaced from managed code.
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		public virtual extern IElementCollection Elements
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(11)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// set_Attribute and get_Attribute share DispId 12 because they are the put and get halves
		/// of one property indexed by id. C# can't declare such a property, so it appears here as
		/// two methods.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(12)]
		public virtual extern void set_Attribute([System.Runtime.InteropServices.In] int id, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAttribute piAttribute);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(12)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IAttribute get_Attribute([System.Runtime.InteropServices.In] int id);

		/// <summary>
		/// szDescription crosses as a BSTR, so the marshaler allocates a COM string for the call
		/// from the managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(13)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IAttribute get_AttributeByDescription([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szDescription);

		[System.Runtime.InteropServices.DispId(14)]
		public virtual extern IAttributeCollection Attributes
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(14)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Takes the same int id used by set_Attribute and get_Attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(15)]
		public virtual extern void RemoveAttribute([System.Runtime.InteropServices.In] int id);

		/// <summary>
		/// Read-only: only a getter is declared.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16)]
		public virtual extern int Valency
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(16)]
			get;
		}
	}

	/// <summary>
	/// Classes implementing INodeCollection.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("d5de1ce6-2d89-4910-a058-77bf202d1a82")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _NodeCollectionClass : INodeCollection
	{
		/// <summary>
		/// Read-only: only a getter is declared.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			get;
		}

		/// <summary>
		/// lNum goes to native code unchanged. Its starting index and how out-of-range values fail
		/// are not set by anything here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern INode get_Item([System.Runtime.InteropServices.In] int lNum);

		/// <summary>
		/// Takes an INode interface pointer, so any object exposing INode to COM can be passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		public virtual extern void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INode piNode);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		public virtual extern void Clear();

		/// <summary>
		/// Takes no argument and returns the node as an INode interface. The caller receives a
		/// runtime callable wrapper that keeps the native object alive until the wrapper is
		/// released.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern INode New();
	}

	#endregion
}
#pragma warning restore 1591
