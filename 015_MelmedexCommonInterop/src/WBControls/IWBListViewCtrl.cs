/*
 * Declares the managed view of a native COM list-view control so .NET code can drive it through a
 * runtime callable wrapper. The interface is dual: early-bound calls go through vtable slots taken
 * in declaration order, while late-bound IDispatch calls use each member's DispId. Properties set
 * layout, sorting, selection, drag and drop, and appearance, and methods answer hit tests,
 * geometry and visible-item queries. Item, column and sub-item data comes back as other WB
 * interfaces such as IWBListItem and IWBListSubItem, and a set of get-only properties hands out
 * IAnsDelegate objects. No member uses PreserveSig, so a failing HRESULT from the control surfaces
 * as a managed exception rather than a return code.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// The Guid is the interface ID the runtime passes to QueryInterface when a wrapper is cast to
    /// this type, so it must match the native type library exactly. ComImport means no managed
    /// class implements the interface, and InterfaceIsDual keeps both the vtable route and the
    /// IDispatch route available.
    /// </summary>
    [Guid("14d4c4cd-4fa9-4a44-8525-cc7a2ebbbf95")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListViewCtrl
    {
        /// <summary>
        /// Getter and setter each take their own vtable slot in the order written, so reordering
        /// accessors or members shifts every later slot and misroutes early-bound calls. Enum
        /// values marshal as their underlying integer, and C# lets any integer be cast to the enum,
        /// so out-of-range values reach the control unchecked.
        /// </summary>
        [DispId(1)]
        ListArrangeConstants Arrange
        {
            // InternalCall with no body marks the accessor as supplied by the runtime, which
            // forwards the call through the COM wrapper to the native object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // [param: In] applies to the implicit value parameter, so it is marshaled only toward
            // the control and nothing is copied back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// Interface marshaling passes a COM interface pointer; a null managed reference becomes a
        /// null pointer, and what the control does with that is decided on the native side.
        /// </summary>
        [DispId(2)]
        IWBColumnHeaders ColumnHeaders
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This property and Let_DropHighlight below share DispId 3, so both reach the same
        /// dispatch member; the property setter takes a typed IWBListItem, while the method takes a
        /// VARIANT.
        /// </summary>
        [DispId(3)]
        IWBListItem DropHighlight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, and ref passes its address,
        /// so callers must supply a variable rather than a literal, and the control may rewrite
        /// that variable during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Let_DropHighlight([In] [MarshalAs(UnmanagedType.Struct)] ref object ppIWBListItem);

        /// <summary>
        /// A bool in a COM interface marshals by default as a 2-byte VARIANT_BOOL, where true is -1
        /// and false is 0, not as a 4-byte Win32 BOOL; the same holds for every bool property
        /// below.
        /// </summary>
        [DispId(4)]
        bool HideColumnHeaders
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        bool HideSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }

        /// <summary>
        /// Marshaled as IDispatch, so whatever object is assigned must expose IDispatch; a managed
        /// object gets a COM-callable wrapper that provides it. The getter returns a plain object
        /// that callers cast or call late-bound.
        /// </summary>
        [DispId(6)]
        object Icons
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Unlike Let_DropHighlight, this alternate put for DispId 6 takes its argument by value,
        /// so no VARIANT wrapping or write-back is involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Let_Icons([In] [MarshalAs(UnmanagedType.IDispatch)] object ppIcons);

        [DispId(7)]
        IWBListItems ListItems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(8)]
        ListLabelEditConstants LabelEdit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }

        [DispId(9)]
        bool LabelWrap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }

        /// <summary>
        /// Hidden from editor completion by EditorBrowsable Never; the value crosses as a raw
        /// pointer-sized integer with no marshaling conversion, so the caller alone decides what it
        /// refers to.
        /// </summary>
        [DispId(10)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr MouseIcon
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Let_MouseIcon();

        [DispId(11)]
        MousePointerConstants MousePointer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        [DispId(12)]
        bool MultiSelect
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
        /// SelectedItem and Let_SelectedItem share DispId 13 in the same pattern as DropHighlight:
        /// a typed interface setter plus a method that takes the item as a VARIANT by reference.
        /// </summary>
        [DispId(13)]
        IWBListItem SelectedItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Let_SelectedItem([In] [MarshalAs(UnmanagedType.Struct)] ref object ppListItem);

        /// <summary>
        /// Follows the same IDispatch pattern as Icons, with Let_SmallIcons below as its by-value
        /// alternate put under DispId 14.
        /// </summary>
        [DispId(14)]
        object SmallIcons
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void Let_SmallIcons([In] [MarshalAs(UnmanagedType.IDispatch)] object ppImageList);

        [DispId(15)]
        bool Sorted
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        /// <summary>
        /// SortKey is a 16-bit short, unlike the int column index taken by SortItems; an int above
        /// 32767 must be cast and wraps, for example (short)40000 is -25536, which is then what the
        /// control receives.
        /// </summary>
        [DispId(16)]
        short SortKey
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }

        [DispId(17)]
        ListSortOrderConstants SortOrder
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        [DispId(18)]
        ListViewConstants View
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        [DispId(19)]
        OLEDragConstants OLEDragMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }

        [DispId(20)]
        OLEDropConstants OLEDropMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }

        [DispId(21)]
        AppearanceConstants Appearance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like MouseIcon, this member and the other hidden IntPtr properties below (Font,
        /// ForeColor, Picture, TextColor, TextBkColor) carry a raw pointer-sized value that the
        /// caller must build and interpret itself.
        /// </summary>
        [DispId(22)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr BackColor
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
        BorderStyleConstants BorderStyle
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
        bool Enabled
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
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr Font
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
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr ForeColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }

        /// <summary>
        /// hWnd and hWndColumnHeader expose window handles as IntPtr, which is pointer-sized, so
        /// the full handle fits in both 32-bit and 64-bit processes.
        /// </summary>
        [DispId(27)]
        IntPtr hWnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }

        /// <summary>
        /// FindItem passes sz as a BSTR, with a null string marshaled as a null BSTR, and the other
        /// three arguments as VARIANTs by reference, so each needs a boxed value held in a local
        /// variable. The returned interface pointer is wrapped as IWBListItem, and a null pointer
        /// from the control arrives as null, so check the result before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBListItem FindItem([In] [MarshalAs(UnmanagedType.BStr)] string sz, [In] [MarshalAs(UnmanagedType.Struct)] ref object Where, [In] [MarshalAs(UnmanagedType.Struct)] ref object Index, [In] [MarshalAs(UnmanagedType.Struct)] ref object fPartial);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBListItem GetFirstVisible();

        /// <summary>
        /// HitTest and SubItemHitTest take single-precision floats while HitTestEx takes ints, and
        /// nothing here converts between the two, so callers must pass coordinates in whatever form
        /// each native method expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBListItem HitTest([In] float x, [In] float y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void StartLabelEdit();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void OLEDrag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void Refresh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void AboutBox();

        [DispId(35)]
        bool AllowColumnReorder
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }

        [DispId(36)]
        bool Checkboxes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            set;
        }

        [DispId(37)]
        bool FlatScrollBar
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }

        [DispId(38)]
        bool FullRowSelect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            set;
        }

        [DispId(39)]
        bool GridLines
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }

        [DispId(40)]
        bool HotTracking
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }

        [DispId(41)]
        bool HoverSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            set;
        }

        [DispId(42)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr Picture
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Let_Picture();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBListSubItem SubItemHitTest([In] float dblX, [In] float dblY);

        /// <summary>
        /// ColumnHeaderIcons repeats the IDispatch pattern of Icons and SmallIcons, with
        /// Let_ColumnHeaderIcons as its by-value alternate put under DispId 44.
        /// </summary>
        [DispId(44)]
        object ColumnHeaderIcons
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void Let_ColumnHeaderIcons([In] [MarshalAs(UnmanagedType.IDispatch)] object ppImageList);

        [DispId(45)]
        ListTextBackgroundConstants TextBackground
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }

        [DispId(46)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr TextColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }

        [DispId(47)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr TextBkColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [param: In]
            set;
        }

        /// <summary>
        /// SortItems receives column, order and order type as arguments for a single call, separate
        /// from the Sorted, SortKey and SortOrder properties; lColumnIndex is a full 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void SortItems([In] int lColumnIndex, [In] ListSortOrderConstants sortOrder, [In] ListSortOrderType sortOrderType);

        /// <summary>
        /// Both offsets are 32-bit signed ints passed by value, so the type admits negative amounts
        /// in either direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void Scroll([In] int lXPixels, [In] int lYPixels);

        [DispId(50)]
        int HoverTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }

        [DispId(51)]
        ListPictureAlignmentConstants PictureAlignment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }

        /// <summary>
        /// HotItem has a typed interface getter and setter but, unlike DropHighlight and
        /// SelectedItem, no Let_ counterpart under its DispId.
        /// </summary>
        [DispId(52)]
        IWBListItem HotItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void SetFocus();

        [DispId(54)]
        bool UnderlineHot
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        [DispId(55)]
        bool UnderlineCold
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        int GetCountPerPage();

        [DispId(57)]
        bool AllowSubItemImages
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: In]
            set;
        }

        /// <summary>
        /// bstrString is copied into a newly allocated BSTR for the call, and the marshaler frees
        /// it afterwards; a null string reaches the control as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        int GetStringWidth([In] [MarshalAs(UnmanagedType.BStr)] string bstrString);

        /// <summary>
        /// The rectangle comes back as an IWBRect interface rather than a struct, so its values are
        /// read through further COM calls on that wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBRect GetViewRect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        int GetTopIndex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        void AutoSizeColumns([In] int lColumnIndex);

        [DispId(62)]
        IntPtr hWndColumnHeader
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: In]
            set;
        }

        /// <summary>
        /// HitTestEx returns an IWBLVCtrlHitTestInfo object instead of an item and takes integer
        /// coordinates, unlike the float-based HitTest.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBLVCtrlHitTestInfo HitTestEx([In] int lX, [In] int lY);

        /// <summary>
        /// The IAnsDelegate members from here on are get-only, so a caller cannot replace the
        /// object, only obtain the one the control holds and work through it. Each still needs its
        /// own DispId for late-bound access, and the values are not contiguous, so none can be
        /// inferred from its neighbours.
        /// </summary>
        [DispId(5242881)]
        IAnsDelegate OnKeyDown
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242881)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242882)]
        IAnsDelegate OnKeyUp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242882)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242883)]
        IAnsDelegate OnKeyPress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242883)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242884)]
        IAnsDelegate OnMouseDown
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242884)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242885)]
        IAnsDelegate OnMouseMove
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242885)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242886)]
        IAnsDelegate OnMouseUp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242886)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242895)]
        IAnsDelegate OnStartDrag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242895)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242896)]
        IAnsDelegate OnGiveFeedback
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242896)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242897)]
        IAnsDelegate OnSetData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242897)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242898)]
        IAnsDelegate OnCompleteDrag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242898)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242899)]
        IAnsDelegate OnDragOver
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242899)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242900)]
        IAnsDelegate OnDragDrop
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242900)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242901)]
        IAnsDelegate OnScroll
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242901)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242902)]
        IAnsDelegate OnDisplayContextMenu
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242902)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242912)]
        IAnsDelegate OnBeforeLabelEdit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242912)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242913)]
        IAnsDelegate OnAfterLabelEdit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242913)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242914)]
        IAnsDelegate OnColumnClick
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242914)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242915)]
        IAnsDelegate OnItemClick
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242915)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242916)]
        IAnsDelegate OnItemCheck
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242916)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242917)]
        IAnsDelegate OnCustomSort
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242917)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242918)]
        IAnsDelegate OnDoubleClick
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242918)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242919)]
        IAnsDelegate OnSelectionChange
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242919)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5242920)]
        IAnsDelegate OnItemChangeEnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242920)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// SelectedItems follows the typed-property-plus-Let_ pattern, but here both the setter and
        /// Let_SelectedItems take an IAnsIDispColl interface pointer, so on the managed side the
        /// two puts differ only in their vtable slot.
        /// </summary>
        [DispId(5242921)]
        IAnsIDispColl SelectedItems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242921)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5242921)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Declared last, this method occupies the final vtable slot; members added to the native
        /// interface must be appended after it in matching order to keep every earlier slot
        /// aligned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5242921)]
        void Let_SelectedItems([In] [MarshalAs(UnmanagedType.Interface)] IAnsIDispColl ppListItems);
    }
}
