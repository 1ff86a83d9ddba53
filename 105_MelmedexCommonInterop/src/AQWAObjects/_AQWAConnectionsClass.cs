/*
 * Declares a managed wrapper for a COM class, so .NET code can create that object and call its
 * members while the runtime forwards every call to the unmanaged object. No member has a managed
 * body. Each one is extern with InternalCall, so values such as Name, Hash or UpdateType live in
 * the COM object and not in fields here. Most properties appear twice: once as public virtual
 * members and once as explicit IAQWAObjectCommonHelper implementations. Each pair carries the same
 * dispatch ID, so both paths reach the same COM member. Children are fetched one at a time by
 * integer index through get_Children and come back as VARIANT-marshalled objects.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{

  /// <summary>
  /// ComImport marks the class as implemented in COM and identified by the CLSID in GuidAttribute.
  /// Writing new _AQWAConnectionsClass() asks COM to create an object of that CLSID, and it throws
  /// a COMException if the class is not registered. FCanCreate records that instances may be
  /// created. ClassInterfaceType.None means no class interface is generated, so COM clients see the
  /// members only through the interfaces the class implements.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.GuidAttribute("664b60fd-c33a-4993-9ef8-15a9aec5a506")]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _AQWAConnectionsClass : IAQWAConnections, IAQWAObjectCommonHelper
  {

    /// <summary>
    /// Getter only, so the value is decided on the COM side and each read crosses into COM. DispId
    /// 51 is the number late-bound IDispatch callers use, and the explicit helper ID further down
    /// reuses 51, so both paths read the same value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(51)]
    public virtual extern uint ID { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(51)]get; }

    /// <summary>
    /// The integer the COM object returns is taken as KAQWAClassID unchanged. A C# enum can hold
    /// any underlying value, so a value outside the declared members can still appear here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(52)]
    public virtual extern KAQWAClassID Class { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(52)]get; }

    /// <summary>
    /// Strings cross as BSTR in both directions. A null string goes in as a null BSTR, and a null
    /// BSTR coming back becomes null. The setter is marked In, so the value is only copied into COM
    /// and nothing is copied back.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern string Name { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(1)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(1)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }

    /// <summary>
    /// Read-only flag, with no setter here or on the helper form, so only the COM object can change
    /// it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(64)]
    public virtual extern bool IsPropagated { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(64)]get; }

    /// <summary>
    /// Read-only like IsPropagated. Its value comes from the COM object on every read, because
    /// nothing is cached in managed code.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(65)]
    public virtual extern bool IsLinked { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(65)]get; }

    /// <summary>
    /// Read-only BSTR. A null BSTR returned by COM arrives as null rather than an empty string, so
    /// callers comparing it should allow for both.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(63)]
    public virtual extern string LinkedItemName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(63)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }

    /// <summary>
    /// Read-write BSTR using the same marshalling as Name, with DispId 5 shared with the helper
    /// form below.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    public virtual extern string NameSuffix { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(5)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(5)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }

    /// <summary>
    /// Read-write string. Whatever text is assigned is handed to COM as is, and any check or
    /// rejection happens there, surfacing as an exception from the setter.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    public virtual extern string Hash { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(6)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(6)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }

    /// <summary>
    /// The public form can be both read and written. The helper form below has only a getter, so
    /// code holding an IAQWAObjectCommonHelper reference can read the image but cannot set it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(53)]
    public virtual extern string Image { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(53)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(53)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }

    /// <summary>
    /// Read-only in both the public and the helper form.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(54)]
    public virtual extern string SelectedImage { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(54)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }

    /// <summary>
    /// Each read is a separate call into COM. A loop that tests this count on every pass makes one
    /// cross-boundary call per iteration.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(55)]
    public virtual extern int ChildrenCount { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(55)]get; }

    /// <summary>
    /// Read-only count from COM. No member of this class fetches properties by index, so the count
    /// is the only view of them here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(56)]
    public virtual extern int PropertiesCount { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(56)]get; }

    /// <summary>
    /// pDisp is marshalled as an IDispatch pointer, so the object passed must be exposable through
    /// IDispatch. dispid is a plain int passed unchanged. A failing HRESULT from the COM call is
    /// turned into an exception by the runtime, because the method returns void rather than
    /// preserving the signature.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(59)]
    public virtual extern void ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

    /// <summary>
    /// Read-write enum. The setter takes the value In only, and the helper form below shares DispId
    /// 4 and is also writable.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern KAQWAUpdateType UpdateType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(4)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(4)][param: System.Runtime.InteropServices.In]set; }

    /// <summary>
    /// Read-write flag. A set made through the class or through the helper reference reaches the
    /// same COM member via DispId 7.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    public virtual extern bool ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(7)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(7)][param: System.Runtime.InteropServices.In]set; }

    /// <summary>
    /// Read-only enum whose value is produced by the COM object, so it may change between reads
    /// without any managed call setting it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(60)]
    public virtual extern KAQWAIconState UptoDateState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(60)]get; }

    /// <summary>
    /// Read-only flag, DispId 61, matched by the helper form further down.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(61)]
    public virtual extern bool IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(61)]get; }

    /// <summary>
    /// Read-only flag. Like the other getters, it carries no managed logic, so its meaning is
    /// defined entirely by the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(62)]
    public virtual extern bool IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(62)]get; }

    /// <summary>
    /// The return is marshalled as UnmanagedType.Struct, which means a VARIANT, so the object can
    /// be of whatever type the VARIANT holds and callers must test or cast it. i is passed to COM
    /// unchanged. No managed-side range check against ChildrenCount takes place, and an
    /// out-of-range index fails, if at all, inside the COM call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(57)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object get_Children([System.Runtime.InteropServices.In] int i);

    /// <summary>
    /// From here, the explicit IAQWAObjectCommonHelper implementations run when the object is used
    /// through that interface. They are extern too, and each reuses the DispId of its public
    /// counterpart, so both routes land on the same COM member.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(51)]
    extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(51)]get; }

    /// <summary>
    /// Same DispId 52 as the public Class, returning the same enum without any conversion.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(52)]
    extern KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(52)]get; }

    /// <summary>
    /// Unlike Image, the helper form of Name keeps its setter, so the name can be changed through
    /// either reference.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(1)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(1)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }

    /// <summary>
    /// Helper form of IsPropagated, read-only as on the class.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(64)]
    extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(64)]get; }

    [System.Runtime.InteropServices.DispIdAttribute(65)]
    extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(65)]get; }

    /// <summary>
    /// Helper form of LinkedItemName, again a read-only BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(63)]
    extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(63)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }

    /// <summary>
    /// Helper form of NameSuffix, writable here as well.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(5)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(5)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }

    /// <summary>
    /// Helper form of Hash, read-write with the same BSTR marshalling as the public member.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(6)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(6)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }

    /// <summary>
    /// Getter only. Setting Image requires a reference typed as the class or another interface that
    /// exposes the setter.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(53)]
    extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(53)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }

    [System.Runtime.InteropServices.DispIdAttribute(54)]
    extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(54)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }

    /// <summary>
    /// Helper form of ChildrenCount. It goes through DispId 55, just like the public one.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(55)]
    extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(55)]get; }

    [System.Runtime.InteropServices.DispIdAttribute(56)]
    extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(56)]get; }

    /// <summary>
    /// Helper form of ButtonPress, with identical parameter marshalling, so callers may use either
    /// reference with the same arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(59)]
    extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

    /// <summary>
    /// The helper interface keeps both accessors, so UpdateType stays writable through it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    extern KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(4)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(4)][param: System.Runtime.InteropServices.In]set; }

    [System.Runtime.InteropServices.DispIdAttribute(7)]
    extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(7)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(7)][param: System.Runtime.InteropServices.In]set; }

    /// <summary>
    /// Helper form of UptoDateState, read-only like the public member.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(60)]
    extern KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(60)]get; }

    [System.Runtime.InteropServices.DispIdAttribute(61)]
    extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(61)]get; }

    /// <summary>
    /// This is the last of the paired helper members. Each helper member above mirrors a public one
    /// with the same DispId.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(62)]
    extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispIdAttribute(62)]get; }

    /// <summary>
    /// Unlike the members above, this property has no DispIdAttribute. The getter states BStr,
    /// while the setter has no MarshalAs and relies on default string marshalling for COM calls,
    /// which is also BSTR.
    /// </summary>
    public virtual extern string Visibility { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In]set; }

    /// <summary>
    /// Read-only uint of the same type as ID, also without a DispIdAttribute, with its value
    /// supplied by the COM object on each read.
    /// </summary>
    public virtual extern uint ParentID { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
  }
}
