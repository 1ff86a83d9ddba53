/*
 * Declares a managed wrapper around a COM class. Every member is an extern InternalCall stub with
 * no body, so the runtime forwards each call to the COM object created for this class, and the
 * DispId attributes identify each member for dispatch. The class implements IWBDataGridCtrl and
 * IEnumerable. Rows, columns and cells are reached through the default indexer, GetCell, HitTest
 * and the selection accessors, which return IWBCell or IWBCellRange interface pointers, while
 * events are exposed as read-only IAnsDelegate properties. The class declares no fields, so it
 * holds no state of its own and every value read or written lives in the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections;
using Melmedex.Common.Interop.AnsCoreObjects;
namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// ComImport makes `new _WBDataGridCtrlClass()` create the COM object registered under the Guid
    /// below instead of a managed object, and FCanCreate marks the type as creatable.
    /// ClassInterfaceType.None stops a class interface from being generated, so COM clients see
    /// only the implemented interfaces. Any failing HRESULT from a call below is turned into an
    /// exception by the interop layer, because none of these members asks to preserve the native
    /// signature.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0b696001-60f3-4e4d-8edd-e9eae6dbdf12")]
    public class _WBDataGridCtrlClass : IWBDataGridCtrl, IEnumerable
    {
        /// <summary>
        /// DispId 0 is the dispatch default member, so a late-bound client that indexes the object
        /// without naming a member reaches this getter. It takes one row index and returns an
        /// IWBCell as an interface pointer. The two-index lookup is GetCell at the end of the
        /// class. The COM object decides the index base and what happens out of range.
        /// </summary>
        [DispId(0)]
        public virtual extern IWBCell this[[In] int lRow] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Both count properties can be read and written. Each set hands the int to the COM object
        /// as an in-only argument, and nothing in this class checks it against a range first.
        /// </summary>
        [DispId(1)]
        public virtual extern int RowsCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] set; }
        [DispId(2)]
        public virtual extern int ColumnsCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }
        /// <summary>
        /// The fixed counts are separate properties from RowsCount and ColumnsCount. Each is its
        /// own dispatch member with its own get and set, so assigning one does not go through the
        /// other in this class.
        /// </summary>
        [DispId(3)]
        public virtual extern int FixedRowsCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] set; }
        [DispId(4)]
        public virtual extern int FixedColumnsCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }
        /// <summary>
        /// C# can't declare a named property that takes an index argument. Indexed COM properties
        /// therefore appear here as a get_ method and a set_ method with the same DispId, so both
        /// map to the get and put halves of one dispatch member. RowHeight uses DispId 5 for both
        /// halves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int get_RowHeight([In] int lRow);
        /// <summary>
        /// This setter takes the index first and the new value last. Every set_ pair in this class
        /// uses that order, for example set_ColumnWidth(lCol, newVal) and set_RowResize(lRow,
        /// vntbAllow).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void set_RowHeight([In] int lRow, [In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern int get_ColumnWidth([In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void set_ColumnWidth([In] int lCol, [In] int newVal);
        /// <summary>
        /// ScrollWidth, ScrollHeight and the four border and edge values are get-only. They can be
        /// read through this class but never assigned, and each comes back as an int.
        /// </summary>
        [DispId(7)]
        public virtual extern int ScrollWidth { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
        [DispId(8)]
        public virtual extern int ScrollHeight { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; }
        [DispId(9)]
        public virtual extern int XBorder { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get; }
        [DispId(10)]
        public virtual extern int YBorder { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
        [DispId(11)]
        public virtual extern int XEdge { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }
        [DispId(12)]
        public virtual extern int YEdge { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }
        /// <summary>
        /// The colour properties are typed IntPtr, so the value crosses as a pointer-sized integer
        /// with no conversion in this class. EditorBrowsable Never hides them from editor
        /// completion, but they stay callable.
        /// </summary>
        [DispId(13)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr TextColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In] set; }
        [DispId(14)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr TextBackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In] set; }
        [DispId(15)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr FixedTextColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param: In] set; }
        [DispId(16)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr FixedTextBackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: In] set; }
        [DispId(17)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr HorizontalLineColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param: In] set; }
        [DispId(18)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr VerticalLineColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] set; }
        /// <summary>
        /// FocusedCell is readable and writable, and in both directions the cell crosses as an
        /// IWBCell interface pointer. Any object assigned must therefore be exposable to COM as
        /// IWBCell, or the interop layer throws instead of calling the setter.
        /// </summary>
        [DispId(19)]
        public virtual extern IWBCell FocusedCell { [DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// ImageList is typed object but marshaled as IDispatch in both directions. A value
        /// assigned here has to be reachable through IDispatch, and a value read back comes through
        /// as a late-bound COM object.
        /// </summary>
        [DispId(20)]
        public virtual extern object ImageList { [DispId(20)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Let_ImageList takes the same IDispatch-marshaled argument as the ImageList setter.
        /// Unlike the members around it, it carries no DispId attribute and has no getter of its
        /// own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Let_ImageList([In][MarshalAs(UnmanagedType.IDispatch)] object newVal);
        /// <summary>
        /// Without a MarshalAs attribute, a bool on a COM member like this one is marshaled as
        /// VARIANT_BOOL. True reaches the COM object as -1 and false as 0, and the getter maps any
        /// non-zero value back to true.
        /// </summary>
        [DispId(21)]
        public virtual extern bool AllowEdit { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [param: In] set; }
        [DispId(22)]
        public virtual extern bool ListMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [param: In] set; }
        [DispId(23)]
        public virtual extern bool AllowSelect { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [param: In] set; }
        [DispId(24)]
        public virtual extern bool SingleRowSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: In] set; }
        [DispId(25)]
        public virtual extern bool AllowRowResize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] [param: In] set; }
        [DispId(26)]
        public virtual extern bool AllowColumnResize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [param: In] set; }
        [DispId(27)]
        public virtual extern bool HandleTab { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] [param: In] set; }
        [DispId(28)]
        public virtual extern bool AllowTitleTips { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] [param: In] set; }
        /// <summary>
        /// InsertRow and InsertColumn take every argument as object marshaled as VARIANT
        /// (UnmanagedType.Struct). The row index, column, text and format can each be any
        /// VARIANT-compatible value, such as an int, a string or null, and the COM object
        /// interprets it. The int result is whatever the COM object returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern int InsertRow([In][MarshalAs(UnmanagedType.Struct)] object vntRowIndex, [In][MarshalAs(UnmanagedType.Struct)] object vntText);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern int InsertColumn([In][MarshalAs(UnmanagedType.Struct)] object vntColumn, [In][MarshalAs(UnmanagedType.Struct)] object vntText, [In][MarshalAs(UnmanagedType.Struct)] object vntFormat);
        /// <summary>
        /// Deletion takes plain int indices, unlike insertion, which takes VARIANTs. A non-int
        /// value therefore has to be converted by the caller before it reaches DeleteRow or
        /// DeleteColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void DeleteRow([In] int lRow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void DeleteColumn([In] int lColumn);
        /// <summary>
        /// DeleteNonFixedRows and DeleteAllRows take no arguments. The scope of what they remove is
        /// decided by the COM object's own row state, including the FixedRowsCount set above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void DeleteNonFixedRows();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void DeleteAllRows();
        /// <summary>
        /// Auto-size, expand-to-fit and refresh each come in a single-row form, a single-column
        /// form and an argument-free form. All return void, so a failed call can only surface as
        /// the exception raised from its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void AutoSizeRow([In] int lRow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void AutoSizeColumn([In] int lColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void AutoSizeRows();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void AutoSizeColumns();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void AutoSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void ExpandRowsToFit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void ExpandColumnsToFit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void ExpandToFit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void RefreshRow([In] int lRow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void RefreshColumn([In] int lColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void Refresh();
        /// <summary>
        /// SelectedCellRange is get-only and crosses as an IWBCellRange interface pointer. Nothing
        /// in this class sets it directly.
        /// </summary>
        [DispId(46)]
        public virtual extern IWBCellRange SelectedCellRange { [DispId(46)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(47)]
        public virtual extern bool HorizontalLines { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] [param: In] set; }
        [DispId(48)]
        public virtual extern bool VerticalLines { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] [param: In] set; }
        /// <summary>
        /// Appearance and BorderStyle cross as their enums' underlying integers. A C# enum accepts
        /// any integer through a cast, so the enum type does not restrict the value that reaches
        /// the COM object.
        /// </summary>
        [DispId(49)]
        public virtual extern AppearanceConstants Appearance { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] [param: In] set; }
        [DispId(50)]
        public virtual extern BorderStyleConstants BorderStyle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] [param: In] set; }
        /// <summary>
        /// hWnd is get-only and typed IntPtr, so it keeps its full width in both 32-bit and 64-bit
        /// processes. Truncating it to int would lose the upper half on 64-bit.
        /// </summary>
        [DispId(51)]
        public virtual extern IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get; }
        /// <summary>
        /// OLEDragMode and OLEDropMode use two different enum types, OLEDragConstants and
        /// DG_OLEDropConstants, so values from one can't be assigned to the other without a cast.
        /// </summary>
        [DispId(52)]
        public virtual extern OLEDragConstants OLEDragMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] [param: In] set; }
        [DispId(53)]
        public virtual extern DG_OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void OLEDrag();
        /// <summary>
        /// Save passes the path as a BSTR and the separator as a VARIANT, so the separator can be a
        /// char, a string or another VARIANT-compatible value. A null path crosses as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void Save([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In][MarshalAs(UnmanagedType.Struct)] object vntSeparator);
        /// <summary>
        /// Load takes its arguments in the same order and with the same marshaling as Save. A path
        /// and separator that work for one can be passed to the other unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void Load([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In][MarshalAs(UnmanagedType.Struct)] object vntSeparator);
        /// <summary>
        /// Each Can... query returns a bool marshaled as VARIANT_BOOL and matches, by name, one of
        /// Copy, Cut, Paste and SelectAll below. Delete has no Can... counterpart in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern bool CanCopy();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern bool CanCut();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern bool CanPaste();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern bool CanSelectAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void Copy();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern void Cut();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void Paste();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern void Delete();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void SelectAll();
        /// <summary>
        /// Each clipboard-style operation has its own mode property with its own enum type. Setting
        /// CopyMode does not change CutMode, PasteMode or DeleteMode through this class.
        /// </summary>
        [DispId(66)]
        public virtual extern DG_CopyModeConstants CopyMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(66)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(66)] [param: In] set; }
        [DispId(67)]
        public virtual extern DG_CutModeConstants CutMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(67)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(67)] [param: In] set; }
        [DispId(68)]
        public virtual extern DG_PasteModeConstants PasteMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] [param: In] set; }
        [DispId(69)]
        public virtual extern DG_DeleteModeConstants DeleteMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(69)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(69)] [param: In] set; }
        /// <summary>
        /// SortColumn takes the column and both sort enums as typed values, but the start and end
        /// rows as VARIANTs. The caller can pass values the int parameters elsewhere can't carry,
        /// such as an empty VARIANT, and the COM object interprets them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern void SortColumn([In] int lColumnIndex, [In] DG_SortOrderConstants sortOrder, [In] DG_SortOrderType sortOrderType, [In][MarshalAs(UnmanagedType.Struct)] object vntRowIndexToStart1Based, [In][MarshalAs(UnmanagedType.Struct)] object vntRowIndexToEnd1Based);
        /// <summary>
        /// Font is typed IntPtr and hidden from editors like the colour properties, so it crosses
        /// as a pointer-sized integer with no conversion here.
        /// </summary>
        [DispId(71)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr Font { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(71)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Let_Font();
        /// <summary>
        /// Each selection method ends with a plain bool, vntbRefreshImd, which crosses as
        /// VARIANT_BOOL despite the vnt prefix in its name. Passing true sends -1 and passing false
        /// sends 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern void SelectRange([In] int lRowIndexToStart, [In] int lColIndexToStart, [In] int lRowIndexToEnd, [In] int lColIndexToEnd, [In] bool vntbRefreshImd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern void SelectRow([In] int lRowIndex, [In] bool vntbRefreshImd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern void SelectColumn([In] int lColIndex, [In] bool vntbRefreshImd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern void UnselectSelectedCells([In] bool vntbRefreshImd);
        /// <summary>
        /// SelectedCellsCount pairs with get_SelectedCell, which takes one int index and returns an
        /// IWBCell. A caller reads the count first and then asks for each index. With a count of 3,
        /// that means three calls, and the COM object sets the index base.
        /// </summary>
        [DispId(76)]
        public virtual extern int SelectedCellsCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(76)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBCell get_SelectedCell([In] int lIndex);
        /// <summary>
        /// EditingControlSize and EditingControlResize are separate enum properties, each with its
        /// own dispatch member and its own get and set.
        /// </summary>
        [DispId(78)]
        public virtual extern DG_EditingControlSizeConstants EditingControlSize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(78)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(78)] [param: In] set; }
        [DispId(79)]
        public virtual extern DG_EditingControlResizeConstants EditingControlResize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(79)] [param: In] set; }
        /// <summary>
        /// ExpandColumnToFit and ExpandRowToFit are the single-index forms of ExpandColumnsToFit
        /// and ExpandRowsToFit. Their index is a plain int, not a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern void ExpandColumnToFit([In] int lColumnIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern void ExpandRowToFit([In] int lRowIndex);
        /// <summary>
        /// HitTest takes float coordinates and returns the IWBCell at that point as an interface
        /// pointer. The COM object decides the units of x and y and what comes back when no cell
        /// lies there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBCell HitTest([In] float x, [In] float y);
        [DispId(83)]
        public virtual extern bool AllowCheck { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(83)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(83)] [param: In] set; }
        [DispId(84)]
        public virtual extern bool ShowSelectionAlways { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(84)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(84)] [param: In] set; }
        [DispId(85)]
        public virtual extern bool ShowFocusRect { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(85)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(85)] [param: In] set; }
        /// <summary>
        /// SelectedRowsCount pairs with get_SelectedRow in the same count-then-index pattern as
        /// SelectedCellsCount and get_SelectedCell.
        /// </summary>
        [DispId(86)]
        public virtual extern int SelectedRowsCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(86)] get; }
        /// <summary>
        /// get_SelectedRow returns an int row number rather than an IWBCell, so the caller needs
        /// another lookup, such as the indexer or GetCell, to reach a cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern int get_SelectedRow([In] int lIndex);
        [DispId(88)]
        public virtual extern bool AlwaysEdit { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(88)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(88)] [param: In] set; }
        [DispId(89)]
        public virtual extern bool AllowAutoRowResize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(89)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(89)] [param: In] set; }
        [DispId(90)]
        public virtual extern bool AllowAutoColumnResize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(90)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(90)] [param: In] set; }
        /// <summary>
        /// RowResize is an indexed bool property split into get_ and set_ with DispId 91. The
        /// per-row value crosses as VARIANT_BOOL like every other bool here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern bool get_RowResize([In] int lRow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void set_RowResize([In] int lRow, [In] bool vntbAllow);
        /// <summary>
        /// ColumnResize mirrors RowResize for columns under DispId 92, with the index first and the
        /// bool last in the setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern bool get_ColumnResize([In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern void set_ColumnResize([In] int lCol, [In] bool vntbAllow);
        /// <summary>
        /// The minimum and maximum height and width accessors are four indexed properties, DispIds
        /// 93 to 96, each split into get_ and set_. This class does not check that a minimum stays
        /// below its maximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern int get_MinimumRowHeight([In] int lRow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern void set_MinimumRowHeight([In] int lRow, [In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern int get_MinimumColumnWidth([In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern void set_MinimumColumnWidth([In] int lCol, [In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        public virtual extern int get_MaximumRowHeight([In] int lRow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        public virtual extern void set_MaximumRowHeight([In] int lRow, [In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern int get_MaximumColumnWidth([In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern void set_MaximumColumnWidth([In] int lCol, [In] int newVal);
        /// <summary>
        /// The four Always... flags are plain bool properties with no index, separate from the
        /// one-shot AutoSize and ExpandToFit methods above.
        /// </summary>
        [DispId(97)]
        public virtual extern bool AlwaysAutoSizeRows { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(97)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(97)] [param: In] set; }
        [DispId(98)]
        public virtual extern bool AlwaysAutoSizeColumns { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(98)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(98)] [param: In] set; }
        [DispId(99)]
        public virtual extern bool AlwaysExpandRowsToFit { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(99)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(99)] [param: In] set; }
        [DispId(100)]
        public virtual extern bool AlwaysExpandColumnsToFit { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] [param: In] set; }
        /// <summary>
        /// TriggerBeforeEdit and TriggerAfterEdit take the cell as an interface pointer and return
        /// an IWBCancelHelper interface pointer. Apart from an exception, that return value is the
        /// only thing these calls hand back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBCancelHelper TriggerBeforeEdit([In][MarshalAs(UnmanagedType.Interface)] IWBCell pIWBCell);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBCancelHelper TriggerAfterEdit([In][MarshalAs(UnmanagedType.Interface)] IWBCell pIWBCell);
        /// <summary>
        /// ForceEndEdit takes no arguments and returns nothing, so the call reports nothing back
        /// except through an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern void ForceEndEdit();
        /// <summary>
        /// Each event is exposed as a get-only property returning an IAnsDelegate interface pointer
        /// from AnsCoreObjects. Because there is no setter, the object behind each event can be
        /// read but not replaced through this class.
        /// </summary>
        [DispId(104)]
        public virtual extern IAnsDelegate OnKeyDown { [DispId(104)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(105)]
        public virtual extern IAnsDelegate OnKeyUp { [DispId(105)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(106)]
        public virtual extern IAnsDelegate OnKeyPress { [DispId(106)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(107)]
        public virtual extern IAnsDelegate OnMouseDown { [DispId(107)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(108)]
        public virtual extern IAnsDelegate OnMouseMove { [DispId(108)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(109)]
        public virtual extern IAnsDelegate OnMouseUp { [DispId(109)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(110)]
        public virtual extern IAnsDelegate OnStartDrag { [DispId(110)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(111)]
        public virtual extern IAnsDelegate OnGiveFeedback { [DispId(111)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(112)]
        public virtual extern IAnsDelegate OnSetData { [DispId(112)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(113)]
        public virtual extern IAnsDelegate OnCompleteDrag { [DispId(113)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(114)]
        public virtual extern IAnsDelegate OnDragOver { [DispId(114)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(115)]
        public virtual extern IAnsDelegate OnDragDrop { [DispId(115)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The selection and edit events come as separate pairs: OnSelChanging and OnSelChanged,
        /// then OnBeforeEdit and OnAfterEdit. Each name in a pair is a distinct dispatch member
        /// with its own IAnsDelegate.
        /// </summary>
        [DispId(116)]
        public virtual extern IAnsDelegate OnSelChanging { [DispId(116)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(117)]
        public virtual extern IAnsDelegate OnSelChanged { [DispId(117)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(118)]
        public virtual extern IAnsDelegate OnBeforeEdit { [DispId(118)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(119)]
        public virtual extern IAnsDelegate OnAfterEdit { [DispId(119)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(120)]
        public virtual extern IAnsDelegate OnFixedRowClick { [DispId(120)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(121)]
        public virtual extern IAnsDelegate OnFixedColumnClick { [DispId(121)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(122)]
        public virtual extern IAnsDelegate OnCustomSort { [DispId(122)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(123)]
        public virtual extern IAnsDelegate OnCellCheck { [DispId(123)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The delete and paste events are separate before/after pairs, OnBeforeDelete with
        /// OnAfterDelete and OnBeforePaste with OnAfterPaste, each pair on two dispatch members.
        /// </summary>
        [DispId(124)]
        public virtual extern IAnsDelegate OnBeforeDelete { [DispId(124)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(125)]
        public virtual extern IAnsDelegate OnAfterDelete { [DispId(125)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(126)]
        public virtual extern IAnsDelegate OnBeforePaste { [DispId(126)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(127)]
        public virtual extern IAnsDelegate OnAfterPaste { [DispId(127)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(128)]
        public virtual extern IAnsDelegate OnGotFocus { [DispId(128)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(129)]
        public virtual extern IAnsDelegate OnLostFocus { [DispId(129)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(130)]
        public virtual extern IAnsDelegate OnDisplayContextMenu { [DispId(130)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ForceEditCell sits among the event properties but is an ordinary method. It takes a row
        /// and a column as plain ints, and that is the row, column order also used by GetCell.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        public virtual extern void ForceEditCell([In] int lRow, [In] int lColumn);
        [DispId(132)]
        public virtual extern IAnsDelegate OnDblClick { [DispId(132)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// TriggerCellChecked takes the cell as an interface pointer like TriggerBeforeEdit, but it
        /// returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        public virtual extern void TriggerCellChecked([In][MarshalAs(UnmanagedType.Interface)] IWBCell pIWBCell);
        /// <summary>
        /// AutoSizeColumnsLimitedRows takes a row count as a plain int. SmartAutoSizingRowsCount
        /// below is a stored int property of the same kind, separate from this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        public virtual extern void AutoSizeColumnsLimitedRows([In] int lRowsCount);
        [DispId(135)]
        public virtual extern bool SmartAutoSizing { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(135)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(135)] [param: In] set; }
        /// <summary>
        /// SmartAutoSizingRowsCount is readable and writable. It is set independently of
        /// SmartAutoSizing, and this class does not link the two.
        /// </summary>
        [DispId(136)]
        public virtual extern int SmartAutoSizingRowsCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(136)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(136)] [param: In] set; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, the member COM clients call to enumerate a collection.
        /// Because the class implements IEnumerable, a C# foreach over it calls this method. The
        /// named custom marshaler wraps the IEnumVARIANT returned by the COM object so it works as
        /// an IEnumerator. Items arrive typed as object and must be cast by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// GetCell is the two-index lookup, taking a row and then a column, while the DispId 0
        /// indexer takes a row only. Both return an IWBCell as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBCell GetCell([In] int lRow, [In] int lColumn);
    }
}
