/*
 * Wraps a native COM tab collection as a creatable .NET class and declares enums for add-in
 * events, add-in kinds and legend sizes. Creating _WBTabsClass with new makes the runtime
 * instantiate the COM class registered under its GUID. Every member is extern, so each call is
 * forwarded to the native object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxControls;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("0c7f675f-a330-42da-b434-b49a35a18f22")]
public class _WBTabsClass : IWBTabs, IEnumerable
{
    [DispId(1)]
    public virtual extern int Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }

    /// <summary>
    /// DispID 0 makes Item the default member; the index travels as a VARIANT, so what kind of
    /// index is accepted is decided at run time by the native side.
    /// </summary>
    [DispId(0)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IWBTab Item([In][MarshalAs(UnmanagedType.Struct)] ref object Index);

    /// <summary>
    /// DispID -4 is the standard new-enum slot; the custom marshaler wraps the returned
    /// IEnumVARIANT so foreach works on the collection.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IEnumerator GetEnumerator();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IWBTab Add([In][MarshalAs(UnmanagedType.Struct)] ref object Key, [In][MarshalAs(UnmanagedType.Struct)] ref object Text);

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Remove([In][MarshalAs(UnmanagedType.Struct)] ref object Index);
}

public enum eAddinEvent
{
    eAddinUnknownEvent,
    eAddinOnMouseMoveEvent,
    eAddinOnMouseButtonDownEvent,
    eAddinOnToggleSelectionEvent,
    eAddinOnMouseButtonUpEvent,
    eAddinOnKeyDownEvent,
    eAddinOnKeyUpEvent,
    eAddinOnMouseWheelEvent,
    eAddinOn3DMotionEvent,
    eAddinOnResizeEvent,
    eAddinOnResizeSplitEvent,
    eAddinOnRepaintEvent,
    eAddinOnRepaintSplitEvent,
    eAddinOn3DButtonUpEvent,
    eAddinOnDrawAllSlaves,
    eAddinSetStream
}

public enum eAddinType
{
    eDependentAddin,
    eIndependentAddin
}

public enum eAnsLegendSize
{
    kAnsLegendSizeFree,
    kAnsLegendSizeCompact,
    kAnsLegendSizeNormal,
    kAnsLegendSizeFull
}
