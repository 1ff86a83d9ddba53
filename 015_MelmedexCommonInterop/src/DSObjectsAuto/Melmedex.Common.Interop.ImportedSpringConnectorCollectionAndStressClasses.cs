/*
 * Declares two COM-imported classes whose members have no managed bodies: each extern InternalCall
 * member is routed by the runtime to the COM object behind the instance. Strings cross as BSTR,
 * object values as VARIANT or IDispatch, and collections as interface pointers. The collection
 * class exposes a worksheet of columns and rows and hands each row back through
 * IDSWorksheetRowDataAuto, the interface the stress class implements. Integer collections passed
 * as piRows name the target rows for Promote, Create, Check and SetColumnValue.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	#region _DSImportedSpringConnectorCollectionAutoClass
	/// <summary>
	/// The Guid is the class identifier the runtime uses to create the COM object when this type is
	/// constructed with new; TypeLibType(2) is the FCanCreate flag, and ClassInterface 0 is
	/// ClassInterfaceType.None, so no class interface is generated for COM clients.
	/// </summary>
	[ComImport, Guid("f6404279-441f-4139-a7ac-e97456be3089")]
	[TypeLibType(2)]
	[ClassInterface((short) 0)]
	public class _DSImportedSpringConnectorCollectionAutoClass : IDSImportedSpringConnectorCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
	{
		/// <summary>
		/// The DispId sits on both the property and its getter so late-bound IDispatch callers and
		/// the accessor share one dispatch id.
		/// </summary>
		[DispId(20000)]
		public virtual extern int NumberOfColumns
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(20000)] get;
		}
		/// <summary>
		/// get_ColumnTitle is the C# form of a COM property that takes an argument, here the column
		/// index iCol; NumberOfColumns gives the count to iterate against.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ColumnTitle([In] int iCol);
		[DispId(20001)]
		public virtual extern int NumberOfRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(20001)] get;
		}
		/// <summary>
		/// Each row comes back as an interface pointer to a separate COM object, so row data is
		/// read through that object rather than through this collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20002)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDSWorksheetRowDataAuto get_RowData([In] int iRow);
		public virtual extern IAnsBSTRColl PromoteOrCreateOptions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// The option string is sent as a BSTR and compared on the COM side; PromoteOrCreateOptions
		/// supplies the strings, and PrimaryPromoteOrCreateOptionIndex is an int into that same
		/// list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_PromoteOrCreateOptionInEnvironment([In][MarshalAs(UnmanagedType.BStr)] string bsOption);
		public virtual extern int PrimaryPromoteOrCreateOptionIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public virtual extern int NumberOfVisibleRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Takes a position in the visible-row numbering, bounded by NumberOfVisibleRows, and
		/// returns an int in the global numbering; VisibleGlobalIndices is the set-only way to push
		/// that mapping in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_VisibleToGlobalIndex([In] int visibleIndex);
		/// <summary>
		/// The setter passes a whole IAnsIntColl across as one interface pointer, so assigning a
		/// collection gives the COM object a reference to it.
		/// </summary>
		public virtual extern IAnsIntColl VisibleActiveRows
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
		/// The selection can be replaced wholesale through this setter, changed one row at a time
		/// with AddSelectedActiveRow and RemoveSelectedActiveRow, or changed in both directions
		/// with one UpdateSelectedActiveRows call.
		/// </summary>
		public virtual extern IAnsIntColl SelectedActiveRows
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
		/// Promote and Create take the same arguments and each return a collection of IDispatch
		/// objects; a row's get_CanPromoteOrCreate takes the same item and parent pair, so a caller
		/// can test rows before passing them here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsIDispColl Promote([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsIDispColl Create([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Check([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);
		/// <summary>
		/// vtVal is marshaled as a VARIANT, so a boxed int, double, bool or string arrives on the
		/// COM side as a VARIANT of the matching type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetColumnValue([In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In][MarshalAs(UnmanagedType.Struct)] object vtVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddSelectedActiveRow([In] int row);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveSelectedActiveRow([In] int row);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);
		public virtual extern bool FilterFromGraphicsSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		/// <summary>
		/// The property has a setter and no getter, so these indices can be written but not read
		/// back through it.
		/// </summary>
		public virtual extern IAnsIntColl VisibleGlobalIndices
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SignalRefreshed();
		/// <summary>
		/// Sort takes an explicit sortType, while SortNext takes only the column and leaves the
		/// choice of order to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Sort([In] int iColumn, [In] int sortType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SortNext([In] int iColumn);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetRefIdForSubDataDisplay([In] int iIndex);
		/// <summary>
		/// DispIds 1 through 7 mark the members this class shares with other worksheet objects:
		/// name, identity, class, parent, children and state.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get;
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)] set;
		}
		[DispId(2)]
		public virtual extern int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get;
		}
		[DispId(3)]
		public virtual extern int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get;
		}
		[DispId(4)]
		public virtual extern object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get;
		}
		[DispId(5)]
		public virtual extern object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get;
		}
		[DispId(7)]
		public virtual extern eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] get;
		}
		/// <summary>
		/// get_Tag and set_Tag carry the same DispId 10006, so to IDispatch callers they are the
		/// getter and setter of one indexed Tag property with a uint index; TagCount gives its
		/// count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In] uint index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(10002)] get;
		}
		[DispId(30005)]
		public virtual extern object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(30005)][return: MarshalAs(UnmanagedType.IDispatch)] get;
		}
		/// <summary>
		/// Each Add method returns the new object as IDispatch; the Images, Comments and Figures
		/// properties return the matching collections.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30006)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddImage();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30001)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddComment();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30002)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();
		[DispId(30003)]
		public virtual extern object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(30003)][return: MarshalAs(UnmanagedType.IDispatch)] get;
		}
		[DispId(30004)]
		public virtual extern object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(30004)][return: MarshalAs(UnmanagedType.IDispatch)] get;
		}
		[DispId(30007)]
		public virtual extern bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(30007)] get;
			[MethodImpl(MethodImplOptions.InternalCall)][DispId(30007)][param: In] set;
		}
		/// <summary>
		/// These two calls pass cell coordinates as row and column ids; CellSelected also takes a
		/// matrix type that the COM side interprets.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void ActiveNonlinearCell([In] int rowId, [In] int colId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void CellSelected([In] int iMatrixType, [In] int rowId, [In] int colId);
	}
	#endregion

	#region _DSImportedStressClass
	
	/// <summary>
	/// The row object has no DispId attributes on its members; instances come from get_RowData on
	/// the collection class, or from new through this Guid.
	/// </summary>
	[ComImport, Guid("6997fc22-a3ad-4b06-9074-fdae791e0f1f")]
	[TypeLibType(2)]
	[ClassInterface((short) 0)]
	public class _DSImportedStressClass : IDSWorksheetRowDataAuto
	{
		/// <summary>
		/// Column-indexed accessors take the same iCol numbering as the collection's columns, so
		/// get_DataAsString, get_Type and get_IsValid answer for one cell of this row.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_DataAsString([In] int iColumn);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_CanPromoteOrCreate([In] int item, [In] int parent);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object get_Promoted([In] int item);
		public virtual extern bool IsChecked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_Type([In] int iCol);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsValid([In] int iCol);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBSTRColl get_EditColumnStrings([In] int iCol);
		/// <summary>
		/// The edit helpers describe a column's editable choices: get_EditColumnStrings lists the
		/// strings, get_EditColumnStringType takes one of them as bsOption, and get_EditColumnValue
		/// returns a VARIANT for an index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_EditColumnStringType([In] int iCol, [In][MarshalAs(UnmanagedType.BStr)] string bsOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_EditColumnValue([In] int iCol, [In] int index);
		/// <summary>
		/// GetValue and SetValue form a VARIANT pair for one column, the per-row counterpart of the
		/// collection's SetColumnValue over many rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetValue([In] int iCol);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetValue([In] int iCol, [In][MarshalAs(UnmanagedType.Struct)] object vtVal);
		public virtual extern int Color
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public virtual extern int NumberOfSubsets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public virtual extern IAnsIntColl AffectedProtos
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Unlike IsChecked, this reads the checked state for one environment named by a uint id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool GetIsCheckedForEnvironment([In] uint envId);
		/// <summary>
		/// ID and Row are separate read-only ints, one for the row object and one for its row
		/// position.
		/// </summary>
		public virtual extern int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public virtual extern int Row
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
	#endregion
}
