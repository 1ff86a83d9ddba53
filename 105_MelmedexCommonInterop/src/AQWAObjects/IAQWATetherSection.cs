/*
 * Declares a dual COM interface for a tether section object in the same form as the selection
 * interface, with the same shared members under the same DispIds. Six double properties with
 * DispIds 101 to 106 hold section values that can be read and written. get_ParamNameByDispid and
 * get_UnitType are keyed by a DispId, so a caller can pass one of those property DispIds to get
 * its parameter name and unit type. As with the other interface, member order sets the vtable
 * slots and must match the native interface.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// This IID differs from the selection interface's, so casting an object to this type works only
  /// if the native object answers QueryInterface for this ID.
  /// </summary>
  [Guid("7fdf49b7-a9e1-4a75-b768-bcef35f8163a")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAQWATetherSection
  {
    [DispId(51)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

    [DispId(52)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(64)]
    bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

    [DispId(65)]
    bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

    [DispId(63)]
    string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(6)]
    string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(53)]
    string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(54)]
    string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(55)]
    int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

    [DispId(56)]
    int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(59)]
    void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

    [DispId(7)]
    bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

    [DispId(60)]
    KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

    [DispId(61)]
    bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

    [DispId(62)]
    bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

    /// <summary>
    /// Looks up a parameter name by DispId. For example, passing 103, the DispId of OuterDiameter,
    /// asks for that property's parameter name, which comes back as a BSTR converted to a managed
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// Returns a KAQWAType for the given DispId and uses the same key as get_ParamNameByDispid, so
    /// the same number gives both the name and the unit type of one parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// Works as in the selection interface: the child comes back as a VARIANT in an object that the
    /// caller must cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(57)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// The double properties from here through DispId 106 are plain get and set pairs with no
    /// marshaling attributes, because a double passes by value unchanged between managed and native
    /// code.
    /// </summary>
    [DispId(101)]
    double Density { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }

    [DispId(102)]
    double YoungsModulus { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] set; }

    [DispId(103)]
    double OuterDiameter { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [param: In] set; }

    [DispId(104)]
    double Thickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [param: In] set; }

    [DispId(105)]
    double MassCoefCa { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] [param: In] set; }

    [DispId(106)]
    double DragCoefCd { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] [param: In] set; }

    /// <summary>
    /// StateCheck uses DispId 107 here but 182 in the selection interface, so late-bound callers
    /// must look up the DispId for each interface rather than reuse one number.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    void StateCheck();
  }
}
