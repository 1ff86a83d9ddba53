/*
 * Declares a dual COM interface through which managed code reads and drives a native
 * surface-extension feature. Its properties expose the feature's name, selection and search
 * settings, counts and state. Its methods query feature flags, act on selections and previews, and
 * manage extension groups. Each call goes through the runtime-callable wrapper, either through the
 * vtable in declaration order or by DispId on IDispatch. Groups come back typed as
 * IAnsFSurfExtGroup from GetExtensionGroup, while Child returns untyped IDispatch objects. Strings
 * cross as BSTRs and object parameters as VARIANTs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;
namespace Melmedex.Common.Interop.AGObjects;

/// <summary>
/// ComImport with this Guid binds the interface to the native interface with the same IID, and the
/// runtime supplies every member body. InterfaceIsDual allows early-bound calls through the vtable
/// and late-bound calls through IDispatch. The vtable path uses declaration order, so reordering,
/// inserting or removing a member shifts every later slot and routes calls to the wrong native
/// entry.
/// </summary>
[ComImport]
[Guid("ad7789e1-3961-49df-9df4-0390837d2151")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsFSurfExt
{
    /// <summary>
    /// Each accessor repeats the property's DispId, and both the getter's result and the setter's
    /// value are marshaled as BSTRs.
    /// </summary>
    [DispId(1)]
    string Name
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// This property declares only a getter, so assigning to it does not compile.
    /// </summary>
    [DispId(2)]
    int NumChildren
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The enum crosses as its underlying integer, so its member values must match the native
    /// constants exactly.
    /// </summary>
    [DispId(3)]
    SelectionMethod SelectionMethod
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(4)]
    BodyFilterOption BodiesToSearch
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(5)]
    int Bodies
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// This plain int sits beside the enum-typed SelectionMethod, and nothing here converts between
    /// the two.
    /// </summary>
    [DispId(6)]
    int GuiSelectionMethod
    {
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(7)]
    double Gap
    {
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(8)]
    melvirenYN Find
    {
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(9)]
    ansFeatureState State
    {
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [DispId(10)]
    int NumExtensionGroups
    {
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [DispId(11)]
    int ExtensionGroups
    {
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(12)]
    int AutoSearch
    {
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// From here on the members are methods. Their int results are plain integers rather than bool,
    /// so callers test the value themselves. A failing HRESULT comes back as an exception from the
    /// wrapper instead of a return code.
    /// </summary>
    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsGenerated();

    [DispId(102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int FeatureType();

    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int ModelState();

    [DispId(104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isDeleteable();

    [DispId(105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isSuppressible();

    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isSuppressed();

    [DispId(107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int getChange();

    [DispId(108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setChange([In] int change);

    [DispId(109)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsActive();

    [DispId(110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isEditable();

    /// <summary>
    /// On a ref parameter, [In] limits marshaling to the caller-to-callee direction, so a string
    /// the native side writes back may not reach the caller.
    /// </summary>
    [DispId(111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isApplyCancel([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

    [DispId(112)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isCheckable([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

    [DispId(113)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetIcon();

    /// <summary>
    /// The result is a bare IDispatch object, so callers must cast it or use late binding. The
    /// index is passed to the native side unchecked.
    /// </summary>
    [DispId(114)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object Child([In] int index);

    [DispId(115)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isEdit();

    [DispId(116)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void highlightItem([In] int index);

    [DispId(117)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int BodyStateChanged();

    [DispId(118)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setBodyDisplayState();

    [DispId(119)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void addGroupAuto();

    /// <summary>
    /// The default of 0 is compiled into each calling site, so changing it here only affects
    /// callers once they are rebuilt.
    /// </summary>
    [DispId(120)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PutBodiesSearched([In] int checkSelectedBodies = 0);

    [DispId(121)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DisplayPreviewCircle([In] int reset = 0);

    [DispId(201)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetDimensionReference([In] [MarshalAs(UnmanagedType.BStr)] string propname);

    /// <summary>
    /// All nine arguments are positional, with eight BSTRs followed by an int flag. Swapping two
    /// strings still compiles but sends each value to the wrong native parameter.
    /// </summary>
    [DispId(202)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetParameter([In] [MarshalAs(UnmanagedType.BStr)] string propName, [In] [MarshalAs(UnmanagedType.BStr)] string dimName, [In] [MarshalAs(UnmanagedType.BStr)] string typeName, [In] [MarshalAs(UnmanagedType.BStr)] string minDef, [In] [MarshalAs(UnmanagedType.BStr)] string minVal, [In] [MarshalAs(UnmanagedType.BStr)] string maxDef, [In] [MarshalAs(UnmanagedType.BStr)] string maxVal, [In] [MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);

    [DispId(203)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetDimensionReferenceType([In] [MarshalAs(UnmanagedType.BStr)] string propname);

    [DispId(204)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int probGeomPresent();

    [DispId(205)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ProcessDirection([In] int mode);

    [DispId(206)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Preview([In] int sel_Prop);

    [DispId(207)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PutEntityFromSelection([In] int forceClearCurrentSelections = 0);

    [DispId(208)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PutSurfaceFromSelection();

    /// <summary>
    /// Unlike Child, this returns a typed interface pointer, which the wrapper exposes directly as
    /// IAnsFSurfExtGroup.
    /// </summary>
    [DispId(209)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IAnsFSurfExtGroup GetExtensionGroup([In] int index);

    /// <summary>
    /// UnmanagedType.Struct marshals the object as a VARIANT, so any value the VARIANT can hold is
    /// accepted here. The native side decides which value types it handles.
    /// </summary>
    [DispId(210)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int SetGroupIndex([In] [MarshalAs(UnmanagedType.Struct)] object groupName, [In] int display);

    [DispId(211)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetGroupIndex();

    [DispId(212)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ProcessContextMenuSelection([In] int numSelected);

    /// <summary>
    /// As with SetGroupIndex, the tag travels as a VARIANT and the int state is passed through
    /// unchanged.
    /// </summary>
    [DispId(213)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ExpandGroup([In] [MarshalAs(UnmanagedType.Struct)] object groupTag, [In] int state);

    [DispId(214)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetGroupErrorStatus();

    [DispId(215)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int ShowProblematicGeometry();

    [DispId(216)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetHeaderText();

    [DispId(217)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int CheckForDuplicateSelection();

    [DispId(218)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetGroupIndexForSelectedEdge();

    [DispId(219)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int EdgeInExistingGroup();

    [DispId(220)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetBodiesConvertedForAutoSearchToFalse();
}
