/*
 * Gives .NET code typed access to the properties and actions of a COM object through a dual
 * interface, with no managed implementation. Each member has no body: the runtime forwards every
 * call across COM, converts strings to and from BSTR, and turns failing HRESULTs into exceptions.
 * The members fall into two groups: general item state (ID, name, visibility, update and tree
 * flags, children) and item data (damping kind and coefficient, bilge and keel values, start and
 * end vertices). Nothing on the managed side enforces an order of calls.
 */
using Ans.ComponentSystem.Interop;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
  /// <summary>
  /// The Guid is the interface ID the runtime asks for when a COM object is cast to this type, so
  /// changing it makes that cast fail. Because the interface is dual, early-bound calls go through
  /// the vtable, whose slots follow the member declaration order here. Members must therefore not
  /// be reordered, inserted or removed. Late-bound callers rely on the DispIds instead.
  /// </summary>
  [Guid("60ef4b99-d352-411a-ba04-a32bb5ccbb05")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAQWANonLinearRollDamping
  {
    /// <summary>
    /// Only a getter is declared here, as with Class, so .NET callers cannot assign it through this
    /// interface.
    /// </summary>
    [DispId(11)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

    [DispId(12)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

    /// <summary>
    /// The property and both of its accessors carry DispId 1, so a late-bound get and put reach the
    /// same member.
    /// </summary>
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

    [DispId(24)]
    bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

    [DispId(25)]
    bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

    [DispId(23)]
    string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

    [DispId(6)]
    string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

    [DispId(13)]
    string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

    [DispId(14)]
    string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

    /// <summary>
    /// The setter has no MarshalAs, but strings in COM interop interfaces default to BSTR, so it
    /// marshals the same way as the explicit getter.
    /// </summary>
    [DispId(2)]
    string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

    /// <summary>
    /// Passes a plain int and an object marshaled as an IDispatch pointer straight through, with no
    /// managed check on either.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

    [DispId(7)]
    bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

    [DispId(20)]
    KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

    [DispId(21)]
    bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }

    [DispId(22)]
    bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }

    /// <summary>
    /// These are declared as methods taking an int rather than as parameterized properties, so C#
    /// callers call get_ParamNameByDispid and get_UnitType directly, passing an int named dispid as
    /// ButtonPress does.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// The result is marshaled as a VARIANT and arrives as a plain object, so callers must cast it
    /// to the type they expect. The index is passed unchecked, and ChildrenCount is the only count
    /// this interface offers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// From here on, DispIds start at 101 and do not follow declaration order: KeelLength is 123
    /// but is declared before BilgeRadius at 120. That order matters only for late binding, while
    /// early binding follows declaration order.
    /// </summary>
    [DispId(101)]
    KAQWANLDamping NLDamping { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }

    [DispId(102)]
    double Coeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] set; }

    [DispId(119)]
    KAQWANLBilgeType BilgeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] [param: In] set; }

    [DispId(127)]
    double DraftOfVessel { [MethodImpl(MethodImplOptions.InternalCall), DispId(127)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(127)] [param: In] set; }

    [DispId(128)]
    double BreadthOfVessel { [MethodImpl(MethodImplOptions.InternalCall), DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(128)] [param: In] set; }

    [DispId(123)]
    double KeelLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] [param: In] set; }

    [DispId(124)]
    double KeelBreadth { [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] [param: In] set; }

    [DispId(125)]
    double KeelMidShipSectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] [param: In] set; }

    [DispId(126)]
    KAQWAAutoOrManual KeelAdvancedOptions { [MethodImpl(MethodImplOptions.InternalCall), DispId(126)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(126)] [param: In] set; }

    [DispId(120)]
    double BilgeRadius { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [param: In] set; }

    [DispId(121)]
    double BilgeDepth { [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] [param: In] set; }

    [DispId(122)]
    double BilgeOffset { [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] [param: In] set; }

    [DispId(103)]
    KAQWAPointDefinition StartVertexDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [param: In] set; }

    [DispId(104)]
    string StartVertex { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }

    /// <summary>
    /// For each vertex, X, Y, DX and DY can be set, but VX and VY have only getters. The end vertex
    /// repeats the start vertex's DispId layout shifted by 8, so StartVertex_X is 109 and
    /// EndVertex_X is 117, and StartVertexDef is 103 and EndVertexDef is 111.
    /// </summary>
    [DispId(109)]
    double StartVertex_X { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] [param: In] set; }

    [DispId(110)]
    double StartVertex_Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] [param: In] set; }

    [DispId(105)]
    double StartVertex_VX { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] get; }

    [DispId(106)]
    double StartVertex_VY { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; }

    [DispId(107)]
    double StartVertex_DX { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] [param: In] set; }

    [DispId(108)]
    double StartVertex_DY { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] [param: In] set; }

    [DispId(111)]
    KAQWAPointDefinition EndVertexDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] [param: In] set; }

    [DispId(112)]
    string EndVertex { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }

    [DispId(117)]
    double EndVertex_X { [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] [param: In] set; }

    [DispId(118)]
    double EndVertex_Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] [param: In] set; }

    [DispId(113)]
    double EndVertex_VX { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] get; }

    [DispId(114)]
    double EndVertex_VY { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] get; }

    [DispId(115)]
    double EndVertex_DX { [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] [param: In] set; }

    [DispId(116)]
    double EndVertex_DY { [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] [param: In] set; }

    /// <summary>
    /// Takes and returns nothing, so any outcome shows only through other properties or through an
    /// exception raised from a failing HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(129)]
    void StateCheck();
  }
}
