/*
 * Declares the int-backed option enums for tree, list, slider, toolbar, menu, pointer and window
 * settings, and three COM interface projections through which managed code reaches a native
 * component. The two tree-view event-argument interfaces share dispatch IDs 1 to 4: the dual one
 * exposes read-only getters and the IUnknown-only one exposes the matching setters. The
 * window-helper interface takes raw window handles as IntPtr and passes rectangles as IWBRect
 * interface pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.WBControls {

/// <summary>
/// Every member below has an explicit number, so reordering or inserting members leaves the
/// existing values unchanged, while editing a number changes what any stored or passed int means.
/// </summary>
public enum LabelEditConstants : int {
    tvwAutomatic = 0,
    tvwManual = 1,
}

public enum ListArrangeConstants : int {
    lvwNone = 0,
    lvwAutoLeft = 1,
    lvwAutoTop = 2,
}

public enum ListColumnAlignmentConstants : int {
    lvwColumnLeft = 0,
    lvwColumnRight = 1,
    lvwColumnCenter = 2,
}

public enum ListFindItemHowConstants : int {
    lvwWhole = 0,
    lvwPartial = 1,
}

public enum ListFindItemWhereConstants : int {
    lvwText = 0,
    lvwSubItem = 1,
    lvwTag = 2,
}

public enum ListHeaderAutoSizeConstants : int {
    lvwDontUseHeaderText = 0,
    lvwUseHeaderText = 1,
}

/// <summary>
/// Unlike most enums here, these values are powers of two rather than a running count.
/// </summary>
public enum ListHitTestConstants : int {
    lvwNoWhere = 1,
    lvwOnItemIcon = 2,
    lvwOnItemLabel = 4,
    lvwOnItemStateIcon = 8,
    /// <summary>
    /// lvwAbove has the same value, 8, as lvwOnItemStateIcon, so converting 8 back to a member
    /// cannot tell the two apart.
    /// </summary>
    lvwAbove = 8,
    lvwBelow = 16,
    lvwToRight = 32,
    lvwToLeft = 64,
}

public enum ListItemRectConstants : int {
    lvwItemBoundsRect = 0,
    lvwItemIconRect = 1,
    lvwItemLabelRect = 2,
    lvwItemSelectBoundsRect = 3,
}

public enum ListLabelEditConstants : int {
    lvwAutomatic = 0,
    lvwManual = 1,
}

public enum ListPictureAlignmentConstants : int {
    lvwTopLeft = 0,
    lvwTopRight = 1,
    lvwBottomLeft = 2,
    lvwBottomRight = 3,
    lvwCenter = 4,
    lvwTile = 5,
}

public enum ListSortOrderConstants : int {
    lvwAscending = 0,
    lvwDescending = 1,
}

public enum ListSortOrderType : int {
    lvwSortByText = 0,
    lvwSortByNumber = 1,
    lvwSortByDate = 2,
    lvwSortByCustom = 3,
}

public enum ListSubItemRectConstants : int {
    lvwSubItemBoundsRect = 0,
    lvwSubItemIconRect = 1,
    lvwSubItemLabelRect = 2,
}

public enum ListTextBackgroundConstants : int {
    lvwTransparent = 0,
    lvwOpaque = 1,
}

public enum ListViewConstants : int {
    lvwIcon = 0,
    lvwSmallIcon = 1,
    lvwList = 2,
    lvwReport = 3,
}

/// <summary>
/// Numbering starts at 1, so a field left at default(MenuItemType) holds 0, which matches no named
/// member.
/// </summary>
public enum MenuItemType : int {
    MT_STRING = 1,
    MT_SEPARATOR = 2,
    MT_POPUP = 3,
}

/// <summary>
/// As with MenuItemType, values start at 1, so the default value 0 is not a named member.
/// </summary>
public enum MouseMoveType : int {
    MMT_TOPLEFT = 1,
    MMT_TOPRIGHT = 2,
    MMT_BOTTOMLEFT = 3,
    MMT_BOTTOMRIGHT = 4,
    MMT_CENTER = 5,
    MMT_NOMOVE = 6,
}

public enum MousePointerConstants : int {
    ccDefault = 0,
    ccArrow = 1,
    ccCross = 2,
    ccIBeam = 3,
    ccIcon = 4,
    ccSize = 5,
    ccSizeNESW = 6,
    ccSizeNS = 7,
    ccSizeNWSE = 8,
    ccSizeEW = 9,
    ccUpArrow = 10,
    ccHourglass = 11,
    ccNoDrop = 12,
    ccArrowHourglass = 13,
    ccArrowQuestion = 14,
    ccSizeAll = 15,
    /// <summary>
    /// The value jumps from 15 to 99, so casting an int in 16 through 98 yields an unnamed value
    /// rather than ccCustom.
    /// </summary>
    ccCustom = 99,
}

public enum OLEDragConstants : int {
    ccOLEDragManual = 0,
    ccOLEDragAutomatic = 1,
}

public enum OLEDropConstants : int {
    ccOLEDropNone = 0,
    ccOLEDropManual = 1,
}

public enum OrientationConstants : int {
    ccOrientationHorizontal = 0,
    ccOrientationVertical = 1,
}

public enum ScrollingConstants : int {
    ccScrollingStandard = 0,
    ccScrollingSmooth = 1,
}

public enum SliderNotificationCode : int {
    SNC_LINEUP = 0,
    SNC_LINEDOWN = 1,
    SNC_PAGEUP = 2,
    SNC_PAGEDOWN = 3,
    SNC_THUMBPOSITION = 4,
    SNC_THUMBTRACK = 5,
    SNC_TOP = 6,
    SNC_BOTTOM = 7,
    SNC_ENDTRACK = 8,
}

public enum SliderOrientation : int {
    SO_HORIZONTAL = 0,
    SO_VERTICAL = 1,
}

public enum SliderTextPosition : int {
    STP_BOTTOMRIGHT = 0,
    STP_TOPLEFT = 1,
}

public enum SliderTickStyle : int {
    STS_BOTTOMRIGHT = 0,
    STS_TOPLEFT = 1,
    STS_BOTH = 2,
    STS_NOTICKS = 3,
}

/// <summary>
/// Values start at 101 instead of 0 or 1, so a zero-initialised field matches none of these
/// members.
/// </summary>
public enum ToolBarButtonType : int {
    TBT_BUTTON = 101,
    TBT_SEPARATOR = 102,
    TBT_DROPDOWNBUTTON = 103,
    TBT_CHECKBOX = 104,
    TBT_BUTTON_DROPDOWN = 105,
}

public enum TreeLineStyleConstants : int {
    tvwTreeLines = 0,
    tvwRootLines = 1,
}

public enum TreeRelationshipConstants : int {
    tvwFirst = 0,
    tvwLast = 1,
    tvwNext = 2,
    tvwPrevious = 3,
    tvwChild = 4,
    tvwFirstChild = 5,
    tvwUnknown = 6,
}

public enum TreeStyleConstants : int {
    tvwTextOnly = 0,
    tvwPictureText = 1,
    tvwPlusMinusText = 2,
    tvwPlusPictureText = 3,
    tvwTreelinesText = 4,
    tvwTreelinesPictureText = 5,
    tvwTreelinesPlusMinusText = 6,
    tvwTreelinesPlusMinusPictureText = 7,
}

/// <summary>
/// Apart from the zero member, each value is a distinct power of two, so a bitwise OR such as 1 | 2
/// = 3 can be split back into its members. The type has no [Flags] attribute, so ToString on 3
/// prints the number.
/// </summary>
public enum WBCommandStatus : int {
    wbCommandStatusUnsupported = 0,
    vsCommandStatusSupported = 1,
    vsCommandStatusEnabled = 2,
    vsCommandStatusDisabled = 4,
    vsCommandStatusInvisible = 8,
    vsCommandStatusSelected = 16,
}

public enum WBTB_AppearanceConstants : int {
    WBTB_FLAT = 0,
    WBTB_3D = 1,
}

public enum WBTB_BorderStyleConstants : int {
    WBTB_NONE = 0,
    WBTB_FIXEDSINGLE = 1,
}

/// <summary>
/// Starts at 1 like MenuItemType, so 0 is not a valid window type.
/// </summary>
public enum WindowType : int {
    WT_STATIC = 1,
    WT_EDITBOX = 2,
    WT_COMBOBOX = 3,
    WT_BUTTON = 4,
    WT_SLIDER = 5,
    WT_CHECKBOX = 6,
    WT_COMBOBOX_DROPDOWN = 7,
}

public enum WordWrapType : int {
    WrapNone = 0,
    WrapToWindow = 1,
}

/// <summary>
/// Because this is a ComImport interface, the runtime routes early-bound calls through vtable slots
/// in declaration order after the IDispatch slots. Reordering or inserting members therefore calls
/// the wrong native method even when the DispIds stay correct.
/// </summary>
[ComImport, Guid("4e93d6c8-536a-491d-8443-d7e7ad46d698"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBTreeViewEventArgs {
    [DispId(1)]
    IWBTreeNode TreeNode {
        // InternalCall marks a member that the runtime, not managed code, implements. The
        // MarshalAs(Interface) return hands back the node as a COM interface pointer that is
        // wrapped as IWBTreeNode.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(2)]
    int X {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
    }
    [DispId(3)]
    int Y {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
    }
    /// <summary>
    /// The native boolean is converted to a managed bool by the runtime's default COM marshalling.
    /// </summary>
    [DispId(4)]
    bool VScroll {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
    }
}

/// <summary>
/// As an IUnknown-only interface, it is called purely through its vtable slots in declaration
/// order. The DispId attributes play no part in dispatch here, so member order is what must match
/// the native layout.
/// </summary>
[ComImport, Guid("80d16fea-2890-4f93-8606-7fbaa49c791f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWBTreeViewEventArgsIUO {
    [DispId(1)]
    IWBTreeNode TreeNode {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }
    [DispId(2)]
    int X {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set;
    }
    [DispId(3)]
    int Y {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In]
        set;
    }
    /// <summary>
    /// This setter takes a pointer-sized IntPtr where the dual interface returns bool for the same
    /// DispId 4. A caller must supply the raw native value, because no boolean conversion is
    /// applied.
    /// </summary>
    [DispId(4)]
    IntPtr VScroll {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        set;
    }
}

/// <summary>
/// None of these methods uses PreserveSig, so a failing HRESULT from the native side surfaces as an
/// exception, and each declared return value is the method's out-retval.
/// </summary>
[ComImport, Guid("4202512d-05c2-4a0d-91fb-33201c13292a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBWndHelper {
    /// <summary>
    /// The rectangle goes in and comes back as a COM interface pointer, and hWnd picks the window
    /// whose client coordinates are used.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IWBRect ClientToScreen([In] IntPtr hWnd, [In, MarshalAs(UnmanagedType.Interface)] IWBRect pClientRect);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IWBRect ScreenToClient([In] IntPtr hWnd, [In, MarshalAs(UnmanagedType.Interface)] IWBRect pScreenRect);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void SetFocus([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Show([In] IntPtr hWnd, [In] bool vntbShow);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void SetRedraw([In] IntPtr hWnd, [In] bool bRedraw);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void Invalidate([In] IntPtr hWnd, [In] bool bEraseBkgnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void UpdateWindow([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IWBRect GetWindowRect([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IWBRect GetClientRect([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    bool IsIconic([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void RedrawWindow([In] IntPtr hWnd, [In] int lFlags);
    /// <summary>
    /// Any managed object passed here is marshalled as IDispatch. The window handle comes back as
    /// IntPtr, so it keeps its full pointer size in a 64-bit process.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    IntPtr GetWindow([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispControl);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void EnableWindow([In] IntPtr hWnd, [In] bool vntbEnable);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    void SetActiveWindow([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    void SetForegroundWindow([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    void SetWindowToTop([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    void RestoreWindowPosition([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    bool IsWindowMaximized([In] IntPtr hWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    void SetParent([In] IntPtr hWndChild, [In] IntPtr hWndNewParent);
    /// <summary>
    /// C# long is 64-bit, so the native method must accept a 64-bit integer in this slot, and
    /// values above the int range pass through without truncation on the managed side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void SetWindowLong([In] IntPtr hWnd, [In] int nIndex, [In] long dwNewLong);
    /// <summary>
    /// Returns a 64-bit long, matching the width SetWindowLong takes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    long GetWindowLong([In] IntPtr hWnd, [In] int nIndex);
    /// <summary>
    /// alpha is a byte, so it limits opacity to 0 through 255 at compile time, while colorRef and
    /// dwFlags pass through as plain ints.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    void SetLayeredWindowAttributes([In] IntPtr hWnd, [In] int colorRef, [In] byte alpha, [In] int dwFlags);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    IntPtr GetParent([In] IntPtr hWnd);
    /// <summary>
    /// Position and size are passed as four separate ints rather than as an IWBRect, unlike the
    /// rectangle helpers above.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    void MoveWindow([In] IntPtr hWnd, [In] int x, [In] int y, [In] int width, [In] int height, [In] bool bRepaint);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    void ShowWindow([In] IntPtr hWnd, [In] int nCmdShow);
}

} // namespace
