/*
 * Declares integer enums and four dual COM interfaces for a set of UI controls. Two interfaces are
 * read-only event-argument objects, one is a command container with properties, methods and
 * handler slots, and one is a name-keyed argument bag for dialogs. Every interface member is an
 * external call that the runtime resolves against the COM object, either through the vtable or
 * through IDispatch by its DispId. Several enum groups reuse the same numbers for the same named
 * choices, and the DG_ text-format groups occupy separate bits so their values can be combined.
 */
namespace Melmedex.Common.Interop.WBControls{
/// <summary>
/// AlignmentType, CellAlignmentConstants and DG_HorizontalTextAlignment all number left, right and
/// center as 0, 1 and 2. A cast between them therefore keeps the named choice:
/// (CellAlignmentConstants)AlignmentType.AT_CENTER is cacCenter.
/// </summary>
public enum AlignmentType {
    
    AT_LEFT = 0,
    
    AT_RIGHT = 1,
    
    AT_CENTER = 2,
}

/// <summary>
/// AppearanceConstants and AppearanceStyle both put flat at 0 and 3D at 1, so casting between them
/// keeps the name. DGC_CheckStyle below reverses this order.
/// </summary>
public enum AppearanceConstants {
    
    ccFlat = 0,
    
    cc3D = 1,
}

public enum AppearanceStyle {
    
    AS_FLAT = 0,
    
    AS_3D = 1,
}

/// <summary>
/// BorderStyle and BorderStyleConstants share 0 for none and 1 for fixed single, so a cast between
/// them keeps the meaning of the name.
/// </summary>
public enum BorderStyle {
    
    BS_NONE = 0,
    
    BS_FIXEDSINGLE = 1,
}

public enum BorderStyleConstants {
    
    ccNone = 0,
    
    ccFixedSingle = 1,
}

public enum CellAlignmentConstants {
    
    cacLeft = 0,
    
    cacRight = 1,
    
    cacCenter = 2,
}

public enum CheckBoxStyle {
    
    CBS_STANDARD = 0,
    
    CBS_PUSHLIKE = 1,
}

public enum CoordType {
    
    coordTypeX = 0,
    
    coordTypeY = 1,
}

/// <summary>
/// DGC_CK_NONE is 0, so a default-initialized field of this type holds it.
/// </summary>
public enum DGC_CheckKind {
    
    DGC_CK_NONE = 0,
    
    DGC_CK_CHECKBOX = 1,
    
    DGC_CK_RADIOBUTTON = 2,
}

/// <summary>
/// Here 3D is 0 and flat is 1, the reverse of AppearanceStyle and AppearanceConstants. Casting
/// AS_FLAT (0) to DGC_CheckStyle therefore gives DGC_CS_3D, so map between these enums by name, not
/// by number.
/// </summary>
public enum DGC_CheckStyle {
    
    DGC_CS_3D = 0,
    
    DGC_CS_FLAT = 1,
}

public enum DGC_EditStyle {
    
    DGC_ES_EDITBOX = 0,
    
    DGC_ES_COMBOBOX_DROPDOWNLIST = 1,
    
    DGC_ES_COMBOBOX_DROPDOWN = 2,
}

/// <summary>
/// The DG_ text-format enums use single bits that never collide across groups. The bits are 32 and
/// 8192 here, 16 in DG_BreakingTextFormat, 16384, 32768 and 262144 in DG_TruncatingTextFormat, 4
/// and 8 in DG_VerticalTextAlignment, and 1 and 2 in DG_HorizontalTextAlignment. After a cast to
/// int, one value from each group can be OR'ed into one integer without masking another. For
/// example, DG_BLF_SINGLELINE | DG_VTA_CENTER | DG_TTF_END_ELLIPSIS = 32 + 4 + 32768 = 32804. Each
/// NORMAL, TOP or LEFT member is 0 and adds no bit.
/// </summary>
public enum DG_BreakingLineFormat {
    
    DG_BLF_NORMAL = 0,
    
    DG_BLF_SINGLELINE = 32,
    
    DG_BLF_LIKE_EDITCONTROL = 8192,
}

/// <summary>
/// DG_BTF_WORD is the single bit 16. DG_BTF_NORMAL is 0, so it can't be detected with a bitwise AND
/// and shows only as the absence of 16.
/// </summary>
public enum DG_BreakingTextFormat {
    
    DG_BTF_NORMAL = 0,
    
    DG_BTF_WORD = 16,
}

/// <summary>
/// The copy, cut, delete and paste mode enums all use 0 for manual and 1 for automatic. A cast from
/// one to another keeps the choice, and a default-initialized field of any of them is manual.
/// </summary>
public enum DG_CopyModeConstants {
    
