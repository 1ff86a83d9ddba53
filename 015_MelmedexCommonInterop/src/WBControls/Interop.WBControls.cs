/*
 * Declares the managed side of a native grid control's dual COM interface, so .NET code can size
 * and style the grid, insert and delete rows and columns, manage selection, clipboard, sorting and
 * file save or load, and reach per-cell objects. Every member is an InternalCall stub with no
 * managed body: the runtime forwards each call through the COM vtable slot fixed by declaration
 * order, while the DispId values serve late-bound IDispatch callers. Properties that need an
 * argument appear as get_/set_ method pairs sharing one DispId. The read-only On* members return
 * IAnsDelegate objects from the control, and GetEnumerator wraps the control's enumerator so
 * foreach works.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// The GUID must equal the native interface's IID, because the runtime queries for it when a COM
/// object is cast to this type. InterfaceIsDual sends early-bound calls through the vtable while
/// keeping the DispIds valid for IDispatch. Under ComImport the declaration order is the vtable
/// layout, so inserting, removing or reordering any member below shifts every later slot and sends
/// calls to the wrong native method.
/// </summary>
[Guid("b2fade1d-64c8-4864-9fab-52862d2750d0")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBDataGridCtrl : IEnumerable
{
  /// <summary>
  /// DispId 0 makes this the default member for late-bound callers. Only a row is passed here;
  /// GetCell at the end takes both a row and a column.
  /// </summary>
  [DispId(0)]
  IWBCell this[[In] int lRow]
  {
    // The returned interface pointer is wrapped in a runtime callable wrapper; with no setter, the
    // indexer is read-only.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  /// <summary>
  /// Both counts have setters, so a caller can resize the grid by assignment as well as through the
  /// insert and delete calls; how cells are filled or dropped on a change is decided by the
  /// control.
  /// </summary>
  [DispId(1)]
  int RowsCount
  {
    // Within each property the getter is declared before the setter and each accessor takes its
    // own vtable slot, so a get/set property counts as two consecutive slots in the layout.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    get;
    // [param: In] marks the value as travelling only into the control; nothing is copied back.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [param: In]
    set;
  }

  [DispId(2)]
  int ColumnsCount
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [param: In]
    set;
  }

  /// <summary>
  /// Fixed rows and columns are counted separately from RowsCount and ColumnsCount, and
  /// DeleteNonFixedRows exists as a separate call beside DeleteAllRows.
  /// </summary>
  [DispId(3)]
  int FixedRowsCount
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [param: In]
    set;
  }

  [DispId(4)]
  int FixedColumnsCount
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [param: In]
    set;
  }

  /// <summary>
  /// A C# property can't take an argument in a COM interface like this, so row height is split into
  /// get_RowHeight and set_RowHeight, both with DispId 5; a late-bound caller sees one indexed
  /// property under that id.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  int get_RowHeight([In] int lRow);

  /// <summary>
  /// The row comes first and the new value last, matching the COM rule that the put value is the
  /// final parameter; the same order holds for every set_ pair below.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  void set_RowHeight([In] int lRow, [In] int newVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  int get_ColumnWidth([In] int lCol);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  void set_ColumnWidth([In] int lCol, [In] int newVal);

  /// <summary>
  /// Only a getter exists, so through this interface the value can be read but not assigned; the
  /// same holds for ScrollHeight and the four border and edge values after it.
  /// </summary>
  [DispId(7)]
  int ScrollWidth
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    get;
  }

  [DispId(8)]
  int ScrollHeight
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    get;
  }

  [DispId(9)]
  int XBorder
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    get;
  }

  [DispId(10)]
  int YBorder
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    get;
  }

  [DispId(11)]
  int XEdge
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    get;
  }

  [DispId(12)]
  int YEdge
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    get;
  }

  /// <summary>
  /// Colors are typed as nint, a pointer-sized integer, so their width follows the process bitness.
  /// EditorBrowsable Never hides this, the other color properties and Font from IntelliSense, but
  /// they remain callable.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DispId(13)]
  nint TextColor
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    [param: In]
    set;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  [DispId(14)]
  nint TextBackgroundColor
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    [param: In]
    set;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  [DispId(15)]
  nint FixedTextColor
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    [param: In]
    set;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  [DispId(16)]
  nint FixedTextBackgroundColor
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    [param: In]
    set;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  [DispId(17)]
  nint HorizontalLineColor
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    [param: In]
    set;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  [DispId(18)]
  nint VerticalLineColor
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    [param: In]
    set;
  }

  /// <summary>
  /// Unlike the indexer, the focused cell can be both read and assigned, and in both directions it
  /// crosses as an interface pointer.
  /// </summary>
  [DispId(19)]
  IWBCell FocusedCell
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    [param: In]
    [param: MarshalAs(UnmanagedType.Interface)]
    set;
  }

  /// <summary>
  /// Marshaled as IDispatch both ways, so any object assigned must be exposable to COM through
  /// IDispatch.
  /// </summary>
  [DispId(20)]
  object ImageList
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    [param: In]
    [param: MarshalAs(UnmanagedType.IDispatch)]
    set;
  }

  /// <summary>
  /// Has no DispId but still owns the vtable slot after the ImageList setter, so it must stay
  /// between ImageList and AllowEdit; it takes the same IDispatch-marshaled value.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void Let_ImageList([In] [MarshalAs(UnmanagedType.IDispatch)] object newVal);

  /// <summary>
  /// bool members cross as VARIANT_BOOL, the default for bool in COM interface members, so native
  /// true is -1 and false is 0 on the wire.
  /// </summary>
  [DispId(21)]
  bool AllowEdit
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    [param: In]
    set;
  }

  [DispId(22)]
  bool ListMode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    [param: In]
    set;
  }

  [DispId(23)]
  bool AllowSelect
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    [param: In]
    set;
  }

  [DispId(24)]
  bool SingleRowSelection
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    [param: In]
    set;
  }

  [DispId(25)]
  bool AllowRowResize
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    [param: In]
    set;
  }

  [DispId(26)]
  bool AllowColumnResize
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    [param: In]
    set;
  }

  [DispId(27)]
  bool HandleTab
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    [param: In]
    set;
  }

  [DispId(28)]
  bool AllowTitleTips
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
  /// Row index and text are marshaled as VARIANTs (MarshalAs Struct), so the caller can pass an
  /// int, a string or another convertible value, and the control decides which it accepts.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(29)]
  int InsertRow([In] [MarshalAs(UnmanagedType.Struct)] object vntRowIndex, [In] [MarshalAs(UnmanagedType.Struct)] object vntText);

  /// <summary>
  /// All three arguments go as VARIANTs, in the same way as InsertRow.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(30)]
  int InsertColumn([In] [MarshalAs(UnmanagedType.Struct)] object vntColumn, [In] [MarshalAs(UnmanagedType.Struct)] object vntText, [In] [MarshalAs(UnmanagedType.Struct)] object vntFormat);

  /// <summary>
  /// Unlike the insert calls, the delete calls take a plain int index.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(31)]
  void DeleteRow([In] int lRow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(32)]
  void DeleteColumn([In] int lColumn);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(33)]
  void DeleteNonFixedRows();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(34)]
  void DeleteAllRows();

  /// <summary>
  /// Each auto-size and expand call below is its own COM round trip; the single-index forms take
  /// one row or column, the others take no arguments.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(35)]
  void AutoSizeRow([In] int lRow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(36)]
  void AutoSizeColumn([In] int lColumn);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(37)]
  void AutoSizeRows();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(38)]
  void AutoSizeColumns();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(39)]
  void AutoSize();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(40)]
  void ExpandRowsToFit();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(41)]
  void ExpandColumnsToFit();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(42)]
  void ExpandToFit();

  /// <summary>
  /// RefreshRow and RefreshColumn take one index, Refresh none.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(43)]
  void RefreshRow([In] int lRow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(44)]
  void RefreshColumn([In] int lColumn);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(45)]
  void Refresh();

  /// <summary>
  /// The selected range comes back as an IWBCellRange interface pointer and can't be assigned here;
  /// selection changes go through SelectRange and the calls after it.
  /// </summary>
  [DispId(46)]
  IWBCellRange SelectedCellRange
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(46)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(47)]
  bool HorizontalLines
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(47)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(47)]
    [param: In]
    set;
  }

  [DispId(48)]
  bool VerticalLines
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(48)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(48)]
    [param: In]
    set;
  }

  /// <summary>
  /// Enum values cross as their underlying integers, so each managed enum's members must keep the
  /// same numbers as the control's.
  /// </summary>
  [DispId(49)]
  AppearanceConstants Appearance
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(49)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(49)]
    [param: In]
    set;
  }

  [DispId(50)]
  BorderStyleConstants BorderStyle
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    [param: In]
    set;
  }

  /// <summary>
  /// A pointer-sized, read-only value, so it keeps full width in both 32-bit and 64-bit processes.
  /// </summary>
  [DispId(51)]
  nint hWnd
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(51)]
    get;
  }

  /// <summary>
  /// Drag and drop modes use different enum types, OLEDragConstants and DG_OLEDropConstants, so a
  /// value of one can't be assigned to the other without a cast.
  /// </summary>
  [DispId(52)]
  OLEDragConstants OLEDragMode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    [param: In]
    set;
  }

  [DispId(53)]
  DG_OLEDropConstants OLEDropMode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    [param: In]
    set;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(54)]
  void OLEDrag();

  /// <summary>
  /// The path is marshaled as a BSTR and the separator as a VARIANT; Load takes the same parameter
  /// shape. Since these members don't use PreserveSig, a failing HRESULT from the control is thrown
  /// as a COMException instead of being returned.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(55)]
  void Save([In] [MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In] [MarshalAs(UnmanagedType.Struct)] object vntSeparator);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(56)]
  void Load([In] [MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In] [MarshalAs(UnmanagedType.Struct)] object vntSeparator);

  /// <summary>
  /// The four Can* queries each return a VARIANT_BOOL computed by the control; Delete has no
  /// matching query.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(57)]
  bool CanCopy();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(58)]
  bool CanCut();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(59)]
  bool CanPaste();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(60)]
  bool CanSelectAll();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(61)]
  void Copy();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(62)]
  void Cut();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(63)]
  void Paste();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(64)]
  void Delete();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(65)]
  void SelectAll();

  /// <summary>
  /// The copy, cut, paste and delete modes each have their own enum type.
  /// </summary>
  [DispId(66)]
  DG_CopyModeConstants CopyMode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(66)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(66)]
    [param: In]
    set;
  }

  [DispId(67)]
  DG_CutModeConstants CutMode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(67)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(67)]
    [param: In]
    set;
  }

  [DispId(68)]
  DG_PasteModeConstants PasteMode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(68)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(68)]
    [param: In]
    set;
  }

  [DispId(69)]
  DG_DeleteModeConstants DeleteMode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(69)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(69)]
    [param: In]
    set;
  }

  /// <summary>
  /// Column index and both sort enums are typed, while the start and end rows go as VARIANTs; these
  /// parameter names state 1-based rows, while the plain int indexes elsewhere don't state their
  /// base.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(70)]
  void SortColumn([In] int lColumnIndex, [In] DG_SortOrderConstants sortOrder, [In] DG_SortOrderType sortOrderType, [In] [MarshalAs(UnmanagedType.Struct)] object vntRowIndexToStart1Based, [In] [MarshalAs(UnmanagedType.Struct)] object vntRowIndexToEnd1Based);

  /// <summary>
  /// Font is hidden from IntelliSense like the colors and is also typed as nint.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DispId(71)]
  nint Font
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(71)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(71)]
    [param: In]
    set;
  }

  /// <summary>
  /// Has no DispId and no parameters, yet its declaration reserves a vtable slot between the Font
  /// setter and SelectRange, so it must stay in this position.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  void Let_Font();

  /// <summary>
  /// The selection calls take a start and end row and column, or a single row or column, plus a
  /// final bool flag; UnselectSelectedCells takes only that flag.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(72)]
  void SelectRange([In] int lRowIndexToStart, [In] int lColIndexToStart, [In] int lRowIndexToEnd, [In] int lColIndexToEnd, [In] bool vntbRefreshImd);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(73)]
  void SelectRow([In] int lRowIndex, [In] bool vntbRefreshImd);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(74)]
  void SelectColumn([In] int lColIndex, [In] bool vntbRefreshImd);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(75)]
  void UnselectSelectedCells([In] bool vntbRefreshImd);

  /// <summary>
  /// Read-only count that goes with get_SelectedCell below.
  /// </summary>
  [DispId(76)]
  int SelectedCellsCount
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(76)]
    get;
  }

  /// <summary>
  /// A plain method with DispId 77 and no set_ partner, so it is a read-only indexed property; it
  /// returns a cell object for the given index.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(77)]
  [return: MarshalAs(UnmanagedType.Interface)]
  IWBCell get_SelectedCell([In] int lIndex);

  [DispId(78)]
  DG_EditingControlSizeConstants EditingControlSize
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(78)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(78)]
    [param: In]
    set;
  }

  [DispId(79)]
  DG_EditingControlResizeConstants EditingControlResize
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(79)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(79)]
    [param: In]
    set;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(80)]
  void ExpandColumnToFit([In] int lColumnIndex);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(81)]
  void ExpandRowToFit([In] int lRowIndex);

  /// <summary>
  /// Coordinates are floats, unlike the int indexes used elsewhere; the result is an IWBCell
  /// interface pointer.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(82)]
  [return: MarshalAs(UnmanagedType.Interface)]
  IWBCell HitTest([In] float x, [In] float y);

  [DispId(83)]
  bool AllowCheck
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(83)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(83)]
    [param: In]
    set;
  }

  [DispId(84)]
  bool ShowSelectionAlways
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(84)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(84)]
    [param: In]
    set;
  }

  [DispId(85)]
  bool ShowFocusRect
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(85)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(85)]
    [param: In]
    set;
  }

  /// <summary>
  /// Read-only count that goes with get_SelectedRow, which returns an int row index instead of a
  /// cell object.
  /// </summary>
  [DispId(86)]
  int SelectedRowsCount
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(86)]
    get;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(87)]
  int get_SelectedRow([In] int lIndex);

  [DispId(88)]
  bool AlwaysEdit
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(88)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(88)]
    [param: In]
    set;
  }

  [DispId(89)]
  bool AllowAutoRowResize
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(89)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(89)]
    [param: In]
    set;
  }

  [DispId(90)]
  bool AllowAutoColumnResize
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(90)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(90)]
    [param: In]
    set;
  }

  /// <summary>
  /// Resize permission and the minimum and maximum sizes from here to DispId 96 are per-row or
  /// per-column indexed properties, each a get_/set_ pair that shares one DispId.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(91)]
  bool get_RowResize([In] int lRow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(91)]
  void set_RowResize([In] int lRow, [In] bool vntbAllow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(92)]
  bool get_ColumnResize([In] int lCol);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(92)]
  void set_ColumnResize([In] int lCol, [In] bool vntbAllow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(93)]
  int get_MinimumRowHeight([In] int lRow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(93)]
  void set_MinimumRowHeight([In] int lRow, [In] int newVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(94)]
  int get_MinimumColumnWidth([In] int lCol);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(94)]
  void set_MinimumColumnWidth([In] int lCol, [In] int newVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(95)]
  int get_MaximumRowHeight([In] int lRow);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(95)]
  void set_MaximumRowHeight([In] int lRow, [In] int newVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(96)]
  int get_MaximumColumnWidth([In] int lCol);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(96)]
  void set_MaximumColumnWidth([In] int lCol, [In] int newVal);

  /// <summary>
  /// These four flags have getters and setters, like the AllowAuto resize flags above.
  /// </summary>
  [DispId(97)]
  bool AlwaysAutoSizeRows
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(97)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(97)]
    [param: In]
    set;
  }

  [DispId(98)]
  bool AlwaysAutoSizeColumns
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(98)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(98)]
    [param: In]
    set;
  }

  [DispId(99)]
  bool AlwaysExpandRowsToFit
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(99)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(99)]
    [param: In]
    set;
  }

  [DispId(100)]
  bool AlwaysExpandColumnsToFit
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    [param: In]
    set;
  }

  /// <summary>
  /// The cell is passed in as an interface pointer and a separate IWBCancelHelper object comes
  /// back; TriggerAfterEdit has the same shape, while TriggerCellChecked takes a cell and returns
  /// nothing.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(101)]
  [return: MarshalAs(UnmanagedType.Interface)]
  IWBCancelHelper TriggerBeforeEdit([In] [MarshalAs(UnmanagedType.Interface)] IWBCell pIWBCell);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(102)]
  [return: MarshalAs(UnmanagedType.Interface)]
  IWBCancelHelper TriggerAfterEdit([In] [MarshalAs(UnmanagedType.Interface)] IWBCell pIWBCell);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(103)]
  void ForceEndEdit();

  /// <summary>
  /// Each On* member is get-only and returns the IAnsDelegate object the control keeps for that
  /// DispId; with no setter, callers use the returned object and can't replace it through this
  /// interface.
  /// </summary>
  [DispId(104)]
  IAnsDelegate OnKeyDown
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(105)]
  IAnsDelegate OnKeyUp
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(106)]
  IAnsDelegate OnKeyPress
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(106)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(107)]
  IAnsDelegate OnMouseDown
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(108)]
  IAnsDelegate OnMouseMove
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(108)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(109)]
  IAnsDelegate OnMouseUp
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(110)]
  IAnsDelegate OnStartDrag
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(111)]
  IAnsDelegate OnGiveFeedback
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(112)]
  IAnsDelegate OnSetData
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(113)]
  IAnsDelegate OnCompleteDrag
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(114)]
  IAnsDelegate OnDragOver
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(115)]
  IAnsDelegate OnDragDrop
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(116)]
  IAnsDelegate OnSelChanging
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(117)]
  IAnsDelegate OnSelChanged
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(117)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(118)]
  IAnsDelegate OnBeforeEdit
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(118)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(119)]
  IAnsDelegate OnAfterEdit
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(119)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(120)]
  IAnsDelegate OnFixedRowClick
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(120)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(121)]
  IAnsDelegate OnFixedColumnClick
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(121)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(122)]
  IAnsDelegate OnCustomSort
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(122)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(123)]
  IAnsDelegate OnCellCheck
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(123)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(124)]
  IAnsDelegate OnBeforeDelete
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(124)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(125)]
  IAnsDelegate OnAfterDelete
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(125)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(126)]
  IAnsDelegate OnBeforePaste
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(126)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(127)]
  IAnsDelegate OnAfterPaste
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(127)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(128)]
  IAnsDelegate OnGotFocus
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(128)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(129)]
  IAnsDelegate OnLostFocus
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(129)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [DispId(130)]
  IAnsDelegate OnDisplayContextMenu
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(130)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  /// <summary>
  /// DispIds here aren't grouped by kind: this method sits between OnDisplayContextMenu and
  /// OnDblClick, and it holds that slot in the vtable, so it can't be moved next to ForceEndEdit.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(131)]
  void ForceEditCell([In] int lRow, [In] int lColumn);

  [DispId(132)]
  IAnsDelegate OnDblClick
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(132)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(133)]
  void TriggerCellChecked([In] [MarshalAs(UnmanagedType.Interface)] IWBCell pIWBCell);

  /// <summary>
  /// Takes a row count; SmartAutoSizing and SmartAutoSizingRowsCount after it are a bool and an int
  /// property that both have setters.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(134)]
  void AutoSizeColumnsLimitedRows([In] int lRowsCount);

  [DispId(135)]
  bool SmartAutoSizing
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(135)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(135)]
    [param: In]
    set;
  }

  [DispId(136)]
  int SmartAutoSizingRowsCount
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(136)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(136)]
    [param: In]
    set;
  }

  /// <summary>
  /// DispId -4 is DISPID_NEWENUM, the standard id for a COM collection enumerator. The custom
  /// marshaler wraps the native enumerator as a managed IEnumerator, and new redeclares
  /// IEnumerable.GetEnumerator so the method takes its own slot at this point in the layout; items
  /// are the enumerator's VARIANTs converted to objects.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(-4)]
  [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  new IEnumerator GetEnumerator();

  /// <summary>
  /// Declared last, so it occupies the final vtable slot; unlike the indexer, it takes both a row
  /// and a column.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(137)]
  [return: MarshalAs(UnmanagedType.Interface)]
  IWBCell GetCell([In] int lRow, [In] int lColumn);
}
