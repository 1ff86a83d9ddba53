/*
 * Exposes a registered COM class to .NET code. Every member is extern with InternalCall, so the
 * runtime forwards each property read, property write and method call to the underlying COM object
 * and marshals arguments and results in both directions. The class has no fields, so nothing is
 * cached on the managed side and every read goes to the COM object. The public members are the
 * surface callers use on the class itself. The explicit IAQWAObjectCommonHelper members further
 * down are bound when a caller holds that interface, and they reuse the same dispatch ids as their
 * public counterparts.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// ComImport makes `new _AQWAConnectionsClass()` ask COM to create an instance, using the Guid
/// below as the class id, so the class must be registered on the machine or construction throws a
/// COMException. ClassInterface value 0 is ClassInterfaceType.None, so no extra class interface is
/// generated and only the implemented interfaces are visible to COM. TypeLibType value 2 is
/// TypeLibTypeFlags.FCanCreate, which marks the class as creatable.
/// </summary>
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.ClassInterface((short)0)]
[global::System.Runtime.InteropServices.Guid("664b60fd-c33a-4993-9ef8-15a9aec5a506")]
[global::System.Runtime.InteropServices.TypeLibType((short)2)]
public class _AQWAConnectionsClass :
  IAQWAConnections,
  IAQWAObjectCommonHelper
{
  /// <summary>
  /// Read-only unsigned 32-bit value. Dispatch id 11 selects this member on the COM side, and the
  /// explicit helper ID further down uses the same id.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(11)]
  public virtual extern uint ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(11)] get; }

  /// <summary>
  /// The COM side returns an integer that is cast to KAQWAClassID. A .NET enum accepts any value of
  /// its underlying type, so a number with no named member still arrives unchanged and should be
  /// handled by callers that switch on it.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(12)]
  public virtual extern KAQWAClassID Class { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(12)] get; }

  /// <summary>
  /// Read/write string property. Both accessors below marshal through BSTR, so the value crosses
  /// the boundary as a copy in each direction.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(1)]
  public virtual extern string Name
  {
    // The returned BSTR is converted to a managed string and the native buffer is released by the
    // marshaler, so callers own only the managed copy.
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    // The value is passed in only. A temporary BSTR is built for the call, and nothing the COM
    // side does to it is copied back into the caller's string.
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set;
  }

  /// <summary>
  /// Read-only flag with no setter, so C# callers can inspect it but cannot change it through this
  /// class.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(24)]
  public virtual extern bool IsPropagated { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(24)] get; }

  [global::System.Runtime.InteropServices.DispId(25)]
  public virtual extern bool IsLinked { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(25)] get; }

  /// <summary>
  /// Read-only string returned as a BSTR and converted the same way as the Name getter.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(23)]
  public virtual extern string LinkedItemName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(23)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

  /// <summary>
  /// Read/write string under dispatch id 5. It marshals exactly like Name, a BSTR on the way out
  /// and an in-only BSTR on the way in.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(5)]
  public virtual extern string NameSuffix
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(5)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(5)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set;
  }

  /// <summary>
  /// Read/write string under dispatch id 6, with the same BSTR marshaling in both directions as
  /// Name.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(6)]
  public virtual extern string Hash
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(6)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(6)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set;
  }

  /// <summary>
  /// Read/write through this public member only. The helper-interface Image further down declares
  /// just a getter, so a caller holding IAQWAObjectCommonHelper cannot assign it.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(13)]
  public virtual extern string Image
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(13)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(13)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set;
  }

  /// <summary>
  /// Only a getter is declared, so this value cannot be assigned from managed code through either
  /// the class or the helper interface.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(14)]
  public virtual extern string SelectedImage
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(14)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
  }

  /// <summary>
  /// Signed 32-bit count, unlike the unsigned ID and NumberOfConnections, so arithmetic mixing
  /// these values needs an explicit conversion.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(15)]
  public virtual extern int ChildrenCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(15)] get; }

  /// <summary>
  /// The first argument is passed in as a plain integer. pDisp is marshaled as an IDispatch
  /// pointer, so a managed object passed here reaches COM through a COM-callable wrapper, and null
  /// is passed as a null interface pointer.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [global::System.Runtime.InteropServices.DispId(19)]
  public virtual extern void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

  /// <summary>
  /// Read/write enum. Writing sends the enum's underlying integer, so any value of that type, named
  /// or not, is forwarded to the COM object as is.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(4)]
  public virtual extern KAQWAUpdateType UpdateType
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(4)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(4)] [param: global::System.Runtime.InteropServices.In] set;
  }

  /// <summary>
  /// Read/write flag. With no MarshalAs attribute, bool on a COM interop member uses the default
  /// COM marshaling, VARIANT_BOOL.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(7)]
  public virtual extern bool ShowIfBetaOnly
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(7)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(7)] [param: global::System.Runtime.InteropServices.In] set;
  }

  /// <summary>
  /// Read-only enum state, cast from the integer the COM side returns, so unnamed values can appear
  /// here as they can for Class.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(20)]
  public virtual extern KAQWAIconState UptoDateState { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(20)] get; }

  /// <summary>
  /// Read-only flag under dispatch id 21, mirrored by the explicit helper member with the same id.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(21)]
  public virtual extern bool IsAnalysisSpecific { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(21)] get; }

  /// <summary>
  /// Read-only flag under dispatch id 22, also mirrored in the helper block.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(22)]
  public virtual extern bool IsHiddenFromTree { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(22)] get; }

  /// <summary>
  /// The index is passed in by value and the result comes back as a VARIANT (UnmanagedType.Struct
  /// on object), converted to a boxed managed value or a COM object wrapper. Callers must therefore
  /// cast the object to the type they expect.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [global::System.Runtime.InteropServices.DispId(17)]
  [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
  public virtual extern object get_Children([global::System.Runtime.InteropServices.In] int i);

  /// <summary>
  /// Dispatch id 101 falls outside the ids shared with the helper block, and this member has no
  /// explicit helper counterpart.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(101)]
  public virtual extern uint NumberOfConnections { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(101)] get; }

  /// <summary>
  /// From here on, members are explicit implementations of IAQWAObjectCommonHelper. They are
  /// reached only through a reference typed as that interface, and each reuses the dispatch id of
  /// the public member with the same name.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(11)]
  extern uint IAQWAObjectCommonHelper.ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(11)] get; }

  [global::System.Runtime.InteropServices.DispId(12)]
  extern KAQWAClassID IAQWAObjectCommonHelper.Class { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(12)] get; }

  /// <summary>
  /// Same dispatch id and BSTR marshaling as the public Name, so both paths reach the same COM
  /// property.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(1)]
  extern string IAQWAObjectCommonHelper.Name
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set;
  }

  /// <summary>
  /// Helper-interface view of IsPropagated, read-only as on the class.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(24)]
  extern bool IAQWAObjectCommonHelper.IsPropagated { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(24)] get; }

  [global::System.Runtime.InteropServices.DispId(25)]
  extern bool IAQWAObjectCommonHelper.IsLinked { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(25)] get; }

  /// <summary>
  /// Helper-interface view of LinkedItemName, returned as a BSTR.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(23)]
  extern string IAQWAObjectCommonHelper.LinkedItemName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(23)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

  /// <summary>
  /// Helper-interface view of NameSuffix, read/write with BSTR in both directions.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(5)]
  extern string IAQWAObjectCommonHelper.NameSuffix
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(5)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(5)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set;
  }

  /// <summary>
  /// Helper-interface view of Hash, read/write with the same marshaling as the public Hash.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(6)]
  extern string IAQWAObjectCommonHelper.Hash
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(6)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(6)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set;
  }

  /// <summary>
  /// Only a getter is declared here, so assigning Image requires the public member on the class
  /// rather than this interface.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(13)]
  extern string IAQWAObjectCommonHelper.Image { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(13)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

  /// <summary>
  /// Helper-interface view of SelectedImage, read-only as on the class.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(14)]
  extern string IAQWAObjectCommonHelper.SelectedImage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(14)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

  /// <summary>
  /// Helper-interface view of ChildrenCount, still a signed int.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(15)]
  extern int IAQWAObjectCommonHelper.ChildrenCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(15)] get; }

  /// <summary>
  /// Carries no DispId attribute, unlike most members above. The getter is declared as BSTR
  /// explicitly, while the setter has no MarshalAs, so its string uses the default COM interop
  /// string marshaling, which is BSTR.
  /// </summary>
  public virtual extern string Visibility
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set;
  }

  /// <summary>
  /// Helper-interface view of ButtonPress, with the same in-only integer and IDispatch marshaling
  /// of pDisp as the public method.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [global::System.Runtime.InteropServices.DispId(19)]
  extern void IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

  /// <summary>
  /// Helper-interface view of UpdateType, read/write under dispatch id 4.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(4)]
  extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(4)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(4)] [param: global::System.Runtime.InteropServices.In] set;
  }

  /// <summary>
  /// Helper-interface view of ShowIfBetaOnly, read/write under dispatch id 7.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(7)]
  extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(7)] get;
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(7)] [param: global::System.Runtime.InteropServices.In] set;
  }

  /// <summary>
  /// Helper-interface view of UptoDateState, read-only enum under dispatch id 20.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(20)]
  extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(20)] get; }

  /// <summary>
  /// Helper-interface view of IsAnalysisSpecific.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(21)]
  extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(21)] get; }

  /// <summary>
  /// Helper-interface view of IsHiddenFromTree.
  /// </summary>
  [global::System.Runtime.InteropServices.DispId(22)]
  extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(22)] get; }

  /// <summary>
  /// Read-only unsigned value declared without a DispId attribute, and with no counterpart in the
  /// helper block.
  /// </summary>
  public virtual extern uint ParentID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
