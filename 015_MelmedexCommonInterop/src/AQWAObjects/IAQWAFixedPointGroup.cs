/*
 * Declares the managed side of a COM dual interface for a fixed point group object, identified by
 * the GUID above. Every accessor and method is marked InternalCall with the Runtime code type, so
 * nothing runs in managed code and the CLR forwards each call to the COM object. Calls go either
 * through the vtable, in declaration order, or through IDispatch by DispId. Both the member order
 * and the DispId numbers must therefore match the COM side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
  /// <summary>
  /// Interface for AQWAFixedPointGroup
  /// </summary>
  [ComImport]
  [Guid("211ed562-895c-4947-b455-063f3dae9073")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAQWAFixedPointGroup
  {
    #region KAQWATreeItem

    /// <summary>
    /// ID and Class have getters only, so the interface gives no way to assign them. ID is a uint,
    /// so values above int.MaxValue need a uint or long on the caller's side.
    /// </summary>
    [DispId(11)]
    uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(11)] get; }

    [DispId(12)]
    KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)] get; }

    #endregion

    /// <summary>
    /// The getter's BStr return marshalling turns the COM string into a managed string. The setter
    /// has no MarshalAs, and COM interop marshals string parameters as BSTR by default, which
    /// matches the getter.
    /// </summary>
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] set; }

    /// <summary>
    /// IsPropagated, IsLinked and LinkedItemName below have getters only, so link state can be read
    /// but not changed through this interface.
    /// </summary>
    [DispId(24)]
    bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(24)] get; }

    [DispId(25)]
    bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(25)] get; }

    [DispId(23)]
    string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(23)][return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// NameSuffix, Hash and Image are read-write strings that use the same BSTR marshalling as
    /// Name. SelectedImage, just after them, is read-only.
    /// </summary>
    [DispId(5)]
    string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)] set; }

    [DispId(6)]
    string Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)] set; }

    [DispId(13)]
    string Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)] set; }

    [DispId(14)]
    string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(15)] get; }

    /// <summary>
    /// Visibility is passed as a string rather than a bool or enum, so the accepted values are
    /// whatever the COM object takes.
    /// </summary>
    [DispId(2)]
    string Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)] set; }

    /// <summary>
    /// Button press
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(19)]
    void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] set; }

    /// <summary>
    /// ShowIfBetaOnly is read-write, while UptoDateState, IsAnalysisSpecific and IsHiddenFromTree
    /// after it are read-only.
    /// </summary>
    [DispId(7)]
    bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] set; }

    [DispId(20)]
    KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(20)] get; }

    [DispId(21)]
    bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(21)] get; }

    [DispId(22)]
    bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(22)] get; }

    /// <summary>
    /// This is a method taking an index because C# interfaces cannot declare a named property with
    /// a parameter. The result comes back as a VARIANT marshalled to object, so callers must test
    /// or cast its runtime type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(17)][return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    #region KAQWATreeItem

    /// <summary>
    /// DispId 101 applies only within this interface. The geometry interface gives 101 to
    /// AssemblyName, so DispIds cannot be copied from one interface to another.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(101)]
    void StateCheck();
    #endregion
  }
}
