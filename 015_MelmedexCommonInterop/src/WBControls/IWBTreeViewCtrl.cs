/*
 * Gives .NET code a managed view of a COM dual interface for a tree view control, so it can drive
 * an existing COM object through a runtime callable wrapper instead of implementing the control
 * itself. Calls bind in one of two ways: early, through the interface vtable, whose slot order
 * follows the order of the members here, or late, through IDispatch, using the DispId given on
 * each member. The members fall into control settings, node access and selection (which return
 * IWBTreeNode, IWBTreeNodes and IAnsIDispColl wrappers), geometry queries, a few argument-free
 * commands, and a run of read-only IAnsDelegate properties named after control events. An
 * interface holds no state of its own, so every get, set and call here reaches the COM object that
 * the wrapper holds.
 */
namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// ComImport tells the runtime that COM defines this interface, so the runtime supplies a wrapper
/// that queries the object for the IID in the Guid attribute. Casting a COM object to this type
/// throws InvalidCastException when the object does not expose that IID. InterfaceIsDual means the
/// vtable starts with the IUnknown and IDispatch slots, and each member below takes the next slot
/// in declaration order. Reordering, inserting or deleting a member therefore shifts every later
/// slot and calls the wrong native method, with no error at build time.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("af646db9-559d-4b5b-86c4-40c6bc8f9120")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IWBTreeViewCtrl
{
    /// <summary>
    /// Holds a node as a raw interface pointer in both directions. The getter and setter take two
    /// consecutive vtable slots, getter first, and both answer to dispatch id 1. A null pointer
    /// returned by the control arrives as null, and assigning null sends a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    Melmedex.Common.Interop.WBControls.IWBTreeNode DropHighlight
    {
        // MarshalAs Interface hands back the node's interface pointer wrapped in a runtime
        // callable wrapper, with no VARIANT conversion along the way.
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // [In] limits marshaling of the assigned node to the caller-to-control direction.
        [System.Runtime.InteropServices.DispId(1)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Shares dispatch id 1 with DropHighlight, so a late-bound caller reaches this method and both
    /// accessors under one id; the flags passed to IDispatch::Invoke, not the id, pick which one
    /// runs. Unlike the setter, it takes an object marshaled by reference as a VARIANT, so a caller
    /// can pass anything a VARIANT can hold, such as a COM object or a boxed value. It still has
    /// its own vtable slot right after the setter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Let_DropHighlight([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ppNode);

    /// <summary>
    /// Boolean members in a COM interface use the default COM marshaling for bool, a two-byte
    /// VARIANT_BOOL where true is -1 and false is 0. The control therefore sees -1, not 1, when
    /// this is set to true.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    bool HideSelection
    {
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(2)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Typed as object because the control passes a plain IDispatch pointer. Code reading the value
    /// gets a wrapper it can only use by late binding or by casting to a known interface. A managed
    /// object assigned here reaches the control through the IDispatch of its COM-callable wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    object ImageList
    {
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(3)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// A second member under dispatch id 3, after the ImageList getter and setter. Unlike
    /// Let_DropHighlight, it takes the object by value as an IDispatch pointer, which is the same
    /// marshaling the ImageList setter uses.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Let_ImageList([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ppImageList);

    /// <summary>
    /// A four-byte float that crosses unchanged. No unit conversion happens on the managed side, so
    /// the number reaches the control exactly as the caller wrote it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    float Indentation
    {
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(4)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Enum-typed members marshal as their underlying integer. Any number cast to
    /// LabelEditConstants reaches the control unchecked, including values that no named constant
    /// defines.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    Melmedex.Common.Interop.WBControls.LabelEditConstants LabelEdit
    {
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(5)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Same enum-as-integer marshaling as LabelEdit, under dispatch id 6.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    Melmedex.Common.Interop.WBControls.TreeLineStyleConstants LineStyle
    {
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(6)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Same enum-as-integer marshaling, under dispatch id 7. MouseIcon and Let_MouseIcon follow
    /// this member and share the next id.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    Melmedex.Common.Interop.WBControls.MousePointerConstants MousePointer
    {
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(7)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Follows the ImageList pattern: an IDispatch pointer exposed as object, with a getter and a
    /// setter under one id, followed by a separate Let_ method.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    object MouseIcon
    {
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(8)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Shares dispatch id 8 with MouseIcon and takes the object by value as IDispatch, like
    /// Let_ImageList rather than the by-reference VARIANT form.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Let_MouseIcon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ppMouseIcon);

    /// <summary>
    /// Returns the node collection as an IWBTreeNodes wrapper. The interface also declares a
    /// setter, so assigning an IWBTreeNodes pointer compiles and crosses to the control as an
    /// interface pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    Melmedex.Common.Interop.WBControls.IWBTreeNodes Nodes
    {
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(9)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// The getter receives a BSTR, which the marshaler copies into a managed string and then frees.
    /// The setter builds a BSTR from the string for the length of the call. A null string crosses
    /// as a null BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    string PathSeparator
    {
        // MarshalAs BStr fixes the string format as BSTR, a length-prefixed UTF-16 string, rather
        // than a null-terminated pointer.
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(10)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Same interface-pointer pattern as DropHighlight, under dispatch id 11. A null result means
    /// the control returned no node.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    Melmedex.Common.Interop.WBControls.IWBTreeNode SelectedItem
    {
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(11)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Mirrors Let_DropHighlight for dispatch id 11: it takes a VARIANT by reference and is told
    /// apart from the SelectedItem accessors by Invoke flags for late binding and by its own vtable
    /// slot for early binding.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Let_SelectedItem([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ppNode);

    /// <summary>
    /// A bool property crossing as VARIANT_BOOL, like HideSelection.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    bool Sorted
    {
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(12)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Enum-as-integer property, under dispatch id 13.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    Melmedex.Common.Interop.WBControls.TreeStyleConstants Style
    {
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(13)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Dispatch ids need not be contiguous: this one jumps from 13 to 1550. The vtable slot still
    /// comes from the member's position in the declaration, never from its id.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1550)]
    Melmedex.Common.Interop.WBControls.OLEDragConstants OLEDragMode
    {
        [System.Runtime.InteropServices.DispId(1550)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(1550)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Follows OLEDragMode with id 1551. The OLEDrag command further down completes this group
    /// under 1552.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1551)]
    Melmedex.Common.Interop.WBControls.OLEDropConstants OLEDropMode
    {
        [System.Runtime.InteropServices.DispId(1551)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(1551)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Negative dispatch ids are in the range COM reserves for standard, system-defined members.
    /// That is why Appearance, BorderStyle, Enabled, Font, hWnd, Refresh and AboutBox carry them
    /// instead of the control's own numbering.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-520)]
    Melmedex.Common.Interop.WBControls.AppearanceConstants Appearance
    {
        [System.Runtime.InteropServices.DispId(-520)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(-520)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Enum-as-integer property, under a reserved negative id.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-504)]
    Melmedex.Common.Interop.WBControls.BorderStyleConstants BorderStyle
    {
        [System.Runtime.InteropServices.DispId(-504)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(-504)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// A bool crossing as VARIANT_BOOL, under a reserved negative id.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-514)]
    bool Enabled
    {
        [System.Runtime.InteropServices.DispId(-514)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(-514)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// EditorBrowsable Never hides this property from IntelliSense, but code can still call it. As
    /// nint, the value is four bytes in a 32-bit process and eight in a 64-bit one, and it passes
    /// through without interpretation.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-512)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    nint Font
    {
        [System.Runtime.InteropServices.DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(-512)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Shares dispatch id -512 with Font, takes no arguments, and is hidden from IntelliSense in
    /// the same way. It still occupies its own vtable slot after the Font setter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-512)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Let_Font();

    /// <summary>
    /// A pointer-sized nint with both a getter and a setter, so its width follows the process
    /// bitness just as Font's does.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-515)]
    nint hWnd
    {
        [System.Runtime.InteropServices.DispId(-515)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(-515)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Returns the node the control reports for the point (x, y), given as two floats. When the
    /// control returns a null pointer, the caller gets null, so check the result before use.
    /// </summary>
    [System.Runtime.InteropServices.DispId(14)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.WBControls.IWBTreeNode HitTest([System.Runtime.InteropServices.In] float x, [System.Runtime.InteropServices.In] float y);

    /// <summary>
    /// No member uses PreserveSig. A failing HRESULT from any call is therefore thrown as an
    /// exception, COMException or a mapped type, and the declared return type is the call's retval
    /// result; here that is a plain int.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int GetVisibleCount();

    /// <summary>
    /// Takes no arguments and returns nothing. Its only signal of failure is an exception raised
    /// from the control's HRESULT.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StartLabelEdit();

    /// <summary>
    /// Uses a reserved negative id, like the standard properties above it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-550)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Refresh();

    /// <summary>
    /// Uses a reserved negative id and takes no arguments.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-552)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void AboutBox();

    /// <summary>
    /// Completes the 1550 to 1552 group that starts with OLEDragMode and OLEDropMode.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1552)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OLEDrag();

    /// <summary>
    /// A bool crossing as VARIANT_BOOL. Ids resume at 17 after the reserved and 1550-range members,
    /// which again shows that id order and vtable order are independent.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    bool Checkboxes
    {
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(17)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// A bool crossing as VARIANT_BOOL, under id 18.
    /// </summary>
    [System.Runtime.InteropServices.DispId(18)]
    bool FullRowSelect
    {
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(18)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// A bool crossing as VARIANT_BOOL, under id 19.
    /// </summary>
    [System.Runtime.InteropServices.DispId(19)]
    bool HotTracking
    {
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(19)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// This bool property, under id 20, is a different member from the OnScroll delegate further
    /// down, which has its own id and its own type.
    /// </summary>
    [System.Runtime.InteropServices.DispId(20)]
    bool Scroll
    {
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(20)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// A bool crossing as VARIANT_BOOL, under id 21.
    /// </summary>
    [System.Runtime.InteropServices.DispId(21)]
    bool SingleSel
    {
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(21)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// A bool crossing as VARIANT_BOOL, under id 22. Like SingleSel, it is a separate member, so
    /// the interface itself does not tie the two values together.
    /// </summary>
    [System.Runtime.InteropServices.DispId(22)]
    bool MultiSelect
    {
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispId(22)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Declares only a getter, so the interface has no slot for assigning this property. Selection
    /// is set through members that take nodes, such as SelectedItem, Let_SelectedItem, SelectAll,
    /// SelectRange and set_SelectedItemWithSetFocus.
    /// </summary>
    [System.Runtime.InteropServices.DispId(23)]
    Melmedex.Common.Interop.WBControls.IWBTreeNode FirstSelectedItem
    {
        [System.Runtime.InteropServices.DispId(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// A read-only int. It takes a single vtable slot, because a property without a setter
    /// contributes only its getter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(24)]
    int SelectedCount
    {
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Passes a CoordType selector as its integer value together with one int coordinate, and
    /// returns the int the control computes.
    /// </summary>
    [System.Runtime.InteropServices.DispId(25)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int ScreenCoord(
        [System.Runtime.InteropServices.In] Melmedex.Common.Interop.WBControls.CoordType coordtype,
        [System.Runtime.InteropServices.In] int coord);

    /// <summary>
    /// Takes int coordinates, unlike HitTest's floats, and returns a bool that crosses as
    /// VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DispId(26)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool UpperHalfWindow([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

    /// <summary>
    /// Id 267 breaks the run that ended at 26, then 268 and 269 follow for ClientRect and
    /// WindowRect, before ids drop back to 32 for SelectAll.
    /// </summary>
    [System.Runtime.InteropServices.DispId(267)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int GetRightCorner(
        [System.Runtime.InteropServices.In] Melmedex.Common.Interop.WBControls.CoordType coordtype,
        [System.Runtime.InteropServices.In] int xcoord,
        [System.Runtime.InteropServices.In] int ycoord);

    /// <summary>
    /// A read-only property returning an IWBRect interface wrapper. A null pointer from the control
    /// arrives as null.
    /// </summary>
    [System.Runtime.InteropServices.DispId(268)]
    Melmedex.Common.Interop.WBControls.IWBRect ClientRect
    {
        [System.Runtime.InteropServices.DispId(268)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Like ClientRect, under the next id, 269.
    /// </summary>
    [System.Runtime.InteropServices.DispId(269)]
    Melmedex.Common.Interop.WBControls.IWBRect WindowRect
    {
        [System.Runtime.InteropServices.DispId(269)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Passes a single node as an interface pointer. Passing null sends a null pointer, and any
    /// failure the control reports comes back as an exception.
    /// </summary>
    [System.Runtime.InteropServices.DispId(32)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SelectAll([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode pNode);

    /// <summary>
    /// Passes two node pointers in the order begin, end. Each can independently be null, which
    /// crosses as a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(33)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SelectRange(
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode pBeginNode,
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode pEndNode);

    /// <summary>
    /// Despite the set_ prefix, this is an ordinary two-parameter method and not part of the
    /// SelectedItem property, so C# code calls it directly. vbSetFocus crosses as a VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DispId(34)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void set_SelectedItemWithSetFocus(
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode ppNode,
        [System.Runtime.InteropServices.In] bool vbSetFocus);

    /// <summary>
    /// The event hooks are read-only properties that return an IAnsDelegate from the control, so
    /// callers fetch the object rather than assign one. Their dispatch ids run consecutively, from
    /// 5242881 here to 5242905 for OnExpanding, in the same order as the declarations, 25 members
    /// in all.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242881)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown
    {
        [System.Runtime.InteropServices.DispId(5242881)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The second event hook, id 5242882, with the same read-only IAnsDelegate shape.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242882)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp
    {
        [System.Runtime.InteropServices.DispId(5242882)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242883)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress
    {
        [System.Runtime.InteropServices.DispId(5242883)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242884)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown
    {
        [System.Runtime.InteropServices.DispId(5242884)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// A getter-only IAnsDelegate property like the rest of the run. Because each hook has only a
    /// getter, each adds one vtable slot.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242885)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove
    {
        [System.Runtime.InteropServices.DispId(5242885)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242886)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp
    {
        [System.Runtime.InteropServices.DispId(5242886)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242887)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClick
    {
        [System.Runtime.InteropServices.DispId(5242887)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242888)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoubleClick
    {
        [System.Runtime.InteropServices.DispId(5242888)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Id 5242889, continuing the consecutive run. An inserted hook would need both the next slot
    /// and an id that keeps the run intact.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242889)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterCollapse
    {
        [System.Runtime.InteropServices.DispId(5242889)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242890)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterExpand
    {
        [System.Runtime.InteropServices.DispId(5242890)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242891)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterSelect
    {
        [System.Runtime.InteropServices.DispId(5242891)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Id 5242892, reached by late binding or through its vtable slot like the other hooks.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242892)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterCheck
    {
        [System.Runtime.InteropServices.DispId(5242892)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Id 5242893. It and OnAfterLabelEdit are separate hooks, each with its own delegate object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242893)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeLabelEdit
    {
        [System.Runtime.InteropServices.DispId(5242893)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242894)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterLabelEdit
    {
        [System.Runtime.InteropServices.DispId(5242894)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Id 5242895 opens the drag-related hooks, which run through OnDragDrop at 5242900.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242895)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStartDrag
    {
        [System.Runtime.InteropServices.DispId(5242895)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242896)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGiveFeedback
    {
        [System.Runtime.InteropServices.DispId(5242896)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242897)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSetData
    {
        [System.Runtime.InteropServices.DispId(5242897)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242898)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCompleteDrag
    {
        [System.Runtime.InteropServices.DispId(5242898)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242899)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragOver
    {
        [System.Runtime.InteropServices.DispId(5242899)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242900)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragDrop
    {
        [System.Runtime.InteropServices.DispId(5242900)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Id 5242901. This IAnsDelegate hook is distinct from the bool Scroll property under id 20.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242901)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnScroll
    {
        [System.Runtime.InteropServices.DispId(5242901)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242902)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu
    {
        [System.Runtime.InteropServices.DispId(5242902)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242903)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNodeClick
    {
        [System.Runtime.InteropServices.DispId(5242903)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Id 5242904, still in the consecutive run, which ends one member later.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242904)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNodeDelete
    {
        [System.Runtime.InteropServices.DispId(5242904)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The last hook in the consecutive run, at 5242905. The next id in the interface, on
    /// SetNodeImages, is 5242912.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242905)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnExpanding
    {
        [System.Runtime.InteropServices.DispId(5242905)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Has no DispId attribute, unlike its neighbours, so this declaration fixes no dispatch id for
    /// it. Early-bound calls still work, because they use the vtable slot that follows
    /// OnExpanding's getter. The bool crosses as VARIANT_BOOL.
    /// </summary>
    bool UseCache
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Read-only, with no DispId attribute, and returns the IAnsIDispColl collection as an
    /// interface wrapper. A null pointer from the control arrives as null.
    /// </summary>
    Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl SelectedItems
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Takes the last vtable slot, under id 5242912. It passes a node pointer, a key copied into a
    /// BSTR for the duration of the call (null crosses as a null BSTR) and an int index, and any
    /// failure the control reports surfaces as an exception.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242912)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetNodeImages(
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode tree_node,
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key,
        [System.Runtime.InteropServices.In] int index);
}
