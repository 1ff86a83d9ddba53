/*
 * Binds managed code to a COM tree-view control. Creating the class asks COM for the object
 * registered under the class Guid, and every member is an extern stub that the runtime forwards to
 * that object, so no logic runs in managed code. Properties carry the control's settings, a few
 * methods run its operations, and a long run of getter-only properties hands back IAnsDelegate
 * objects named after input and tree events. Each member's DispId and MarshalAs attributes must
 * match the COM object's own type information, because the runtime builds every call and converts
 * every value from them. No member sets PreserveSig, so a failure HRESULT from the control reaches
 * the caller as a thrown exception, not as a return value.
 */
namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// With Guid below, ComImport makes new _WBTreeViewCtrlClass() ask COM to create the object
/// registered under that CLSID, and the constructor throws a COMException if no class is
/// registered. The cast 0 on ClassInterface is ClassInterfaceType.None, so no class interface is
/// generated for this type. The members below implement IWBTreeViewCtrl2 and IWBTreeViewCtrl, so a
/// change to either interface must be repeated here with the same DispId and marshaling.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType(((System.Int16)(2)))]
[System.Runtime.InteropServices.ClassInterface(((System.Int16)(0)))]
[System.Runtime.InteropServices.Guid("30297b42-0155-426e-903d-b898c86dca67")]
public class _WBTreeViewCtrlClass : IWBTreeViewCtrl2, IWBTreeViewCtrl
{
    /// <summary>
    /// The node is read and written as an IWBTreeNode interface pointer, and DispId 1 has to equal
    /// the COM object's ID for this member, since Let_DropHighlight reuses the same number.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern IWBTreeNode DropHighlight
    {
        // The runtime wraps the returned interface pointer for managed use, and a null pointer
        // from the control comes back as null.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;

        // [In] marks the node as travelling only toward the control, so the caller's reference is
        // not replaced after the call returns.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Shares DispId 1 with DropHighlight, so both name one dispatch member. This form sends the
    /// node as a VARIANT (UnmanagedType.Struct on object) passed by reference, not as a bare
    /// interface pointer, and the caller needs a local variable to pass with ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern void Let_DropHighlight([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ppNode);

    /// <summary>
    /// No MarshalAs is given, so the bool crosses in the COM default VARIANT_BOOL form. Adding a
    /// different MarshalAs would change the size of the value on the wire and break the call.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern bool HideSelection
    {
        // Reads the flag back from the control. The value exists only on the COM side, not in any
        // managed field.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Typed as object but marshaled as IDispatch. Any value assigned must be reachable as
    /// IDispatch: a COM object passes its dispatch pointer, and a managed object passes through a
    /// COM-callable wrapper. A value that cannot supply IDispatch fails at the call.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern object ImageList
    {
        // Returns whatever dispatch object the control currently holds, wrapped by the runtime, or
        // null for a null pointer.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set;
    }

    /// <summary>
    /// Uses the same DispId 3 and the same IDispatch marshaling as ImageList. Unlike
    /// Let_DropHighlight and Let_SelectedItem, it passes the value directly rather than by ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern void Let_ImageList([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ppImageList);

    /// <summary>
    /// A 4-byte float in both directions. Its unit is whatever the COM object uses, and no scaling
    /// or rounding happens here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern float Indentation
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Enum-typed values cross as their underlying integer, and the runtime does not check that the
    /// number is a defined member. Any value cast to LabelEditConstants reaches the control as-is.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    public virtual extern LabelEditConstants LabelEdit
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Marshaled like LabelEdit, as the underlying integer of TreeLineStyleConstants, under DispId
    /// 6.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    public virtual extern TreeLineStyleConstants LineStyle
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// The MousePointerConstants value crosses as its integer under DispId 7. It pairs with
    /// MouseIcon, whose picture is an IDispatch object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern MousePointerConstants MousePointer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Marshaled as IDispatch in both directions, like ImageList. A managed object assigned here
    /// must be exposable as IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern object MouseIcon
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set;
    }

    /// <summary>
    /// Shares DispId 8 with MouseIcon and passes the picture object directly as IDispatch,
    /// following the Let_ImageList pattern.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern void Let_MouseIcon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ppMouseIcon);

    /// <summary>
    /// The whole node collection travels as an IWBTreeNodes interface pointer, with DispId 9 used
    /// for both get and set.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern IWBTreeNodes Nodes
    {
        // Each read returns a runtime wrapper around the pointer the control hands back. It is not
        // a managed copy of the nodes.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Marshaled as a BSTR in both directions, under DispId 10.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern string PathSeparator
    {
        // The runtime turns the returned BSTR into a managed string and frees the BSTR. A null
        // BSTR comes back as null.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        // On set the runtime allocates a BSTR copy of the string for the call and frees it
        // afterwards, so the control must copy the text if it keeps it.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Read and written as an IWBTreeNode interface pointer under DispId 11. Let_SelectedItem and
    /// set_SelectedItemWithSetFocus are the other ways to hand the control a node to select.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern IWBTreeNode SelectedItem
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Shares DispId 11 with SelectedItem and sends the node as a VARIANT by reference, in the same
    /// shape as Let_DropHighlight.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern void Let_SelectedItem([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ppNode);

    /// <summary>
    /// A bool in the COM default VARIANT_BOOL form under DispId 12, like the other bool settings.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern bool Sorted
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// DispId 13 closes the run of IDs 1 to 13 used by the settings above. The TreeStyleConstants
    /// value crosses as its integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern TreeStyleConstants Style
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// DispIds 1550 and 1551 form a separate block from the low numbers, together with OLEDrag's
    /// 1552 further down. The OLEDragConstants value crosses as its integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1550)]
    public virtual extern OLEDragConstants OLEDragMode
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1550)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1550)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// The OLEDropConstants value crosses as its integer under DispId 1551, next to OLEDragMode.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1551)]
    public virtual extern OLEDropConstants OLEDropMode
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1551)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1551)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Negative IDs such as -520 lie in the range OLE reserves for standard stock members, so hosts
    /// may call this member by that number without reading this class. The COM object must answer
    /// under exactly that ID.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-520)]
    public virtual extern AppearanceConstants Appearance
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-520)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-520)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// A stock-range ID like Appearance. The BorderStyleConstants value crosses as its integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-504)]
    public virtual extern BorderStyleConstants BorderStyle
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-504)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-504)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// A stock-range ID with a bool that uses the default VARIANT_BOOL form.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-514)]
    public virtual extern bool Enabled
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-514)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-514)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// EditorBrowsable Never hides this from editor completion. The value is a bare IntPtr, so the
    /// runtime creates no wrapper and does no reference counting; the caller gets only the raw
    /// pointer-sized value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-512)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern System.IntPtr Font
    {
        // Returns the pointer-sized value exactly as the control gives it, with no marshaling
        // conversion.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-512)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-512)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Shares the stock-range DispId -512 with Font and is hidden from completion in the same way.
    /// It declares no parameters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(-512)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void Let_Font();

    /// <summary>
    /// Declared as IntPtr, so the value keeps its full width in both 32-bit and 64-bit processes
    /// instead of being cut to an int.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-515)]
    public virtual extern System.IntPtr hWnd
    {
        // The raw value the control reports, passed through with no conversion.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-515)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-515)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Both coordinates go in as 4-byte floats, DispId 14. The result is an IWBTreeNode interface
    /// pointer and comes back as null when the control returns a null pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(14)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern IWBTreeNode HitTest([System.Runtime.InteropServices.In()] float x, [System.Runtime.InteropServices.In()] float y);

    /// <summary>
    /// The int is the declared result. Without PreserveSig, the runtime unwraps it from the call's
    /// out value and throws if the control reports a failure HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(15)]
    public virtual extern int GetVisibleCount();

    /// <summary>
    /// Takes no arguments and returns nothing, so any error from the control shows up only as an
    /// exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(16)]
    public virtual extern void StartLabelEdit();

    /// <summary>
    /// Another stock-range ID. It passes no data and returns none.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(-550)]
    public virtual extern void Refresh();

    /// <summary>
    /// Stock-range ID -552, called with no arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(-552)]
    public virtual extern void AboutBox();

    /// <summary>
    /// DispId 1552 finishes the block that OLEDragMode and OLEDropMode begin.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1552)]
    public virtual extern void OLEDrag();

    /// <summary>
    /// DispId 17 restarts the low run after 16. Like the other bools, this one crosses as
    /// VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    public virtual extern bool Checkboxes
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// A bool setting under DispId 18, marshaled in the default form.
    /// </summary>
    [System.Runtime.InteropServices.DispId(18)]
    public virtual extern bool FullRowSelect
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// A bool setting under DispId 19.
    /// </summary>
    [System.Runtime.InteropServices.DispId(19)]
    public virtual extern bool HotTracking
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// A bool property under DispId 20. It is distinct from the OnScroll delegate, which has its
    /// own ID in the event run.
    /// </summary>
    [System.Runtime.InteropServices.DispId(20)]
    public virtual extern bool Scroll
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// DispId 21, with the default bool marshaling.
    /// </summary>
    [System.Runtime.InteropServices.DispId(21)]
    public virtual extern bool SingleSel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// DispId 22. It is a separate member from SingleSel, so both values go to the control on their
    /// own.
    /// </summary>
    [System.Runtime.InteropServices.DispId(22)]
    public virtual extern bool MultiSelect
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// No setter is declared, so assigning this does not compile. Each read returns a wrapped
    /// IWBTreeNode pointer, or null for a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(23)]
    public virtual extern IWBTreeNode FirstSelectedItem
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Read-only int under DispId 24, unwrapped from the call's out value like every other result
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(24)]
    public virtual extern int SelectedCount
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        get;
    }

    /// <summary>
    /// The CoordType argument crosses as its integer and the coordinate as a 4-byte int. The int
    /// result is whatever the COM object computes; nothing is converted on the managed side.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(25)]
    public virtual extern int ScreenCoord([System.Runtime.InteropServices.In()] CoordType coordtype, [System.Runtime.InteropServices.In()] int coord);

    /// <summary>
    /// Two ints go in, and the bool result comes back in VARIANT_BOOL form under DispId 26.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(26)]
    public virtual extern bool UpperHalfWindow([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);

    /// <summary>
    /// DispId 267 opens a block from 267 to 272 that runs through ClientRect, WindowRect, the two
    /// colour members and NoToolTip. It takes a CoordType as an integer plus two ints.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(267)]
    public virtual extern int GetRightCorner([System.Runtime.InteropServices.In()] CoordType coordtype, [System.Runtime.InteropServices.In()] int xcoord, [System.Runtime.InteropServices.In()] int ycoord);

    /// <summary>
    /// Getter only, DispId 268. It returns an IWBRect interface pointer wrapped by the runtime.
    /// </summary>
    [System.Runtime.InteropServices.DispId(268)]
    public virtual extern IWBRect ClientRect
    {
        // Each read asks the control again and wraps the IWBRect pointer it returns.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(268)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Read-only like ClientRect, under DispId 269.
    /// </summary>
    [System.Runtime.InteropServices.DispId(269)]
    public virtual extern IWBRect WindowRect
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(269)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// The node goes in as an interface pointer, and a managed null becomes a null pointer. How the
    /// control reacts to a null node is up to the COM object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(32)]
    public virtual extern void SelectAll([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWBTreeNode pNode);

    /// <summary>
    /// The two nodes are sent in the order declared, begin then end, each as an interface pointer
    /// under DispId 33.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(33)]
    public virtual extern void SelectRange([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWBTreeNode pBeginNode, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWBTreeNode pEndNode);

    /// <summary>
    /// Named like a property setter but declared as a plain two-argument method with its own DispId
    /// 34, so it is called directly. The node goes as an interface pointer and the flag as a
    /// VARIANT_BOOL.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(34)]
    public virtual extern void set_SelectedItemWithSetFocus([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWBTreeNode ppNode, [System.Runtime.InteropServices.In()] bool vbSetFocus);

    /// <summary>
    /// Starts a run of 25 getter-only properties whose DispIds rise by one, from 5242881 for
    /// OnKeyDown to 5242905 for OnExpanding. Each returns an IAnsDelegate interface pointer and
    /// none can be assigned, so callers work only with the object the control hands back. A new
    /// entry needs the ID the COM object itself uses.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242881)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown
    {
        // Each read returns a runtime wrapper around the control's IAnsDelegate pointer, or null
        // if the control returns a null pointer.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242881)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242882)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242882)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242883)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242883)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242884)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242884)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242885)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242885)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242886)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242886)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DispId 5242887 in the run, returned the same way as OnKeyDown.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242887)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClick
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242887)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242888)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoubleClick
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242888)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242889)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterCollapse
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242889)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242890)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterExpand
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242890)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DispId 5242891, with the same getter-only pattern and interface-pointer marshaling as the
    /// rest of the run.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242891)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterSelect
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242891)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242892)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterCheck
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242892)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242893)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeLabelEdit
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242893)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242894)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterLabelEdit
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242894)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DispId 5242895, returned as an IAnsDelegate pointer like its neighbours.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242895)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStartDrag
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242895)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242896)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGiveFeedback
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242896)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242897)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSetData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242897)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242898)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCompleteDrag
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242898)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242899)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragOver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242899)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242900)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragDrop
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242900)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DispId 5242901. It is separate from the Scroll bool property at DispId 20.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242901)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnScroll
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242901)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242902)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242902)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242903)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNodeClick
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242903)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5242904)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNodeDelete
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242904)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DispId 5242905 ends the consecutive run. SetNodeImages later uses 5242912 from the same
    /// number range.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5242905)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnExpanding
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5242905)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Unlike almost every member here, this carries no DispId attribute. Adding one later must use
    /// the number the COM object assigns, or late-bound calls will go to the wrong member.
    /// </summary>
    public virtual extern bool UseCache
    {
        // A bool read in the default VARIANT_BOOL form.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        // Sent to the control as VARIANT_BOOL under [In] only.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Carries no DispId, like UseCache. The getter returns an IAnsIDispColl interface pointer and
    /// there is no setter.
    /// </summary>
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl SelectedItems
    {
        // Each read wraps the collection pointer the control returns, so the result reflects the
        // control's state and is not a managed snapshot.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DispId 5242912 sits above the event run. The node goes as an interface pointer, the key as a
    /// BSTR copy freed after the call, and the index as a 4-byte int, in that order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(5242912)]
    public virtual extern void SetNodeImages([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IWBTreeNode tree_node, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key, [System.Runtime.InteropServices.In()] int index);

    /// <summary>
    /// Hidden from completion like Font. The value is a bare IntPtr under DispId 270, passed with
    /// no wrapper or conversion.
    /// </summary>
    [System.Runtime.InteropServices.DispId(270)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern System.IntPtr BackgroundColor
    {
        // Returns the raw pointer-sized value the control reports.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(270)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(270)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// Marshaled exactly like BackgroundColor, under DispId 271.
    /// </summary>
    [System.Runtime.InteropServices.DispId(271)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern System.IntPtr TextColor
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(271)]
        get;

        // Passes the pointer-sized value through unchanged under [In] only.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(271)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }

    /// <summary>
    /// DispId 272 ends the 267 to 272 block. The bool crosses in the default VARIANT_BOOL form.
    /// </summary>
    [System.Runtime.InteropServices.DispId(272)]
    public virtual extern bool NoToolTip
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(272)]
        get;

        // Sent under [In] as VARIANT_BOOL. Any effect of the change comes only from the COM
        // object.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(272)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
}
