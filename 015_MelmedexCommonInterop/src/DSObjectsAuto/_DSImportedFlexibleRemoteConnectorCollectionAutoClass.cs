/*
 * Exposes an unmanaged COM object to managed code. Creating the class with new makes the runtime
 * build the COM object by the CLSID in its Guid attribute, and every member is an extern
 * InternalCall that the runtime forwards to that object, so no member has a C# body. One object
 * serves three interfaces together: worksheet-style row and column reads, row visibility and
 * selection, sorting, promote and create calls over rows, and naming, tags and attached images,
 * comments and figures. Row operations take caller-built IAnsIntColl collections of row numbers.
 * Results come back as marshaled strings, values or runtime-wrapped interface pointers.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport makes construction go through COM instead of the managed allocator. TypeLibType
	/// 0x2 marks the coclass as creatable. ClassInterface 0x0 exposes no class interface of its
	/// own, so the public virtual members reach COM clients only through the three implemented
	/// interfaces. A failing HRESULT from any call surfaces as a managed exception, because no
	/// member uses PreserveSig.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType((short)0x2)]
	[global::System.Runtime.InteropServices.ClassInterface((short)0x0)]
	[global::System.Runtime.InteropServices.Guid("bf25ed15-cddf-4d5d-bc01-4624803b7f69")]
	public class _DSImportedFlexibleRemoteConnectorCollectionAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSImportedFlexibleRemoteConnectorCollectionAuto, global::Melmedex.Common.Interop.DSObjectsAuto.IDSExternalModelDataCollAuto, global::Melmedex.Common.Interop.DSObjectsAuto.IDSWorksheetDataAuto
	{
		/// <summary>
		/// Read-only column count; DispId 20000 is the dispatch identifier that late-bound
		/// IDispatch callers use. The getter repeats it because the accessor, not the property, is
		/// what gets dispatched.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(20000)]
		public virtual extern int NumberOfColumns { [global::System.Runtime.InteropServices.DispId(20000)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// A parameterized COM property written as a get_ method, since C# cannot declare named
		/// indexed properties. The returned BSTR is copied into a managed string by the marshaler,
		/// and iCol is not range-checked on the managed side.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_ColumnTitle([global::System.Runtime.InteropServices.In] int iCol);

		/// <summary>
		/// Read-only row count under DispId 20001, following the same accessor-level DispId pattern
		/// as NumberOfColumns.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(20001)]
		public virtual extern int NumberOfRows { [global::System.Runtime.InteropServices.DispId(20001)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Returns the row object as an interface pointer that the runtime wraps so it can be used
		/// as IDSWorksheetRowDataAuto; the row number goes across as a plain int with no managed
		/// bounds check.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(20002)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectsAuto.IDSWorksheetRowDataAuto get_RowData([global::System.Runtime.InteropServices.In] int iRow);

		/// <summary>
		/// Read-only collection of BSTR strings returned as a wrapped interface pointer; it carries
		/// no DispId, so late-bound callers resolve it by name.
		/// </summary>
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// The option string is sent as an in-only BSTR and the result comes back as a bool, which
		/// COM interop marshals by default as VARIANT_BOOL.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_PromoteOrCreateOptionInEnvironment([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);

		/// <summary>
		/// Read-only int index; the managed side does not relate it to PromoteOrCreateOptions or
		/// check it against that collection's size.
		/// </summary>
		public virtual extern int PrimaryPromoteOrCreateOptionIndex { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Read-only count of visible rows, kept apart from NumberOfRows.
		/// </summary>
		public virtual extern int NumberOfVisibleRows { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Parameterized getter that takes an index among visible rows and returns an int from the
		/// COM object; no managed validation of visibleIndex happens before the call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_VisibleToGlobalIndex([global::System.Runtime.InteropServices.In] int visibleIndex);

		/// <summary>
		/// Readable and writable row collection. The setter passes the caller's IAnsIntColl in
		/// only, so changes the COM object makes to it are not copied back through this call.
		/// </summary>
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set; }

		/// <summary>
		/// Readable and writable collection of selected rows. AddSelectedActiveRow,
		/// RemoveSelectedActiveRow and UpdateSelectedActiveRows offer finer-grained changes to the
		/// same selection without replacing the whole collection.
		/// </summary>
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set; }

		/// <summary>
		/// Takes the rows to act on as an interface pointer plus two int arguments, and returns an
		/// IAnsIDispColl whose items are IDispatch objects the caller must cast or use late-bound.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In] int item, [global::System.Runtime.InteropServices.In] int parent);

		/// <summary>
		/// Same signature and marshaling as Promote: a row collection in, two ints in and an
		/// IAnsIDispColl back; the two calls differ only in which COM method is invoked.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In] int item, [global::System.Runtime.InteropServices.In] int parent);

		/// <summary>
		/// Sends a row collection and a bool flag in one call, so many rows can be changed without
		/// one round trip per row.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Check([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In] bool val);

		/// <summary>
		/// vtVal is marshaled as a VARIANT (UnmanagedType.Struct). Any boxed value the marshaler
		/// can convert may be passed; for example, a boxed int becomes VT_I4 and a string becomes
		/// VT_BSTR, while a value with no VARIANT mapping fails at the call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetColumnValue([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In] int column, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);

		/// <summary>
		/// Adds one row number to the selection as a plain int.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddSelectedActiveRow([global::System.Runtime.InteropServices.In] int row);

		/// <summary>
		/// Removes one row number from the selection, mirroring AddSelectedActiveRow.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void RemoveSelectedActiveRow([global::System.Runtime.InteropServices.In] int row);

		/// <summary>
		/// Passes two collections in a single call. They carry no In attribute, but interface
		/// pointers are marshaled caller-to-callee by default, so the behaviour matches the
		/// explicitly tagged parameters elsewhere.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void UpdateSelectedActiveRows([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

		/// <summary>
		/// Readable and writable bool, marshaled as VARIANT_BOOL like the other bool members.
		/// </summary>
		public virtual extern bool FilterFromGraphicsSelection { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; [param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set; }

		/// <summary>
		/// Write-only property: with no getter, C# callers can assign the collection but cannot
		/// read it back through this member.
		/// </summary>
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set; }

		/// <summary>
		/// Takes no arguments and returns nothing; any effect belongs entirely to the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SignalRefreshed();

		/// <summary>
		/// sortType is passed as a plain int, so no managed enum limits the values a caller can
		/// send.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Sort([global::System.Runtime.InteropServices.In] int iColumn, [global::System.Runtime.InteropServices.In] int sortType);

		/// <summary>
		/// Takes only a column index, leaving the choice of sort type to the COM object, unlike
		/// Sort, which takes it explicitly.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SortNext([global::System.Runtime.InteropServices.In] int iColumn);

		/// <summary>
		/// Passes a single int index to the COM object with no managed validation.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetRefIdForSubDataDisplay([global::System.Runtime.InteropServices.In] int iIndex);

		/// <summary>
		/// Readable and writable name under DispId 1. Both accessors marshal the value as a BSTR,
		/// and the setter sends it in only.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		public virtual extern string Name { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.InteropServices.DispId(1)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; [global::System.Runtime.InteropServices.DispId(1)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: global::System.Runtime.InteropServices.In]
			set; }

		/// <summary>
		/// Read-only int identifier under DispId 2.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2)]
		public virtual extern int ID { [global::System.Runtime.InteropServices.DispId(2)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Read-only int under DispId 3, returned as a raw int rather than an enum.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(3)]
		public virtual extern int Class { [global::System.Runtime.InteropServices.DispId(3)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Returned as an IDispatch pointer typed as object. Callers must cast it to a known COM
		/// interface, which triggers a QueryInterface, or call it late-bound.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		public virtual extern object Parent { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.InteropServices.DispId(4)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Read-only object under DispId 5, returned as IDispatch and handled like Parent.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(5)]
		public virtual extern object Children { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.InteropServices.DispId(5)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Returned as the eObjectState enum, so the int from COM is reinterpreted as that enum
		/// type without managed range checking.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [global::System.Runtime.InteropServices.DispId(7)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Getter half of one parameterized COM property, paired with set_Tag under the same DispId
		/// 10006. The index is uint, so negative values cannot be expressed, and it uses the same
		/// unsigned type as TagCount.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		[global::System.Runtime.InteropServices.DispId(10006)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_Tag([global::System.Runtime.InteropServices.In] uint index);

		/// <summary>
		/// Setter half of the Tag property: sends the index and the new BSTR value in one call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10006)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([global::System.Runtime.InteropServices.In] uint index, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// Appends a tag given as an in-only BSTR under DispId 10003.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10003)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// Removes a tag by its string value rather than by index, unlike set_Tag.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10004)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// Checks a tag by its string value and returns a VARIANT_BOOL-marshaled bool.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10005)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// Read-only unsigned tag count under DispId 10002.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10002)]
		public virtual extern uint TagCount { [global::System.Runtime.InteropServices.DispId(10002)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Read-only object returned as IDispatch, handled like Parent.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(30005)]
		public virtual extern object Images { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.InteropServices.DispId(30005)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Takes no arguments and returns the added object as IDispatch, so callers need a cast or
		/// a late-bound call to use it.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.InteropServices.DispId(30006)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object AddImage();

		/// <summary>
		/// Returns the added comment object as IDispatch; Comments returns the related collection.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.InteropServices.DispId(30001)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object AddComment();

		/// <summary>
		/// Returns the added figure object as IDispatch; Figures returns the related collection.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.InteropServices.DispId(30002)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object AddFigure();

		/// <summary>
		/// Read-only object under DispId 30003, returned as IDispatch.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(30003)]
		public virtual extern object Comments { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.InteropServices.DispId(30003)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Read-only object under DispId 30004, returned as IDispatch.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(30004)]
		public virtual extern object Figures { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.InteropServices.DispId(30004)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; }

		/// <summary>
		/// Readable and writable bool under DispId 30007, with both accessors dispatched under the
		/// same identifier.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(30007)]
		public virtual extern bool Suppressed { [global::System.Runtime.InteropServices.DispId(30007)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get; [global::System.Runtime.InteropServices.DispId(30007)]
			[param: global::System.Runtime.InteropServices.In]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set; }
	}
}
