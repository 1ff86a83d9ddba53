/*
 * Declares three COM interfaces through which managed code works with native objects via runtime
 * callable wrappers. The first covers a workflow with its tags, settings and operations. The
 * second covers a workflow group that holds workflows and domains and can run, transfer, commit,
 * load and save them. The third enumerates VARIANT values. Casting a COM object to one of these
 * makes the runtime query it for the interface's GUID and throw InvalidCastException if it is
 * refused. The runtime supplies every method body, every string crosses as a BSTR, and a failing
 * HRESULT returned by any member surfaces as a managed exception rather than a return code.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Dual interface: once a wrapper is cast to this type, calls are bound through the native
	/// vtable, so members must stay in the exact order the native interface lays them out, with
	/// each getter before its setter. Moving, inserting or deleting one member shifts every later
	/// slot, and calls then land on the wrong native method without any error at the point of the
	/// change. The DispIds matter only when the same object is called late-bound through IDispatch.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("8b180d65-ee98-4b44-b18a-a45b92e1a00f")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IDSEngineeringModelWorkflowAuto
	{
		
		/// <summary>
		/// Read-write name. The getter receives a BSTR that the runtime copies into a managed
		/// string and then frees. The setter builds a temporary BSTR that is freed after the call,
		/// and a null string goes across as a null BSTR pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string Name
		{
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// Both accessors carry DispId 1 because IDispatch treats a property get and put as one
			// member. In the vtable they are two separate slots, get first then set, which is why
			// their relative order must not change.
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Read-only: only a getter slot exists, so the interface gives no way to assign this value
		/// from managed code.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int ID
		{
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Read-only integer passed back as is. The interface attaches no meaning or range to it,
		/// so callers should not assume one from this declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int Class
		{
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returns the parent as a raw IDispatch pointer surfaced as object. A caller must cast the
		/// wrapper to a concrete COM interface, which issues a QueryInterface and throws
		/// InvalidCastException if the object refuses it. A null native pointer comes back as null,
		/// so check before casting.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		object Parent
		{
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Comes back the same way as Parent, as an untyped IDispatch wrapper. The declaration does
		/// not say which collection interface the result supports, so a cast to the wrong one fails
		/// only at run time.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		object Children
		{
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The enum is passed as its underlying integer with no range check. A native value that
		/// matches no member of the managed enum still arrives, as that raw number.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Tags form an indexed property on the COM side, and C# cannot declare named indexed
		/// properties. get_Tag and set_Tag therefore appear as ordinary methods sharing DispId
		/// 10006, and they must stay adjacent and in this order to match the vtable.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

		/// <summary>
		/// The index is an unsigned 32-bit value, so a negative int cast to it becomes a very large
		/// number rather than failing in managed code. An index the native object rejects shows up
		/// only as an exception from its HRESULT.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// The interface does no duplicate check of its own before the call. get_IsTagInUse lets a
		/// caller test a tag first when duplicates matter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// Removes by the tag's text, unlike set_Tag, which addresses a tag by position.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// Despite the get_ prefix this is a method with an argument, not a property. The result
		/// crosses as a VARIANT_BOOL, the default for bool on COM interfaces, and is converted to
		/// bool.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// Unsigned count, so it cannot be negative. Comparing it against an int loop counter mixes
		/// signed and unsigned types, so a uint counter avoids implicit conversions.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		uint TagCount
		{
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Read-write enum. The setter passes the underlying integer, so an undefined value cast to
		/// the enum goes through unchanged for the native side to accept or reject.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		Melmedex.Common.Interop.DSObjectTypes.EngineeringModelWorkflowType WorkflowType
		{
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Text counterpart held beside WorkflowType. The interface itself does not link the two,
		/// so setting one says nothing here about the value of the other.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		string WorkflowString
		{
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Marshaled as VARIANT_BOOL in both directions. get_Operations and the group's
		/// get_Workflows take a boolean flag named bIgnoreSuppressed.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		bool Suppressed
		{
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Read-write status, separate from the read-only State above, which has its own enum type
		/// and DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		Melmedex.Common.Interop.DSObjectTypes.EngineeringModelObjectStatusType Status
		{
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Declared as a method because it takes an argument. The flag goes in as a VARIANT_BOOL,
		/// and the collection comes back as an untyped IDispatch wrapper that must be cast before
		/// use.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object get_Operations([System.Runtime.InteropServices.InAttribute()] bool bIgnoreSuppressed);

		/// <summary>
		/// Unlike the other object getters, this marshals its result as a plain interface pointer
		/// typed IAnsIntColl. The caller receives a typed wrapper and needs no cast.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetApplicableOperationTypes();

		/// <summary>
		/// Returns the new item as IDispatch. The wrapper holds a COM reference until it is
		/// released or collected, so callers that create many items can release each one with
		/// Marshal.ReleaseComObject when done.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object AddOperation();

		/// <summary>
		/// Adds by enum type and returns nothing. Unlike AddOperation, the caller gets no handle to
		/// the new item and must look it up again through get_Operations.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddMaestroOperation([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.EngineeringModelOperationType operationType);
	}
	
	/// <summary>
	/// Also dual, with its own GUID. Its first members repeat the workflow interface's Name through
	/// TagCount with the same DispIds, but the two share no managed base interface. Code therefore
	/// cannot handle both through one type, and each interface must keep its own vtable order.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("f956f587-f0d6-4ff9-b593-d26eaf634203")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IDSEngineeringModelWorkflowGroupAuto
	{
		
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string Name
		{
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int ID
		{
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int Class
		{
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(4)]
		object Parent
		{
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(5)]
		object Children
		{
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Same indexed tag property as on the workflow interface, declared as a get and set method
		/// pair under one DispId that must stay adjacent.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		uint TagCount
		{
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// DispId 13 here names the workflow collection, while on the workflow interface 13 is
		/// Status. DispIds are scoped to each interface, so matching numbers across the two mean
		/// nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object get_Workflows([System.Runtime.InteropServices.InAttribute()] bool bIgnoreSuppressed);

		/// <summary>
		/// Returns a typed IAnsIntColl wrapper with no cast needed, as GetApplicableOperationTypes
		/// does.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetApplicableWorkflowTypes();

		/// <summary>
		/// Read-only int. The declaration gives no unit or encoding for it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		int WorkflowStatistics
		{
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(15)]
		bool Suppressed
		{
			[System.Runtime.InteropServices.DispIdAttribute(15)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(15)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Read-write BSTR property. Null and empty marshal differently, null as a null pointer and
		/// empty as a zero-length BSTR, so the native side can tell them apart.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		string ModelContextString
		{
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Read-write enum passed as its underlying integer, with the same lack of range checking
		/// as the other enum properties.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		Melmedex.Common.Interop.DSObjectTypes.EngineeringModelModeType EngineeringModelMode
		{
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// LoadMaestroXml takes no file argument, while SaveMaestroXml takes one. Only the save
		/// call names its file in the call itself.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		string WorkflowFile
		{
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Clear and Reset take no arguments and return nothing. A failure is visible only as an
		/// exception converted from the HRESULT.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(19)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();

		[System.Runtime.InteropServices.DispIdAttribute(20)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Reset();

		/// <summary>
		/// Returns the new workflow as an untyped IDispatch wrapper, which is cast like Parent and
		/// released like AddOperation's result.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(21)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object AddWorkflow();

		/// <summary>
		/// Like AddMaestroOperation, this adds by enum type and hands back no object, so the result
		/// is reachable only through get_Workflows.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddMaestroWorkflow([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.EngineeringModelWorkflowType workflowType);

		/// <summary>
		/// AddLabelGroup, AddGeometryDomain and AddMeshDomain each return an untyped IDispatch. The
		/// read-only LabelGroup, GeometryDomain and MeshDomain properties further down return the
		/// same kind of wrapper.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(23)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object AddLabelGroup();

		[System.Runtime.InteropServices.DispIdAttribute(24)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object AddGeometryDomain();

		[System.Runtime.InteropServices.DispIdAttribute(25)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object AddMeshDomain();

		/// <summary>
		/// Takes no input and returns nothing. Any failure arrives as an exception from its
		/// HRESULT.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(26)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void TransferGeometry();

		[System.Runtime.InteropServices.DispIdAttribute(27)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void LoadMaestroXml();

		/// <summary>
		/// The file name goes in as a temporary BSTR that is freed after the call. A null name
		/// arrives natively as a null pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(28)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SaveMaestroXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlFileName);

		/// <summary>
		/// RunNextOperation has CanRunNextOperation, and RunAllOperations has
		/// CanExecuteAllOperations, as boolean queries further down. Nothing in the interface
		/// forces a caller to check first.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(29)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RunNextOperation();

		[System.Runtime.InteropServices.DispIdAttribute(30)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RunAllOperations();

		[System.Runtime.InteropServices.DispIdAttribute(31)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void TransferToMechanical();

		[System.Runtime.InteropServices.DispIdAttribute(32)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CommitPrimeMesh();

		/// <summary>
		/// Read-only IDispatch getter. Read again after AddLabelGroup rather than assuming the
		/// earlier wrapper is still the current object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(33)]
		object LabelGroup
		{
			[System.Runtime.InteropServices.DispIdAttribute(33)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(34)]
		object GeometryDomain
		{
			[System.Runtime.InteropServices.DispIdAttribute(34)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(35)]
		object MeshDomain
		{
			[System.Runtime.InteropServices.DispIdAttribute(35)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Each Can method takes no arguments and returns a VARIANT_BOOL converted to bool.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(36)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool CanTransferCADGeometry();

		[System.Runtime.InteropServices.DispIdAttribute(37)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool CanRunNextOperation();

		[System.Runtime.InteropServices.DispIdAttribute(38)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool CanExecuteAllOperations();

		/// <summary>
		/// CanSaveXmlFile carries DispId 40 yet comes before CanLoadXmlFile with DispId 39. Vtable
		/// slots follow declaration order, not DispId, so reordering these two by number would send
		/// each call to the other's slot.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(40)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool CanSaveXmlFile();

		[System.Runtime.InteropServices.DispIdAttribute(39)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool CanLoadXmlFile();

		[System.Runtime.InteropServices.DispIdAttribute(41)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool CanCommit();

		/// <summary>
		/// Unit enum from a separate types namespace, passed as its underlying integer in both
		/// directions.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(42)]
		Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType ModelLengthUnit
		{
			[System.Runtime.InteropServices.DispIdAttribute(42)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(42)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Takes no arguments and returns nothing. Its effect can only be observed by reading other
		/// members afterwards.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(43)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RetrieveMaestroModelContext();
		
		/// <summary>
		/// GetWorkflowId, GetOperationId, GetControlId and GetOutcomeId each send one string as a
		/// BSTR and get back an unsigned 32-bit id. How an unknown string is answered is left to
		/// the native object, and a failure arrives as an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(44)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		uint GetWorkflowId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string workflowString);
		
		[System.Runtime.InteropServices.DispIdAttribute(45)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		uint GetOperationId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string operationString);
		
		[System.Runtime.InteropServices.DispIdAttribute(46)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		uint GetControlId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string controlString);
		
		[System.Runtime.InteropServices.DispIdAttribute(47)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		uint GetOutcomeId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string outcomeString);
	}
	
	/// <summary>
	/// IUnknown-only interface, so calls go solely through the vtable. The DispIds below have no
	/// effect, and only declaration order matters. The four methods follow the Next, Skip, Reset
	/// and Clone shape of the standard IEnumVARIANT, but under a different GUID, so this is a
	/// separate interface.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("8dd84f99-e19a-4454-ae4f-99a12706b436")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSEnumVariants
	{
		
		/// <summary>
		/// ulNum is the count requested, pdVals is marshaled as one VARIANT converted to a managed
		/// object, and pcFetched reports how many items came back. Only failing HRESULTs throw, so
		/// a success code such as S_FALSE raises nothing, and callers should test pcFetched to
		/// detect the end.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pdVals, out uint pcFetched);

		/// <summary>
		/// Advances the position by ulNum without returning the skipped items. The count is
		/// unsigned, like Next's.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);

		/// <summary>
		/// Belongs to the enumerator and is unrelated to the group's Reset. The two share a name
		/// but are separate slots on different interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Reset();

		/// <summary>
		/// The second enumerator comes back through an out interface pointer, wrapped in its own
		/// runtime callable wrapper already typed as IDSEnumVariants, so no cast is needed.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IDSEnumVariants ppEnumVnts);
	}
}
