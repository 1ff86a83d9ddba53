/*
 * Declares a managed view of a COM object reached through a dual interface, so callers can use
 * either its vtable or IDispatch with the DispId given on each member. The runtime builds every
 * call from these declarations, so the member order sets the vtable slots and must match the
 * native interface, while late-bound calls depend only on the DispIds. Strings cross as BSTRs, and
 * children are read one at a time through get_Children, with ChildrenCount giving how many there
 * are.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The Guid is the interface ID the runtime passes to QueryInterface when a COM object is cast to
  /// this type; if it changes, that cast fails with InvalidCastException.
  /// </summary>
  [Guid("f60805c0-26f9-4c70-b51b-c0095d184c15")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAQWAStructureSelection
  {
    [DispId(51)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

    [DispId(52)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

    /// <summary>
    /// Name and the other BStr properties convert between managed strings and BSTRs on each call,
    /// and In on the setter passes the value one way only.
    /// </summary>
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

    /// <summary>
    /// ButtonPress takes an integer dispid and an object marshaled as an IDispatch pointer, so the
    /// second argument must be a COM-visible object.
    /// </summary>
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
    /// Children are fetched by index through a method rather than an indexed property, and each one
    /// comes back as a VARIANT unpacked into object, so callers cast it to the interface they
    /// expect.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(57)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// StateCheck has DispId 182 here, so a late-bound call must use that number for this
    /// interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(182)]
    void StateCheck();
  }
}