    DG_cmcManual = 0,
    
    DG_cmcAutomatic = 1,
}

public enum DG_CutModeConstants {
    
    DG_cutmcManual = 0,
    
    DG_cutmcAutomatic = 1,
}

public enum DG_DeleteModeConstants {
    
    DG_dmcManual = 0,
    
    DG_dmcAutomatic = 1,
}

/// <summary>
/// Both editing-control enums have a cell-size member, but at different numbers: 1 here and 0 in
/// DG_EditingControlSizeConstants. A cast from one to the other therefore turns DG_ecrcCellSize
/// into DG_ecscCellTextSize.
/// </summary>
public enum DG_EditingControlResizeConstants {
    
    DG_ecrcContentSize = 0,
    
    DG_ecrcCellSize = 1,
}

public enum DG_EditingControlSizeConstants {
    
    DG_ecscCellSize = 0,
    
    DG_ecscCellTextSize = 1,
}

public enum DG_HorizontalTextAlignment {
    
    DG_HTA_LEFT = 0,
    
    DG_HTA_RIGHT = 1,
    
    DG_HTA_CENTER = 2,
}

public enum DG_OLEDropConstants {
    
    DG_ccOLEDropNone = 0,
    
    DG_ccOLEDropManual = 1,
    
    DG_ccOLEDropAutomatic = 2,
}

public enum DG_PasteModeConstants {
    
    DG_pmcManual = 0,
    
    DG_pmcAutomatic = 1,
}

/// <summary>
/// DG_socAscending is 0, so an unset sort-order field reads as ascending.
/// </summary>
public enum DG_SortOrderConstants {
    
    DG_socAscending = 0,
    
    DG_socDescending = 1,
}

public enum DG_SortOrderType {
    
    DG_sotSortByText = 0,
    
    DG_sotSortByNumber = 1,
    
    DG_sotSortByDate = 2,
    
    DG_sotSortByCustom = 3,
}

/// <summary>
/// To read a combined value, AND it with each member. With 32804 from above, 32804 &amp; 32768 is
/// nonzero, so DG_TTF_END_ELLIPSIS is present, while 32804 &amp; 16384 is 0.
/// </summary>
public enum DG_TruncatingTextFormat {
    
    DG_TTF_NORMAL = 0,
    
    DG_TTF_PATH_ELLIPSIS = 16384,
    
    DG_TTF_END_ELLIPSIS = 32768,
    
    DG_TTF_WORD_ELLIPSIS = 262144,
}

/// <summary>
/// DG_VTA_TOP is 0, so vertical alignment is read from the bits 4 and 8 together. For example,
/// 32804 &amp; 12 gives 4, which is DG_VTA_CENTER, and a result of 0 means DG_VTA_TOP.
/// </summary>
public enum DG_VerticalTextAlignment {
    
    DG_VTA_TOP = 0,
    
    DG_VTA_CENTER = 4,
    
    DG_VTA_BOTTOM = 8,
}

public enum DiscreteLevelConstants {
    
    dlcContinuous = 0,
    
    dlcPureDiscrete = 1,
    
    dlcScenario = 2,
    
    dlcUsability = 3,
}

/// <summary>
/// These are the bits 1, 2 and 4 with no zero member, so dlgOk | dlgCancel | dlgVScroll is 7, and a
/// value of 0 matches no named member.
/// </summary>
public enum HTMLDlgConstants {
    
    dlgOk = 1,
    
    dlgCancel = 2,
    
    dlgVScroll = 4,
}

/// <summary>
/// As a dual interface, its declaration order fixes each vtable slot for early-bound calls, while
/// the DispIds serve IDispatch callers. Members must not be reordered, inserted or removed unless
/// the COM side changes to match. Every property here has only a getter, so managed code can read
/// the event data but not alter it.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.GuidAttribute("15995501-52e1-4eb7-8e00-1b9a7729b292")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IAnsWBCommandContainerEventArgs {
    
    /// <summary>
    /// The BSTR returned by the COM object is converted into a managed string.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    string EventName {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    int EventID {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    int EventCode {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        get;
    }
    
    /// <summary>
    /// The rectangle is split into four int properties, and each one is a separate call across COM,
    /// so reading the whole rectangle takes four calls.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    int EventRectLeft {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    int EventRectTop {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    int EventRectRight {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    int EventRectBottom {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        get;
    }
}

[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.GuidAttribute("666b589a-36ae-4395-ac9a-649530024186")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IAnsWBTabCtrlEventArgs {
    
    /// <summary>
    /// Hidden is typed as int, not bool, so it arrives as a 32-bit integer with no conversion to
    /// true or false.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Hidden {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        get;
    }
}

