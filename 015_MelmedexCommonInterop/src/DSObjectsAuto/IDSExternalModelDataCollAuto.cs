/*
 * Declares the managed view of a COM dual interface that a native object implements, so .NET code
 * can read a table of rows and columns, map visible row positions to global ones, and read or
 * replace the visible and selected row sets. It also acts on groups of rows passed as an index
 * collection. Callers reach members either through vtable slots in declaration order or by DispId
 * through IDispatch. No member uses PreserveSig, so a failing HRESULT is thrown as an exception
 * and the declared return value is the retval.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// Member order fixes the vtable slots of this dual interface, so inserting, removing or
	/// reordering members shifts every later slot and sends calls to the wrong native method.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("3e824fc6-8731-49f2-acc5-a52419dd705a")]
	public interface IDSExternalModelDataCollAuto : IDSWorksheetDataAuto
	{
		[DispId(20000)]
		int NumberOfColumns
		{
			[DispId(20000)]
			get;
		}
		/// <summary>
		/// C# has no indexed properties, so a parameterized COM getter appears as a get_ method;
		/// the string comes back as a BSTR that the marshaler frees after copying.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ColumnTitle([In] int iCol);
		[DispId(20001)]
		int NumberOfRows
		{
			[DispId(20001)]
			get;
		}
		[DispId(20002)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IDSWorksheetRowDataAuto get_RowData([In] int iRow);
		IAnsBSTRColl PromoteOrCreateOptions
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// A bool in a COM interface signature is marshaled as VARIANT_BOOL by default.
		/// </summary>
		bool get_PromoteOrCreateOptionInEnvironment([In][MarshalAs(UnmanagedType.BStr)] string bsOption);
		int PrimaryPromoteOrCreateOptionIndex
		{
			get;
		}
		int NumberOfVisibleRows
		{
			get;
		}
		/// <summary>
		/// Turns a position among the visible rows into an index within the full row set; nothing
		/// on the managed side checks visibleIndex before the call.
		/// </summary>
		int get_VisibleToGlobalIndex([In] int visibleIndex);
		IAnsIntColl VisibleActiveRows
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		IAnsIntColl SelectedActiveRows
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		/// <summary>
		/// Promote and Create take the rows as one IAnsIntColl plus two int arguments, and hand
		/// back the resulting objects in an IAnsIDispColl.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsIDispColl Promote([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsIDispColl Create([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
		void Check([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);
		/// <summary>
		/// UnmanagedType.Struct on an object parameter passes it as a VARIANT, so vtVal can be any
		/// value a VARIANT can hold.
		/// </summary>
		void SetColumnValue([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In][MarshalAs(UnmanagedType.Struct)] object vtVal);
		void AddSelectedActiveRow([In] int row);
		void RemoveSelectedActiveRow([In] int row);
		void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);
		bool FilterFromGraphicsSelection
		{
			get;
			[param: In]
			set;
		}
		/// <summary>
		/// Write-only: there is no getter, so these indices cannot be read back through this
		/// property.
		/// </summary>
		IAnsIntColl VisibleGlobalIndices
		{
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		void SignalRefreshed();
		void Sort([In] int iColumn, [In] int sortType);
		void SortNext([In] int iColumn);
		void SetRefIdForSubDataDisplay([In] int iIndex);
		/// <summary>
		/// Late-bound callers reach the members from here on by these fixed DispIds, so the numbers
		/// must match what the native object dispatches on.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(2)]
		int ID
		{
			[DispId(2)]
			get;
		}
		[DispId(3)]
		int Class
		{
			[DispId(3)]
			get;
		}
		[DispId(4)]
		object Parent
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(7)]
		eObjectState State
		{
			[DispId(7)]
			get;
		}
		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
		/// indexed property.
		/// </summary>
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);
		[DispId(10006)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(10003)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(10004)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		[DispId(10005)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		[DispId(10002)]
		uint TagCount
		{
			[DispId(10002)]
			get;
		}
		/// <summary>
		/// Comments, figures and images use DispIds from 30001 upward here, unlike the 10 to 29
		/// range used for the same names on the info-tool interface.
		/// </summary>
		[DispId(30005)]
		object Images
		{
			[DispId(30005)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(30006)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();
		[DispId(30001)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		[DispId(30002)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();
		[DispId(30003)]
		object Comments
		{
			[DispId(30003)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(30004)]
		object Figures
		{
			[DispId(30004)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(30007)]
		bool Suppressed
		{
			[DispId(30007)]
			get;
			[param: In]
			[DispId(30007)]
			set;
		}
	}
}
