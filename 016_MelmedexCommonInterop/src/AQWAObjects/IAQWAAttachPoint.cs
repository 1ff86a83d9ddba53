/*
 * Declares a dual COM interface through which managed code reads and sets properties on an object
 * implemented natively; every member is carried out by the runtime's COM interop, not by managed
 * code. Because the interface is ComImport, the runtime binds members to native vtable slots in
 * declaration order, while late-bound callers reach them by their DispId numbers. Both the order
 * and the numbers must therefore match the native definition exactly: moving or renumbering a
 * member sends calls to the wrong native method. String values cross as BSTRs, which the
 * marshaller converts to and from managed strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
  [ComImport]
  [Guid("d97e483e-41d2-44b6-bea5-9ddae1d10e83")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAQWAAttachPoint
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

    /// <summary>
    /// The second argument is marshalled as an IDispatch pointer, so whatever object is passed must
    /// be one the marshaller can expose to COM through IDispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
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

    /// <summary>
    /// Because it takes an int argument, this is declared as a plain method rather than a property;
    /// the BSTR it returns is converted to a managed string.
    /// </summary>
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string get_ParamNameByDispid([In] int dispid);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// The result is marshalled as a VARIANT, so the caller receives either a boxed value or a COM
    /// object typed as object and must cast it; ChildrenCount reports how many children there are.
    /// </summary>
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Struct)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object get_Children([In] int i);

    [DispId(123)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StateCheck();
  }
}
