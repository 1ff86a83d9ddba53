/*
 * Declares a dual COM interface for a native group object. It repeats the point interface's common
 * members under the same DispIds and adds a three-component origin, table calls and a CSV import
 * file name. As with any ComImport interface, the runtime maps members to vtable slots in
 * declaration order, while late-bound calls use the DispId numbers, so both must match the native
 * definition exactly. The On… table methods take a sender and an argument object as raw IUnknown
 * pointers, so the managed side sees no type information for either.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
  [ComImport]
  [Guid("a14d342b-5543-405d-8c03-ec699ed51a20")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAQWAAttachPointGroup
  {
    [DispId(11)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }

    [DispId(12)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }

    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(24)]
    bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; }

    [DispId(25)]
    bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; }

    [DispId(23)]
    string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(6)]
    string Hash { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(13)]
    string Image { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(14)]
    string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }

    [DispId(2)]
    string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }

    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }

    [DispId(7)]
    bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] set; }

    [DispId(20)]
    KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; }

    [DispId(21)]
    bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; }

    [DispId(22)]
    bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; }

    [DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string get_ParamNameByDispid([In] int dispid);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    KAQWAType get_UnitType([In] int dispid);

    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// The origin is split into three double properties with DispIds 107 to 109, and each setter is
    /// a separate COM call. Moving the origin from (0,0,0) to (1,2,3) therefore takes three calls,
    /// one per component.
    /// </summary>
    [DispId(107)]
    double OriginX { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] [param: In] set; }

    [DispId(108)]
    double OriginY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] [param: In] set; }

    [DispId(109)]
    double OriginZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] [param: In] set; }

    /// <summary>
    /// Neither SetupTable nor CloseTable takes arguments or returns a value, so any effect happens
    /// on the native object itself rather than in anything handed back to managed code.
    /// </summary>
    [DispId(127)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetupTable();

    [DispId(128)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CloseTable();

    /// <summary>
    /// Both arguments are marshalled as IUnknown, so any COM-visible object can be passed and the
    /// interface gives it no type; the caller must supply what the native side expects.
    /// </summary>
    [DispId(129)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAfterTableEdit([In] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    /// <summary>
    /// DispIds in this block are not in declaration order (133 here, then 130, 131, 132, 134, 135).
    /// Vtable position follows declaration order while dispatch follows the number, so neither can
    /// be reordered to tidy the other.
    /// </summary>
    [DispId(133)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnBeforeTablePaste([In] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(130)]
    void OnAfterTablePaste([In] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(131)]
    void OnTableGotFocus([In] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(132)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnTableLostFocus([In] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(134)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnBeforeTableDelete([In] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(135)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAfterTableDelete([In] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    /// <summary>
    /// StateCheck has DispId 126 here but 123 on the point interface, so late-bound code that calls
    /// it by number must use the id of the interface it actually holds.
    /// </summary>
    [DispId(126)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StateCheck();

    /// <summary>
    /// The file name crosses as a BSTR in both directions. As the last declared member it takes the
    /// final vtable slot, so inserting members above it shifts its binding.
    /// </summary>
    [DispId(119)]
    string ImportCSVFileName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
  }
}
