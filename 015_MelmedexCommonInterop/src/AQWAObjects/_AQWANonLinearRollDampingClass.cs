/*
 * Declares a managed wrapper for a COM class whose members have no managed bodies. Each accessor
 * and method is an extern InternalCall, so the runtime forwards every call to the underlying COM
 * object, and the DispId numbers identify each member when it is reached through IDispatch.
 * Creating an instance with new activates the COM class named by the Guid attribute. The object
 * then exposes a set of common members plus a block of numeric, enum and string settings with
 * DispIds 101 to 129. The common members are declared twice, once public and once as explicit
 * implementations of IAQWAObjectCommonHelper, with matching DispIds so both paths reach the same
 * COM member; the class has no fields, so every read reflects the COM object at call time.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
  /// <summary>
  /// The Guid together with ComImport is the class identifier used when this type is instantiated,
  /// and FCanCreate marks it creatable. ClassInterfaceType.None means no extra class interface is
  /// generated, so callers see only the implemented interfaces. Changing the Guid points activation
  /// at a different COM class.
  /// </summary>
  [Guid("40e3ee45-850e-49f9-9b63-ea381b3e6722")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class _AQWANonLinearRollDampingClass : IAQWANonLinearRollDamping, IAQWAObjectCommonHelper
  {
    /// <summary>
    /// ID and Class have no setter, so assigning them fails at compile time rather than at the COM
    /// boundary.
    /// </summary>
    [DispId(11)]
    public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

    [DispId(12)]
    public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

    /// <summary>
    /// Strings cross the boundary as BSTR in both directions, and the In attribute on the setter
    /// parameter marks the value as passed into the COM object only.
    /// </summary>
    [DispId(1)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

    [DispId(24)]
    public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

    [DispId(25)]
    public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

    [DispId(23)]
    public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// NameSuffix, Hash and Image follow the same get/set BSTR pattern as Name, each keyed by its
    /// own DispId (5, 6 and 13).
    /// </summary>
    [DispId(5)]
    public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

    [DispId(6)]
    public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

    [DispId(13)]
    public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }

    [DispId(14)]
    public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

    /// <summary>
    /// The Visibility setter parameter has no MarshalAs attribute. For a COM call a string
    /// parameter marshals as BSTR by default, which matches the getter's explicit BStr return.
    /// </summary>
    [DispId(2)]
    public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

    /// <summary>
    /// The second argument is marshalled as an IDispatch pointer, so it must be a COM-visible
    /// object. The same method is also reachable through the explicit IAQWAObjectCommonHelper
    /// declaration with the same DispId, 19.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
    public virtual extern void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

    [DispId(7)]
    public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

    /// <summary>
    /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree are read-only. The bool properties
    /// carry no MarshalAs, so they use the default COM boolean representation, VARIANT_BOOL.
    /// </summary>
    [DispId(20)]
    public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

    [DispId(21)]
    public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }

    [DispId(22)]
    public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }

    /// <summary>
    /// The get_ members are plain methods taking an argument because C# cannot declare a named
    /// indexed property. Each takes an int the signature calls dispid, the same kind of number as
    /// the DispId values on this class's members, such as 102 on Coeff.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_ParamNameByDispid([In] int dispid);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// UnmanagedType.Struct on an object return means a VARIANT, so the caller receives whatever
    /// type the COM side stores in it and must cast. ChildrenCount (DispId 15) is the count exposed
    /// alongside this method.
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object get_Children([In] int i);

    /// <summary>
    /// From DispId 101 onward the members belong to this class alone and do not appear in the
    /// IAQWAObjectCommonHelper block below. Enum-typed members such as NLDamping and BilgeType
    /// cross the boundary as their underlying integer values.
    /// </summary>
    [DispId(101)]
    public virtual extern KAQWANLDamping NLDamping { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] set; }

    [DispId(102)]
    public virtual extern double Coeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] set; }

    [DispId(119)]
    public virtual extern KAQWANLBilgeType BilgeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] set; }

    /// <summary>
    /// DraftOfVessel and BreadthOfVessel hold DispIds 127 and 128, higher than the keel and bilge
    /// members that follow them in the source. The DispId, not the order of declaration, identifies
    /// each member on the COM side.
    /// </summary>
    [DispId(127)]
    public virtual extern double DraftOfVessel { [MethodImpl(MethodImplOptions.InternalCall), DispId(127)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(127)] set; }

    [DispId(128)]
    public virtual extern double BreadthOfVessel { [MethodImpl(MethodImplOptions.InternalCall), DispId(128)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(128)] set; }

    [DispId(123)]
    public virtual extern double KeelLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] set; }

    [DispId(124)]
    public virtual extern double KeelBreadth { [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] set; }

    [DispId(125)]
    public virtual extern double KeelMidShipSectionCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] set; }

    [DispId(126)]
    public virtual extern KAQWAAutoOrManual KeelAdvancedOptions { [MethodImpl(MethodImplOptions.InternalCall), DispId(126)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(126)] set; }

    /// <summary>
    /// BilgeRadius, BilgeDepth and BilgeOffset (DispIds 120 to 122) are doubles passed straight to
    /// the COM object, and this class applies no range check before the call.
    /// </summary>
    [DispId(120)]
    public virtual extern double BilgeRadius { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] set; }

    [DispId(121)]
    public virtual extern double BilgeDepth { [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] set; }

    [DispId(122)]
    public virtual extern double BilgeOffset { [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] set; }

    /// <summary>
    /// The start and end vertex groups mirror each other with DispIds offset by 8. For example,
    /// StartVertexDef is 103 and EndVertexDef is 111, StartVertex_X is 109 and EndVertex_X is 117,
    /// and StartVertex_DY is 108 and EndVertex_DY is 116.
    /// </summary>
    [DispId(103)]
    public virtual extern KAQWAPointDefinition StartVertexDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] set; }

    [DispId(104)]
    public virtual extern string StartVertex { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] set; }

    [DispId(109)]
    public virtual extern double StartVertex_X { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] set; }

    [DispId(110)]
    public virtual extern double StartVertex_Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] set; }

    /// <summary>
    /// StartVertex_VX and StartVertex_VY have only getters, unlike X, Y, DX and DY, so managed code
    /// can read them but not assign them. The end-vertex group has the same split.
    /// </summary>
    [DispId(105)]
    public virtual extern double StartVertex_VX { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] get; }

    [DispId(106)]
    public virtual extern double StartVertex_VY { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; }

    [DispId(107)]
    public virtual extern double StartVertex_DX { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] set; }

    [DispId(108)]
    public virtual extern double StartVertex_DY { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] set; }

    [DispId(111)]
    public virtual extern KAQWAPointDefinition EndVertexDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] set; }

    [DispId(112)]
    public virtual extern string EndVertex { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] set; }

    [DispId(117)]
    public virtual extern double EndVertex_X { [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] set; }

    [DispId(118)]
    public virtual extern double EndVertex_Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] set; }

    [DispId(113)]
    public virtual extern double EndVertex_VX { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] get; }

    [DispId(114)]
    public virtual extern double EndVertex_VY { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] get; }

    [DispId(115)]
    public virtual extern double EndVertex_DX { [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] set; }

    [DispId(116)]
    public virtual extern double EndVertex_DY { [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] set; }

    /// <summary>
    /// StateCheck takes no arguments and returns nothing, so any effect it has is seen only through
    /// the properties it changes on the COM object. As with every member here, a failing HRESULT is
    /// turned into a managed exception by the interop layer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(129)]
    public virtual extern void StateCheck();

    /// <summary>
    /// The explicit implementations below answer calls made through an IAQWAObjectCommonHelper
    /// reference and reuse the public members' DispIds. Editing a DispId in one place without the
    /// other makes the two routes reach different COM members.
    /// </summary>
    [DispId(11)]
    extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

    [DispId(12)]
    extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

    [DispId(1)]
    extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

    [DispId(24)]
    extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

    [DispId(25)]
    extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

    [DispId(23)]
    extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

    [DispId(6)]
    extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

    /// <summary>
    /// Unlike the public Image property, this explicit version has only a getter. Code holding an
    /// IAQWAObjectCommonHelper reference therefore cannot set Image, while code holding the class
    /// type can.
    /// </summary>
    [DispId(13)]
    extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(14)]
    extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

    [DispId(2)]
    extern string IAQWAObjectCommonHelper.Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

    [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
    extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

    [DispId(7)]
    extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

    [DispId(20)]
    extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

    [DispId(21)]
    extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }

    [DispId(22)]
    extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }

    /// <summary>
    /// ParentID is read-only and carries no DispId attribute, unlike every other member in this
    /// class, so this declaration fixes no dispatch number for it.
    /// </summary>
    public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
