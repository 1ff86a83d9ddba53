/*
 * Declares two COM dual interfaces through which managed code reaches objects implemented
 * natively: each member call is forwarded by the runtime to the COM object, by vtable slot for
 * early-bound callers or by the listed DispId for IDispatch callers. Both interfaces start with
 * the same block of members under the same DispIds, from ID through IsHiddenFromTree, then add
 * their own members numbered from 101 up and end with StateCheck. Strings cross the boundary as
 * BSTRs.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Ans.ComponentSystem.Interop;

  /// <summary>
  /// ComImport with a dual interface type means there is no managed implementation. The Guid must
  /// match the native interface, and declaration order fixes the vtable slots, so inserting,
  /// removing or reordering a member shifts every later slot. Early-bound calls would then reach
  /// the wrong native method even though the DispIds still match.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("121E5552-5DCA-413E-92DE-41AF486A8FA0")]
  [ComImport]
  public interface IAQWADeactivatedFreedom
  {
    [DispId(11)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

    [DispId(12)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

    /// <summary>
    /// Getter and setter are separate vtable slots, getter first. With BStr marshaling the runtime
    /// builds a BSTR from the value passed to set, and turns the BSTR returned by get into a
    /// managed string, freeing the native copy.
    /// </summary>
    [DispId(1)]
    string Name
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(24)]
    bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

    [DispId(25)]
    bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

    [DispId(23)]
    string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(6)]
    string Hash
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(13)]
    string Image
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(14)]
    string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

    [DispId(2)]
    string Visibility
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
      [param: In]
      set;
    }

    /// <summary>
    /// pDisp is marshaled as an IDispatch pointer, so the object passed must be exposable through
    /// IDispatch. The int is an ordinary argument value, separate from this method's own DispId 19.
    /// </summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
      [param: In]
      set;
    }

    [DispId(7)]
    bool ShowIfBetaOnly
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
      [param: In]
      set;
    }

    [DispId(20)]
    KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

    [DispId(21)]
    bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }

    [DispId(22)]
    bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }

    /// <summary>
    /// Because it takes an argument it is declared as a method and called directly, for example
    /// get_ParamNameByDispid(12), which hands 12 to the native object and returns the resulting
    /// BSTR as a string.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// MarshalAs Struct on an object return means a VARIANT comes back, and the runtime converts it
    /// to whatever managed type matches its variant type, so callers must test or cast the result.
    /// i is passed through unchanged, with no range check on the managed side.
    /// </summary>
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Struct)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object get_Children([In] int i);

    /// <summary>
    /// DispIds are scoped to the interface, not global: 101 names Structure here but
    /// OnAfterTableEdit in IAQWADirectionCoefficient, so a DispId identifies a member only together
    /// with its interface.
    /// </summary>
    [DispId(101)]
    uint Structure
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
      [param: In]
      set;
    }

    /// <summary>
    /// DACF1 to DACF6 take DispIds 102 to 107 in order, each with its own getter and setter slot,
    /// so together they fill twelve consecutive vtable slots between Structure and StateCheck.
    /// </summary>
    [DispId(102)]
    KAQWA_DACF DACF1
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
      [param: In]
      set;
    }

    [DispId(103)]
    KAQWA_DACF DACF2
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
      [param: In]
      set;
    }

    [DispId(104)]
    KAQWA_DACF DACF3
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
      [param: In]
      set;
    }

    [DispId(105)]
    KAQWA_DACF DACF4
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
      [param: In]
      set;
    }

    [DispId(106)]
    KAQWA_DACF DACF5
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
      [param: In]
      set;
    }

    [DispId(107)]
    KAQWA_DACF DACF6
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
      [param: In]
      set;
    }

    /// <summary>
    /// StateCheck takes and returns nothing. It has DispId 108 here but 106 in
    /// IAQWADirectionCoefficient, so code that invokes it late-bound must use the number for the
    /// right interface.
    /// </summary>
    [DispId(108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StateCheck();
  }

  /// <summary>
  /// This interface repeats the shared block but has no ShowIfBetaOnly, get_ParamNameByDispid or
  /// get_UnitType. Its slot layout therefore matches IAQWADeactivatedFreedom only up to UpdateType
  /// and differs from UptoDateState onward.
  /// </summary>
  [Guid("C3109794-C7EC-477D-A6E0-699319904829")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [ComImport]
  public interface IAQWADirectionCoefficient
  {
    [DispId(11)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

    [DispId(12)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

    [DispId(1)]
    string Name
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(24)]
    bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

    [DispId(25)]
    bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

    [DispId(23)]
    string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(6)]
    string Hash
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(13)]
    string Image
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(14)]
    string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

    [DispId(2)]
    string Visibility
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
      [param: In]
      set;
    }

    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
      [param: In]
      set;
    }

    [DispId(20)]
    KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

    [DispId(21)]
    bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }

    [DispId(22)]
    bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }

    /// <summary>
    /// As in the other interface, this returns a VARIANT that the runtime converts to a managed
    /// object, and the index goes to the native side unchecked.
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// Both arguments are marshaled as plain IUnknown pointers rather than typed interfaces, so the
    /// signature accepts any COM-visible object. Every table event member below uses the same
    /// two-argument shape.
    /// </summary>
    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAfterTableEdit(
      [In][MarshalAs(UnmanagedType.IUnknown)] object pSender,
      [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    /// <summary>
    /// DispIds here do not follow declaration order: 110 is declared before 107. Late-bound callers
    /// look members up by number, while early-bound calls use declaration order, so either ordering
    /// works as long as neither changes.
    /// </summary>
    [DispId(110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnBeforeTablePaste(
      [In][MarshalAs(UnmanagedType.IUnknown)] object pSender,
      [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAfterTablePaste(
      [In][MarshalAs(UnmanagedType.IUnknown)] object pSender,
      [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnTableGotFocus(
      [In][MarshalAs(UnmanagedType.IUnknown)] object pSender,
      [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(109)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnTableLostFocus(
      [In][MarshalAs(UnmanagedType.IUnknown)] object pSender,
      [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnBeforeTableDelete(
      [In][MarshalAs(UnmanagedType.IUnknown)] object pSender,
      [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    [DispId(112)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAfterTableDelete(
      [In][MarshalAs(UnmanagedType.IUnknown)] object pSender,
      [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

    /// <summary>
    /// SetupTable and CloseTable take no arguments and return nothing, so any table state they
    /// affect lives only on the native object. Nothing in these declarations enforces calling them
    /// in pairs.
    /// </summary>
    [DispId(102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetupTable();

    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CloseTable();

    /// <summary>
    /// InitType is read-only, so managed code can inspect this value but cannot set it through this
    /// interface.
    /// </summary>
    [DispId(105)]
    KAQWAInit InitType { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] get; }

    /// <summary>
    /// The ImportCSV properties and IsImported are read-write values held by the native object.
    /// Setting them here only hands values across the boundary, and nothing in these declarations
    /// opens or reads the named file.
    /// </summary>
    [DispId(113)]
    string ImportCSVFileName
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(114)]
    KAQWALengthUnit ImportCSVLengthUnit
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
      [param: In]
      set;
    }

    /// <summary>
    /// Although numbered 117, ImportCSVRotationUnit sits in the vtable between ImportCSVLengthUnit
    /// and ImportCSVForceUnit because slot order follows declaration, not DispId.
    /// </summary>
    [DispId(117)]
    KAQWARotationUnit ImportCSVRotationUnit
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
      [param: In]
      set;
    }

    [DispId(115)]
    KAQWAForceUnit ImportCSVForceUnit
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
      [param: In]
      set;
    }

    [DispId(116)]
    bool IsImported
    {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
      [param: In]
      set;
    }

    /// <summary>
    /// StateCheck is the last slot of this interface, so any member appended after it keeps all
    /// earlier slots stable.
    /// </summary>
    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StateCheck();
  }
}
