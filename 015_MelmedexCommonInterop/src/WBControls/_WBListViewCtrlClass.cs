/*
 * Declares a COM-imported class that lets managed code create a native list-view control and work
 * with it through the IWBListViewCtrl interface. Every member is extern and marked InternalCall,
 * so the runtime supplies each body and forwards the call to the native object rather than running
 * managed code. The getter and setter of each property carry the same DispId. Each Let_ method
 * reuses the DispId of the property with the same name. The members after the delegate heading are
 * read-only properties that return IAnsDelegate objects, followed by a selected-items collection
 * that has its own setter and Let_ method.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>Provides ListView Control</summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType((short)0x2)]
    [Guid("8FD1FC60-73C7-4847-8199-1AFD5724F190")]
    public class _WBListViewCtrlClass : global::Melmedex.Common.Interop.WBControls.IWBListViewCtrl
    {

        /// <summary>
        /// Enum-typed properties like this one cross the COM boundary as their underlying integer
        /// value, so each numeric member of ListArrangeConstants has to match the value the native
        /// control expects.
        /// </summary>
        [DispId(0x1)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.ListArrangeConstants Arrange
        {
            // The getter and setter repeat the property's DispId. Keep all three attributes equal
            // when editing, because together they describe one dispatch member on the native side.
            [DispId(0x1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In] tells the marshaler to copy the assigned value to the control only;
            // nothing is copied back to the caller after the set returns.
            [DispId(0x1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Interface-typed properties are marshaled as COM interface pointers. The getter hands
        /// back a runtime-callable wrapper around the control's own collection object, not a
        /// managed snapshot of its contents.
        /// </summary>
        [DispId(0x2)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBColumnHeaders ColumnHeaders
        {
            // MarshalAs Interface on the return value makes the runtime wrap the returned
            // interface pointer for managed callers; a null pointer from the control arrives as
            // null.
            [DispId(0x2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The setter passes the managed object's COM interface pointer to the control. Any
            // object assigned here must therefore be one the runtime can expose as
            // IWBColumnHeaders.
            [DispId(0x2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Has two ways to assign: the setter below takes an IWBListItem interface pointer, and
        /// Let_DropHighlight takes a VARIANT under the same DispId.
        /// </summary>
        [DispId(0x3)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListItem DropHighlight
        {
            [DispId(0x3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Assigning null passes a null interface pointer to the control.
            [DispId(0x3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Assigns the DispId 0x3 property from a VARIANT instead of an interface pointer.
        /// MarshalAs Struct converts the object into a VARIANT, and ref passes its address, so the
        /// caller must supply a variable rather than a literal. Because the parameter is also [In],
        /// the marshaler copies the value in only.
        /// </summary>
        [DispId(0x3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_DropHighlight([In, MarshalAs(UnmanagedType.Struct)] ref object ppIWBListItem);

        /// <summary>
        /// A bool without MarshalAs crosses a COM interface as VARIANT_BOOL by default, where true
        /// is -1 and false is 0, not the 4-byte Win32 BOOL used by platform invoke.
        /// </summary>
        [DispId(0x4)]
        extern public virtual bool HideColumnHeaders
        {
            [DispId(0x4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same bool marshaling as HideColumnHeaders; the value goes in by value through the setter
        /// and comes back through the getter.
        /// </summary>
        [DispId(0x5)]
        extern public virtual bool HideSelection
        {
            [DispId(0x5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Typed as object but marshaled as IDispatch. Any value assigned must be a COM-visible
        /// object that exposes IDispatch; otherwise the runtime throws during marshaling before the
        /// call reaches the control.
        /// </summary>
        [DispId(0x6)]
        extern public virtual object Icons
        {
            // The returned IDispatch pointer is wrapped as a plain object. Callers have to cast it
            // or use late binding to reach its members.
            [DispId(0x6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(0x6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Shares DispId 0x6 with Icons and passes the image list by value as an IDispatch pointer.
        /// This differs from the ref VARIANT form used by Let_DropHighlight and Let_SelectedItem.
        /// </summary>
        [DispId(0x6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_Icons([In, MarshalAs(UnmanagedType.IDispatch)] object ppIcons);

        /// <summary>
        /// Returns the control's item collection as an IWBListItems wrapper. Items added through
        /// that wrapper live in the native control, not in managed memory.
        /// </summary>
        [DispId(0x7)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListItems ListItems
        {
            [DispId(0x7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(0x7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Enum value marshaled as its underlying integer, like Arrange.
        /// </summary>
        [DispId(0x8)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.ListLabelEditConstants LabelEdit
        {
            [DispId(0x8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// VARIANT_BOOL-marshaled flag, the same as the other bool properties of this class.
        /// </summary>
        [DispId(0x9)]
        extern public virtual bool LabelWrap
        {
            [DispId(0x9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// EditorBrowsable Never hides the member from IntelliSense but not from the compiler. The
        /// IntPtr is a raw pointer-sized value passed through unchanged, so the runtime does not
        /// track the lifetime or ownership of whatever it refers to.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0xa)]
        extern public virtual IntPtr MouseIcon
        {
            // The getter returns the raw pointer-sized value as the control reports it; no
            // wrapping or conversion takes place.
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0xa)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0xa)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0xa)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_MouseIcon();

        /// <summary>
        /// Enum-typed, passed as an integer, like the other constant-typed properties.
        /// </summary>
        [DispId(0xb)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.MousePointerConstants MousePointer
        {
            [DispId(0xb)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0xb)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// VARIANT_BOOL-marshaled flag; its effect on selection lives in the native control.
        /// </summary>
        [DispId(0xc)]
        extern public virtual bool MultiSelect
        {
            [DispId(0xc)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0xc)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Reads or writes the selected item as an IWBListItem interface pointer. Let_SelectedItem
        /// below offers a VARIANT-based assignment under the same DispId 0xd.
        /// </summary>
        [DispId(0xd)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListItem SelectedItem
        {
            [DispId(0xd)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(0xd)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Same pattern as Let_DropHighlight: the object is converted to a VARIANT and passed by
        /// reference, copied in only because of [In], and it needs an assignable variable at the
        /// call site.
        /// </summary>
        [DispId(0xd)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_SelectedItem([In, MarshalAs(UnmanagedType.Struct)] ref object ppListItem);

        /// <summary>
        /// Same IDispatch marshaling as Icons, so only COM-visible objects exposing IDispatch can
        /// be assigned.
        /// </summary>
        [DispId(0xe)]
        extern public virtual object SmallIcons
        {
            [DispId(0xe)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(0xe)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Assigns the DispId 0xe property by passing an IDispatch pointer by value.
        /// </summary>
        [DispId(0xe)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_SmallIcons([In, MarshalAs(UnmanagedType.IDispatch)] object ppImageList);

        [DispId(0xf)]
        extern public virtual bool Sorted
        {
            [DispId(0xf)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0xf)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// A short is a 16-bit signed value, so keys range from -32768 to 32767; wider values
        /// cannot be stored without a narrowing cast in the caller.
        /// </summary>
        [DispId(0x10)]
        extern public virtual short SortKey
        {
            [DispId(0x10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// ListSortOrderConstants is also the type of SortItems' second parameter, so the same enum
        /// values serve the property and the explicit sort call.
        /// </summary>
        [DispId(0x11)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.ListSortOrderConstants SortOrder
        {
            [DispId(0x11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum-typed view selector, passed as an integer.
        /// </summary>
        [DispId(0x12)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.ListViewConstants View
        {
            [DispId(0x12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Drag and drop modes are set through two separate enum properties: this one for dragging
        /// and OLEDropMode for dropping.
        /// </summary>
        [DispId(0x13)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.OLEDragConstants OLEDragMode
        {
            [DispId(0x13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x14)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.OLEDropConstants OLEDropMode
        {
            [DispId(0x14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x15)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.AppearanceConstants Appearance
        {
            [DispId(0x15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Colour is exposed as a raw IntPtr hidden from IntelliSense, like MouseIcon, Font and
        /// ForeColor; the runtime does not interpret the value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x16)]
        extern public virtual IntPtr BackColor
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum-typed border style, passed as an integer.
        /// </summary>
        [DispId(0x17)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.BorderStyleConstants BorderStyle
        {
            [DispId(0x17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x18)]
        extern public virtual bool Enabled
        {
            [DispId(0x18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Another hidden IntPtr property. The pointer-sized value is handed to the control as is.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x19)]
        extern public virtual IntPtr Font
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x1a)]
        extern public virtual IntPtr ForeColor
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x1a)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x1a)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// IntPtr is pointer-sized, so this value is 4 bytes in a 32-bit process and 8 bytes in a
        /// 64-bit one. Code that converts it to int can truncate it in 64-bit processes.
        /// </summary>
        [DispId(0x1b)]
        extern public virtual IntPtr hWnd
        {
            [DispId(0x1b)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x1b)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The search text is marshaled as a BSTR. The other three arguments are each passed as a
        /// VARIANT by reference, so every one needs a variable at the call site even when the
        /// caller has nothing meaningful to pass. The result is wrapped as IWBListItem, and a null
        /// pointer becomes null.
        /// </summary>
        [DispId(0x1c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListItem FindItem([In, MarshalAs(UnmanagedType.BStr)] string sz, [In, MarshalAs(UnmanagedType.Struct)] ref object Where, [In, MarshalAs(UnmanagedType.Struct)] ref object Index, [In, MarshalAs(UnmanagedType.Struct)] ref object fPartial);

        /// <summary>
        /// Takes no arguments and returns the control's answer wrapped as IWBListItem.
        /// </summary>
        [DispId(0x1d)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListItem GetFirstVisible();

        /// <summary>
        /// Takes the coordinates as 32-bit floats. HitTestEx further down takes ints and returns a
        /// different result type, so the caller's coordinate type and needed detail decide which
        /// one to call.
        /// </summary>
        [DispId(0x1e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListItem HitTest([In] float x, [In] float y);

        /// <summary>
        /// The signature lacks PreserveSig, so a failure HRESULT from the control surfaces as an
        /// exception, typically COMException or a mapped exception type, rather than as a return
        /// value. The same holds for every method of this class.
        /// </summary>
        [DispId(0x1f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void StartLabelEdit();

        [DispId(0x20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void OLEDrag();

        /// <summary>
        /// Takes no arguments and returns nothing; any redraw work happens inside the control.
        /// </summary>
        [DispId(0x21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Refresh();

        [DispId(0x22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void AboutBox();

        /// <summary>
        /// VARIANT_BOOL-marshaled, like the other flags from here down to HoverSelection.
        /// </summary>
        [DispId(0x23)]
        extern public virtual bool AllowColumnReorder
        {
            [DispId(0x23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x24)]
        extern public virtual bool Checkboxes
        {
            [DispId(0x24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x25)]
        extern public virtual bool FlatScrollBar
        {
            [DispId(0x25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x26)]
        extern public virtual bool FullRowSelect
        {
            [DispId(0x26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x27)]
        extern public virtual bool GridLines
        {
            [DispId(0x27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x28)]
        extern public virtual bool HotTracking
        {
            [DispId(0x28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x29)]
        extern public virtual bool HoverSelection
        {
            [DispId(0x29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Hidden IntPtr property, handled like MouseIcon. It shares DispId 0x2a with Let_Picture
        /// below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x2a)]
        extern public virtual IntPtr Picture
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x2a)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x2a)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x2a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_Picture();

        /// <summary>
        /// Uses float coordinates like HitTest but returns an IWBListSubItem instead of an
        /// IWBListItem.
        /// </summary>
        [DispId(0x2b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListSubItem SubItemHitTest([In] float dblX, [In] float dblY);

        /// <summary>
        /// IDispatch-marshaled image list, handled like Icons and SmallIcons.
        /// </summary>
        [DispId(0x2c)]
        extern public virtual object ColumnHeaderIcons
        {
            [DispId(0x2c)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(0x2c)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Assigns the DispId 0x2c property with an IDispatch pointer passed by value.
        /// </summary>
        [DispId(0x2c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_ColumnHeaderIcons([In, MarshalAs(UnmanagedType.IDispatch)] object ppImageList);

        /// <summary>
        /// Enum-typed, passed as an integer.
        /// </summary>
        [DispId(0x2d)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.ListTextBackgroundConstants TextBackground
        {
            [DispId(0x2d)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2d)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Hidden pointer-sized value, like the other IntPtr colour properties.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x2e)]
        extern public virtual IntPtr TextColor
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x2e)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x2e)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Raw IntPtr, not interpreted by the runtime.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x2f)]
        extern public virtual IntPtr TextBkColor
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x2f)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DispId(0x2f)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// All three arguments are passed by value as a 32-bit column index and two enum integers.
        /// The second uses the same ListSortOrderConstants type as the SortOrder property.
        /// </summary>
        [DispId(0x30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void SortItems([In] int lColumnIndex, [In] global::Melmedex.Common.Interop.WBControls.ListSortOrderConstants sortOrder, [In] global::Melmedex.Common.Interop.WBControls.ListSortOrderType sortOrderType);

        /// <summary>
        /// Both offsets are 32-bit signed ints, so negative values can be passed.
        /// </summary>
        [DispId(0x31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Scroll([In] int lXPixels, [In] int lYPixels);

        /// <summary>
        /// A plain 32-bit int; no range is enforced on the managed side.
        /// </summary>
        [DispId(0x32)]
        extern public virtual int HoverTime
        {
            [DispId(0x32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum-typed, passed as an integer.
        /// </summary>
        [DispId(0x33)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.ListPictureAlignmentConstants PictureAlignment
        {
            [DispId(0x33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// IWBListItem interface pointer in both directions, like SelectedItem, but without a Let_
        /// companion.
        /// </summary>
        [DispId(0x34)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBListItem HotItem
        {
            [DispId(0x34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(0x34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// No arguments and no result; a failure HRESULT still throws.
        /// </summary>
        [DispId(0x35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void SetFocus();

        /// <summary>
        /// UnderlineHot and UnderlineCold below are separate VARIANT_BOOL flags with their own
        /// DispIds.
        /// </summary>
        [DispId(0x36)]
        extern public virtual bool UnderlineHot
        {
            [DispId(0x36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x37)]
        extern public virtual bool UnderlineCold
        {
            [DispId(0x37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns int directly. Under the default signature transformation, the native method's
        /// HRESULT is turned into an exception and its final out value becomes this return value.
        /// </summary>
        [DispId(0x38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual int GetCountPerPage();

        /// <summary>
        /// VARIANT_BOOL-marshaled flag.
        /// </summary>
        [DispId(0x39)]
        extern public virtual bool AllowSubItemImages
        {
            [DispId(0x39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The managed string is copied into a newly allocated BSTR for the duration of the call
        /// and released afterwards; a null string is passed as a null BSTR.
        /// </summary>
        [DispId(0x3a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual int GetStringWidth([In, MarshalAs(UnmanagedType.BStr)] string bstrString);

        /// <summary>
        /// The rectangle comes back as an IWBRect COM interface wrapper, not as a managed struct.
        /// </summary>
        [DispId(0x3b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBRect GetViewRect();

        /// <summary>
        /// Integer result produced by the same HRESULT-to-return transformation as GetCountPerPage.
        /// </summary>
        [DispId(0x3c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual int GetTopIndex();

        /// <summary>
        /// Takes a single 32-bit column index by value.
        /// </summary>
        [DispId(0x3d)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void AutoSizeColumns([In] int lColumnIndex);

        /// <summary>
        /// Pointer-sized handle value with the same bitness note as hWnd.
        /// </summary>
        [DispId(0x3e)]
        extern public virtual IntPtr hWndColumnHeader
        {
            [DispId(0x3e)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x3e)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Integer-coordinate counterpart of HitTest. It returns an IWBLVCtrlHitTestInfo wrapper
        /// instead of an item.
        /// </summary>
        [DispId(0x3f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual global::Melmedex.Common.Interop.WBControls.IWBLVCtrlHitTestInfo HitTestEx([In] int lX, [In] int lY);

        //=================================================================
        //  Delegate Definitions
        //-----------------------------------------------------------------

        [DispId(0x50001)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown
        {
            // Only a getter is declared, so managed code can read this delegate object but cannot
            // replace it. The DispIds in this block use a separate 0x5xxxx range, apart from the
            // 0x1–0x3f ids of the control members above.
            [DispId(0x50001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only IAnsDelegate wrapper returned as an interface pointer, like OnKeyDown.
        /// </summary>
        [DispId(0x50002)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp
        {
            [DispId(0x50002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50003)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress
        {
            [DispId(0x50003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each mouse delegate from here through OnMouseUp is read-only, with its own DispId.
        /// </summary>
        [DispId(0x50004)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown
        {
            [DispId(0x50004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50005)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove
        {
            [DispId(0x50005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50006)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp
        {
            [DispId(0x50006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only IAnsDelegate wrapper returned as an interface pointer.
        /// </summary>
        [DispId(0x5000F)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStartDrag
        {
            [DispId(0x5000F)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50010)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGiveFeedback
        {
            [DispId(0x50010)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50011)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSetData
        {
            [DispId(0x50011)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50012)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCompleteDrag
        {
            [DispId(0x50012)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only IAnsDelegate wrapper; no setter exists, so it can only be read.
        /// </summary>
        [DispId(0x50013)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragOver
        {
            [DispId(0x50013)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50014)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragDrop
        {
            [DispId(0x50014)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Getter only, returning an interface pointer wrapped as IAnsDelegate.
        /// </summary>
        [DispId(0x50015)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnScroll
        {
            [DispId(0x50015)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50016)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu
        {
            [DispId(0x50016)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only IAnsDelegate wrapper.
        /// </summary>
        [DispId(0x50020)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeLabelEdit
        {
            [DispId(0x50020)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50021)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterLabelEdit
        {
            [DispId(0x50021)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only, like every other IAnsDelegate property in this block.
        /// </summary>
        [DispId(0x50022)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnColumnClick
        {
            [DispId(0x50022)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50023)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnItemClick
        {
            [DispId(0x50023)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50024)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnItemCheck
        {
            [DispId(0x50024)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Getter only, returning an IAnsDelegate wrapper.
        /// </summary>
        [DispId(0x50025)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCustomSort
        {
            [DispId(0x50025)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x50026)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoubleClick
        {
            [DispId(0x50026)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only IAnsDelegate wrapper, like the other delegates in this block.
        /// </summary>
        [DispId(0x50027)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectionChange
        {
            [DispId(0x50027)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Last IAnsDelegate property in the block; getter only.
        /// </summary>
        [DispId(0x50028)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnItemChangeEnd
        {
            [DispId(0x50028)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Unlike the delegate properties before it, this collection can also be assigned. It has a
        /// setter and a Let_ method under the same DispId 0x50029, and its type is IAnsIDispColl
        /// rather than IAnsDelegate.
        /// </summary>
        [DispId(0x50029)]
        extern public virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl SelectedItems
        {
            [DispId(0x50029)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The setter passes an IAnsIDispColl interface pointer. Assigning null passes a null
            // pointer.
            [DispId(0x50029)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Takes the collection as an interface pointer by value, not as a ref VARIANT the way
        /// Let_SelectedItem does.
        /// </summary>
        [DispId(0x50029)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Let_SelectedItems([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl ppListItems);
    }
}
