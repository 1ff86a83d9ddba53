/*
 * Declares the managed view of a dual COM interface, so that .NET code can call a table of rows
 * and columns implemented in unmanaged code. The methods have no bodies; the runtime's COM wrapper
 * forwards each call and marshals strings as BSTR, objects as interface pointers or VARIANTs, and
 * integers as they are. Row operations take an IAnsIntColl of row indices. Visible rows are
 * counted separately from global rows, and get_VisibleToGlobalIndex maps one to the other.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The GUID must match the unmanaged interface ID. With a dual interface, callers can bind
	/// through the vtable or late-bind through IDispatch using the DispIds below. Vtable calls are
	/// bound by member position, so reordering, inserting or removing a member shifts every later
	/// slot.
	/// </summary>
	[ComImport]
	[Guid("40e6a8e8-37bb-45be-a3a8-9ed6185d9cdd")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSImportedFlexibleRemoteConnectorCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
	{
		/// <summary>
		/// The `new` members re-declare inherited members in this interface's own slot order. Base
		/// interface members do not take part in a COM import interface's vtable layout.
		/// </summary>
		[DispId(20000)]
		new int NumberOfColumns
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20000)]
			get;
		}

		/// <summary>
		/// This indexed property is exposed as a get_ method because C# cannot declare a
		/// parameterized property. It has no DispId, unlike the neighbouring column and row
		/// members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string get_ColumnTitle([In] int iCol);

		[DispId(20001)]
		new int NumberOfRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20001)]
			get;
		}

		/// <summary>
		/// Returns a row as an interface pointer rather than a copy of its values.
		/// </summary>
		[DispId(20002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new IDSWorksheetRowDataAuto get_RowData([In] int iRow);

		IAnsBSTRColl PromoteOrCreateOptions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Under COM interop, bool is marshaled as VARIANT_BOOL by default, since no MarshalAs
		/// overrides it here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_PromoteOrCreateOptionInEnvironment([In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

		int PrimaryPromoteOrCreateOptionIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		int NumberOfVisibleRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Turns a position among visible rows into a global row index. Use this before passing a
		/// visible position to any member that expects global indices.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_VisibleToGlobalIndex([In] int visibleIndex);

		/// <summary>
		/// Assigning this property passes a whole collection across the boundary in one call.
		/// AddSelectedActiveRow and RemoveSelectedActiveRow change one row at a time.
		/// </summary>
		IAnsIntColl VisibleActiveRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		IAnsIntColl SelectedActiveRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Promote and Create share one signature: a collection of rows and two integers, returning
		/// a collection of IDispatch objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsIDispColl Promote([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsIDispColl Create([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Check([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);

		/// <summary>
		/// vtVal is marshaled as a VARIANT, so any value a VARIANT can carry may be passed for the
		/// column.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetColumnValue([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddSelectedActiveRow([In] int row);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveSelectedActiveRow([In] int row);

		/// <summary>
		/// Takes the rows to select and the rows to unselect in a single call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);

		bool FilterFromGraphicsSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Set-only, so callers cannot read the indices back through this member.
		/// </summary>
		IAnsIntColl VisibleGlobalIndices
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SignalRefreshed();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Sort([In] int iColumn, [In] int sortType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SortNext([In] int iColumn);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRefIdForSubDataDisplay([In] int iIndex);

		/// <summary>
		/// The getter and setter share DispId 1 because they form one dispatch property.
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
		/// Returned as a late-bound IDispatch object, so callers must cast it to a known interface
		/// or call it dynamically.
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

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
		/// indexed Tag property.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string get_Tag([In] uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// An unsigned count, matching the uint index taken by get_Tag and set_Tag.
		/// </summary>
		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		[DispId(30005)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30005)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Like AddComment and AddFigure, this returns the new item as an untyped IDispatch object.
		/// </summary>
		[DispId(30006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[DispId(30001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[DispId(30002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		[DispId(30003)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30003)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(30004)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30004)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// A read/write flag exposed to both vtable and dispatch callers under DispId 30007.
		/// </summary>
		[DispId(30007)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30007)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30007)]
			[param: In]
			set;
		}
	}
}
