/*
 * Declares the managed side of a COM dual interface for a geometry object, identified by the GUID
 * above. Every member is InternalCall with the Runtime code type, so the CLR routes each call to
 * the COM object, either early bound through the vtable or late bound through IDispatch by DispId.
 * The first block repeats the tree item members of the fixed point group interface with the same
 * DispIds. The block from DispId 101 to 124 adds assembly, water, seabed and gravity settings.
 * Vtable slots follow declaration order, so inserting, removing or reordering a member shifts
 * every slot after it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
  /// <summary>
  /// Interface for AQWAGeometry
  /// </summary>
  [ComImport]
  [Guid("a60a0c64-539b-4e23-b1c9-2d10d38a4575")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAQWAGeometry
  {
    #region KAQWATreeItem

    /// <summary>
    /// ID and Class keep DispIds 11 and 12, the same as in the fixed point group interface, so
    /// late-bound code that reads them by number works on both.
    /// </summary>
    [DispId(11)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(11)] get; }

    [DispId(12)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)] get; }

    #endregion

    /// <summary>
    /// The getter marks its BSTR return so the marshaler builds a managed string. The setter relies
    /// on default COM string marshalling, which is also BSTR.
    /// </summary>
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] set; }

    [DispId(24)]
    bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(24)] get; }

    [DispId(25)]
    bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(25)] get; }

    /// <summary>
    /// LinkedItemName, like IsLinked and IsPropagated above it, has only a getter, so assigning it
    /// does not compile.
    /// </summary>
    [DispId(23)]
    string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(23)][return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)] set; }

    [DispId(6)]
    string Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)] set; }

    [DispId(13)]
    string Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)] set; }

    [DispId(14)]
    string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// ChildrenCount is an int, the same type as the index parameter of get_Children below.
    /// </summary>
    [DispId(15)]
    int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(15)] get; }

    /// <summary>
    /// Button press
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(19)]
    void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] set; }

    [DispId(7)]
    bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] set; }

    [DispId(20)]
    KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(20)] get; }

    [DispId(21)]
    bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(21)] get; }

    [DispId(22)]
    bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(22)] get; }

    /// <summary>
    /// This takes an int named as a dispatch ID and returns a BSTR name. A DispId from this
    /// interface, such as 103 on WaterLevel, can be passed to it directly. It is a get_ method
    /// because C# has no named properties with parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)][return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// This takes the same int argument as get_ParamNameByDispid but returns a KAQWAType value
    /// instead of a name. It is the only member here whose signature refers to units, because the
    /// water and seabed doubles below carry none.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(9)]
    KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// Get children
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(17)][return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// AttachedAssemblyID is a uint like ID but, unlike ID, has a setter.
    /// </summary>
    [DispId(102)]
    uint AttachedAssemblyID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(102)] set; }

    [DispId(101)]
    string AssemblyName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(101)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(101)] set; }

    /// <summary>
    /// Water settings are plain doubles with no unit in their signatures. For example,
    /// get_UnitType(104) queries the member at DispId 104, which is WaterDepth.
    /// </summary>
    [DispId(103)]
    double WaterLevel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)] set; }

    [DispId(104)]
    double WaterDepth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(104)] set; }

    [DispId(105)]
    double WaterDensity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(105)] set; }

    /// <summary>
    /// WaterX and WaterY are separate properties, so changing both coordinates of that point takes
    /// two COM calls.
    /// </summary>
    [DispId(106)]
    double WaterX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(106)] set; }

    [DispId(107)]
    double WaterY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(107)] set; }

    /// <summary>
    /// ImpSolids, ImpSurfaces and ImpLines are three independent bool flags at DispIds 108 to 110,
    /// and each is read or written with its own call.
    /// </summary>
    [DispId(108)]
    bool ImpSolids { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(108)] set; }

    [DispId(109)]
    bool ImpSurfaces { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(109)] set; }

    [DispId(110)]
    bool ImpLines { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(110)] set; }

    /// <summary>
    /// DispIds here do not follow declaration order: 113 follows 110, and 123 and 122 come before
    /// 118. The numbers say nothing about vtable position, which depends only on where a member is
    /// declared.
    /// </summary>
    [DispId(113)]
    KAQWARNDDType RNDD { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)] set; }

    [DispId(114)]
    uint SC1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(114)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(114)] set; }

    /// <summary>
    /// SeabedType is an enum-typed setting. SeabedMuInline and SeabedMuLateral follow it at 116 and
    /// 117 as separate doubles.
    /// </summary>
    [DispId(115)]
    KAQWASeabedSurfaceType SeabedType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(115)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(115)] set; }

    [DispId(116)]
    double SeabedMuInline { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(116)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(116)] set; }

    [DispId(117)]
    double SeabedMuLateral { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(117)] set; }

    /// <summary>
    /// DefineGlobalSeabed is declared at DispId 123, before WaterDepthRef at 122 and the reference
    /// X, Y, azimuth and slope doubles at 118 to 121. Moving it to match numeric order would change
    /// the vtable layout.
    /// </summary>
    [DispId(123)]
    KAQWAGlobalSeabedDefinition DefineGlobalSeabed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(123)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(123)] set; }

    [DispId(122)]
    double WaterDepthRef { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(122)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(122)] set; }

    /// <summary>
    /// WaterDepthRefX and WaterDepthRefY are set independently, so a reference point is changed in
    /// two calls, like WaterX and WaterY.
    /// </summary>
    [DispId(118)]
    double WaterDepthRefX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(118)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(118)] set; }

    [DispId(119)]
    double WaterDepthRefY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(119)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(119)] set; }

    [DispId(120)]
    double GlobalSeabedAzimuth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(120)] set; }

    [DispId(121)]
    double GlobalSeabedSlope { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(121)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(121)] set; }

    /// <summary>
    /// Gravity at DispId 124 is the highest-numbered property. It is a read-write double,
    /// independent of the water and seabed values.
    /// </summary>
    [DispId(124)]
    double Gravity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(124)] set; }

    #region KAQWATreeItem

    /// <summary>
    /// StateCheck has DispId 130 here but 101 in the fixed point group interface. Late-bound
    /// callers must use the number that belongs to the interface they hold.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(130)]
    void StateCheck();

    #endregion
  }
}