/// <summary>
/// The same layout rule applies here: vtable slots follow declaration order, counting each get and
/// set accessor, so new members belong at the end. The DispIds skip 7 and 17 and jump to 256 and
/// 4096 for Height and Width, and late-bound callers depend on these exact numbers.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.GuidAttribute("38161f9b-26b0-4a14-baf9-b53052012d8a")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface ICommandContainer {
    
    /// <summary>
    /// DispId -501 is the standard COM stock-property id for BackColor. The value is carried as
    /// IntPtr, and EditorBrowsable Never hides it from editor completion.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-501)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    System.IntPtr BackColor {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
    }
    
    /// <summary>
    /// DispId -519 is the standard COM stock-property id for BorderVisible, and the property can be
    /// both read and set.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-519)]
    bool BorderVisible {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-519)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-519)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
    }
    
    /// <summary>
    /// Init takes nothing and returns nothing. Because no member uses PreserveSig, a failing
    /// HRESULT from this or any other call here is thrown as an exception instead of being
    /// returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    void Init();
    
    /// <summary>
    /// Unlike the event-argument interfaces, the container lets both EventName and EventID be set
    /// as well as read.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    string EventName {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    int EventID {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
    }
    
    /// <summary>
    /// EventSink is marshaled as IDispatch in both directions, so an assigned managed object
    /// reaches the COM side through a COM callable wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    object EventSink {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set;
    }
    
    /// <summary>
    /// onclick, onbeforemenu, OnDropDown and OnCommand each hold a BSTR that is read and written as
    /// a managed string, at DispIds 5, 6, 12 and 13.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    string onclick {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    string onbeforemenu {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// MenuBars and ToolBars have only getters, so callers work with the collections they return
    /// but cannot replace them.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    Melmedex.Common.Interop.WBControls.IWBMenuBars MenuBars {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(9)]
    Melmedex.Common.Interop.WBControls.IWBToolBars ToolBars {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// RestoreSettings and SaveSettings take no arguments, while RegPath is a separate string
    /// property that can be read and set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(10)]
    void RestoreSettings();
    
    [System.Runtime.InteropServices.DispIdAttribute(11)]
    string RegPath {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(12)]
    string OnDropDown {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(13)]
    string OnCommand {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// AddUnitConversionToolBar and ResetUnitConversionToolBar, at DispIds 14 and 24, are
    /// argument-less calls with no result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(14)]
    void AddUnitConversionToolBar();
    
    /// <summary>
    /// hWnd is an IntPtr, so it takes 4 bytes in a 32-bit process and 8 in a 64-bit one, and it can
    /// only be read.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(15)]
    System.IntPtr hWnd {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        get;
    }
    
    /// <summary>
    /// ClientRect and WindowRect each return an IWBRect interface, at DispIds 16 and 18.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(16)]
    Melmedex.Common.Interop.WBControls.IWBRect ClientRect {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(18)]
    Melmedex.Common.Interop.WBControls.IWBRect WindowRect {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// Height and Width are settable ints at DispIds 256 and 4096, numbers that late-bound callers
    /// must use exactly.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(256)]
    int Height {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(4096)]
    int Width {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(19)]
    void SaveSettings();
    
    /// <summary>
    /// OnClickDelegate, OnBeforeMenuDelegate, OnDropDownDelegate, OnCommandDelegate and
    /// OnDisplayContextMenu return IAnsDelegate objects and have no setters. Callers use the object
    /// they get back rather than assigning a new one. They sit beside the settable string
    /// properties of similar names.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(20)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClickDelegate {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(21)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeMenuDelegate {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(22)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDropDownDelegate {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(23)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCommandDelegate {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(24)]
    void ResetUnitConversionToolBar();
    
    [System.Runtime.InteropServices.DispIdAttribute(25)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
}

/// <summary>
/// IDlgArgs is a bag of values keyed by a BSTR name: Count reports the entries, the indexer reads
/// or writes one by name, Add inserts, Remove deletes one and Clear empties the bag. Values travel
/// as VARIANTs, which is what UnmanagedType.Struct on object means. Stored values must therefore
/// convert to a VARIANT: an int becomes VT_I4 and a string VT_BSTR.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.GuidAttribute("93865ec0-09a7-42be-af1a-8a18f884adc4")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IDlgArgs {
    
    /// <summary>
    /// This Count is a signed int, unlike the uint Count of the suppress-component collection.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Count {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        get;
    }
    
    /// <summary>
    /// DispId 0 makes this indexer the default member, so late-bound callers can write
    /// args("name"). The COM object decides what an unknown name yields.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    object this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName] {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        set;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    void Clear();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    void Remove([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
}
}
