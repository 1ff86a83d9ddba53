/*
 * Declares the managed view of an existing COM object for a cable-winch item, forwarding every
 * member through a dual interface to the unmanaged object. Its general item members, DispIds 1 to
 * 65, match IAQWACableFailure one for one, so code written against one can be adapted to the other
 * for those members. The winch settings follow at DispIds 101 to 113. Early-bound calls use vtable
 * slots in declaration order, and late-bound calls use the DispIds, so the line order and the
 * DispId values both have to be kept.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// This Guid differs from the one on IAQWACableFailure, so an object can be cast to whichever of
/// the two it answers to.
/// </summary>
[Guid("55C541FE-1D5C-4B08-B1B3-9EFF2204C262")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[ComImport]
public interface IAQWACableWinch
{
    /// <summary>
    /// ID and Class are getter-only; each read calls into the COM object, so repeated reads may
    /// cost a cross-boundary call each time.
    /// </summary>
    [DispId(51)]
    uint ID { [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(52)]
    KAQWAClassID Class { [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(1)]
    string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(64)]
    bool IsPropagated { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(65)]
    bool IsLinked { [DispId(65), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(63)]
    string LinkedItemName { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(6)]
    string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(53)]
    string Image { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(54)]
    string SelectedImage { [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(55)]
    int ChildrenCount { [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(56)]
    int PropertiesCount { [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The Visibility setter carries no explicit MarshalAs, unlike Name, NameSuffix, Hash and
    /// Image, so its string goes across with the default interop marshalling for this interface.
    /// </summary>
    [DispId(2)]
    string Visibility { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// The object argument is marshalled as an IDispatch pointer alongside the int DispId.
    /// </summary>
    [DispId(59)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(7)]
    bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(60)]
    KAQWAIconState UptoDateState { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(61)]
    bool IsAnalysisSpecific { [DispId(61), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(62)]
    bool IsHiddenFromTree { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Callers invoke these as ordinary methods by these names, passing an int DispId.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// The VARIANT result becomes a managed object that the caller must cast.
    /// </summary>
    [DispId(57)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// Type takes and returns the enum type directly, so the enum's underlying values must line up
    /// with what the COM object expects.
    /// </summary>
    [DispId(101)]
    KAQWAWinchType Type { [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// CableSelection is unsigned, like ID, so negative values cannot be passed without an explicit
    /// cast.
    /// </summary>
    [DispId(102)]
    uint CableSelection { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(103)]
    double StartTime { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(104)]
    double FinalLength { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(105)]
    double Speed { [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(106)]
    double MaxTension { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(107)]
    double AddLength { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(107), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(108)]
    double WIFriction { [DispId(108), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(108), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(109)]
    double POFriction { [DispId(109), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(109), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// WinchTension can be both read and set, while the two tensions after it have only getters.
    /// </summary>
    [DispId(110)]
    double WinchTension { [DispId(110), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(110), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// WITension and POTension are read-only, so assigning them does not compile.
    /// </summary>
    [DispId(112)]
    double WITension { [DispId(112), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(113)]
    double POTension { [DispId(113), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// StateCheck is declared last but has DispId 111, between WinchTension at 110 and WITension at
    /// 112. Moving any of these lines would shift the early-bound vtable slots even though lookup
    /// by DispId stays the same. A failing HRESULT from this call surfaces as a COMException.
    /// </summary>
    [DispId(111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StateCheck();
}
