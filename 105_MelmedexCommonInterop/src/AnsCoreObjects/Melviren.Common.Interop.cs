/*
 * Declares managed views of COM objects for proximity-detection settings and pairs, an error-text
 * holder, and creatable collection, key/value, bounding-box, cancel-flag and stream classes. Every
 * member is an extern or InternalCall stub, so the runtime forwards each call to the underlying
 * COM object. Strings cross as BSTR, object crosses as VARIANT and interfaces cross as COM
 * pointers. Interfaces are bound by GUID and, for early-bound calls, by the order their members
 * are declared; late-bound callers bind by DispId instead. The collections expose DispId 0 as the
 * indexer and DispId -4 as the enumerator, so foreach works on them.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Melmedex.Common.Interop.AnsCoreObjects {
  /// <summary>
  /// Dual interface, so it can be called through its vtable or through IDispatch using the DispIds.
  /// Both the member order and the DispId values must match the COM definition, because inserting
  /// or reordering a member shifts every later vtable slot.
  /// </summary>
  [ComImport]
  [Guid("595ca3bb-feeb-4255-9952-1ea443e0f6e7")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IProximityDetectionSettings {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetPropertyValue([In] int propertyMask);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetPropertyValue([In] int propertyMask, [In] int propertyValue);

    /// <summary>
    /// Each property is a getter and a setter, and each takes its own vtable slot in declaration
    /// order, so a read-write property counts as two slots when matching the COM layout.
    /// </summary>
    [DispId(3)]
    int SelfContact {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The global:: prefix makes the type resolve from the root namespace, so a nested name under
    /// Melmedex.Common.Interop cannot shadow it.
    /// </summary>
    [DispId(4)]
    global::Melmedex.Common.Interop.ProximityDetection._eProximityGrouping EntityGrouping {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(5)]
    int ShellThickness {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The getter returns a COM interface pointer wrapped for managed use, and the setter passes a
    /// collection back to the COM object.
    /// </summary>
    [DispId(6)]
    IAnsUINTColl ConfigurationId {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(6)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(7)]
    double FaceAngleTolerance {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// These two properties carry no DispId, but vtable callers still reach them by position after
    /// FaceAngleTolerance, so moving them changes which slots they occupy.
    /// </summary>
    double EdgeOverlapTolerance {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    double FaceOverlapTolerance {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
  }

  /// <summary>
  /// Dual interface for one named pair. The list properties have getters only, so a pair's source
  /// and target references are assigned through set_SourceReferenceId and set_TargetReferenceId.
  /// </summary>
  [ComImport]
  [Guid("333201ed-873e-42a3-9793-2de75780576e")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IProximityPair {
    [DispId(1)]
    string Name {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(2)]
    IAnsUINTColl SourceReferenceIdList {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(2)]
      get;
    }

    [DispId(3)]
    IAnsUINTColl TargetReferenceIdList {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    [DispId(4)]
    double Distance {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(5)]
    uint SourcePartId {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [DispId(6)]
    uint TargetPartId {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(6)]
      get;
    }

    /// <summary>
    /// This is a method rather than a property because it takes three arguments. The C# compiler
    /// fills in iRefType = 0 at the call site, so a caller that omits it sends 0 to the COM object.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SourceReferenceId([In] uint iPartId, [In] uint iRefId, [In] int iRefType = 0);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_TargetReferenceId([In] uint iPartId, [In] uint iRefId, [In] int iRefType = 0);

    [DispId(9)]
    IAnsUINTColl SourcePartIdList {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(9)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    [DispId(10)]
    IAnsUINTColl TargetPartIdList {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(10)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Takes one reference id as an argument and returns that reference's type as a plain int.
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_ReferenceType([In] uint iRefId);

    [DispId(12)]
    uint SourceReferencesCount {
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Used together with SourceReferencesCount to walk the source references by position. The
    /// index is passed straight to the COM object with no managed-side range check.
    /// </summary>
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint get_SourceReferenceIdByIndex([In] uint index);

    [DispId(14)]
    uint TargetReferencesCount {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(14)]
      get;
    }

    /// <summary>
    /// This is the target-side counterpart of get_SourceReferenceIdByIndex, with
    /// TargetReferencesCount giving the number of entries.
    /// </summary>
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint get_TargetReferenceIdByIndex([In] uint index);
  }

  /// <summary>
  /// The interface inherits IEnumerable so foreach can be used. The new GetEnumerator hides the
  /// inherited one and routes the call to the COM object's enumerator.
  /// </summary>
  [ComImport]
  [Guid("1a79d013-0779-4e98-ae15-cc329ea078cb")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IProximityPairColl : IEnumerable {
    [DispId(1)]
    uint Count {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// DispId 0 makes this indexer the default member, so late-bound callers can index the
    /// collection without naming a member.
    /// </summary>
    [DispId(0)]
    IProximityPair this[[In] uint lNum] {
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// DispId -4 is the standard new-enumerator id. The custom marshaler converts the IEnumVARIANT
    /// returned by COM into a managed IEnumerator.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof (EnumeratorToEnumVariantMarshaler), MarshalCookie = "")]
    new IEnumerator GetEnumerator();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In] [MarshalAs(UnmanagedType.Interface)] IProximityPair dNewVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IProximityPair Find([In] [MarshalAs(UnmanagedType.BStr)] string bsSelName);
  }

  /// <summary>
  /// IUnknown-only interface with no IDispatch, so it has no DispIds and binding depends purely on
  /// the vtable position of LastError's getter and setter.
  /// </summary>
  [Guid("dde1ea2c-2ac9-42b5-bde7-193c47bba660")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport]
  public interface IWBErrorInfo {
    string LastError {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
  }

  /// <summary>
  /// Creatable COM class: evaluating new _AnsBSTRCollClass() creates the COM object registered
  /// under this GUID. ClassInterfaceType.None means no class interface is generated, so calls go
  /// through the implemented interfaces.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("43a758f3-bb74-4a5d-9572-6c4927fb3785")]
  [ComImport]
  public class _AnsBSTRCollClass : IAnsBSTRColl, IEnumerable {
    [DispId(1)]
    public virtual extern uint Count {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// The BSTR returned by COM is converted into a managed string.
    /// </summary>
    [DispId(0)]
    public virtual extern string this[[In] uint lNum] {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof (EnumeratorToEnumVariantMarshaler), MarshalCookie = "")]
    public virtual extern IEnumerator GetEnumerator();

    /// <summary>
    /// The managed string is sent to COM as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void Add([In] [MarshalAs(UnmanagedType.BStr)] string bsNewVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void RemoveAt(uint Index);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Clear();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern uint get_FindItem([In] [MarshalAs(UnmanagedType.BStr)] string bszItem);
  }

  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("92cfab15-b83f-4df5-80be-f7200be74c96")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class _AnsBSTRVARIANTPairClass : IAnsBSTRVARIANTPair {
    [DispId(1)]
    public virtual extern string Key {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// UnmanagedType.Struct marshals the object as a VARIANT, so Value can carry any type a VARIANT
    /// can hold.
    /// </summary>
    [DispId(2)]
    public virtual extern object Value {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Struct)]
      set;
    }
  }

  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("6622080a-c266-4e09-b8a3-18843309f56b")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class _AnsBSTRVARIANTPairCollClass : IAnsBSTRVARIANTPairColl, IEnumerable {
    [DispId(1)]
    public virtual extern uint Count {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Returns an element as an interface pointer rather than a copy, so changes made through it
    /// act on the object the COM collection holds.
    /// </summary>
    [DispId(0)]
    public virtual extern IAnsBSTRVARIANTPair this[[In] uint lNum] {
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof (EnumeratorToEnumVariantMarshaler), MarshalCookie = "")]
    public virtual extern IEnumerator GetEnumerator();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsBSTRVARIANTPair piPart);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void Clear();
  }

  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("6b767a80-9efc-43c5-8ca0-a94f3621a112")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class _AnsBoundingBoxClass : IAnsBoundingBox {
    /// <summary>
    /// Min and Max are each IAnsXYZ interface pointers, and the setters hand an IAnsXYZ object to
    /// the COM side.
    /// </summary>
    [DispId(1)]
    public virtual extern IAnsXYZ Min {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      [DispId(1)]
      set;
    }

    [DispId(2)]
    public virtual extern IAnsXYZ Max {
      [DispId(2)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("2df91d77-5015-4c24-8171-ade8749a136a")]
  [ComImport]
  public class _AnsCancelEventArgsClass : IAnsCancelEventArgs {
    /// <summary>
    /// With no MarshalAs attribute, bool crosses the COM boundary as VARIANT_BOOL by the interop
    /// default.
    /// </summary>
    [DispId(1)]
    public virtual extern bool Cancel {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
  }

  /// <summary>
  /// The class implements a mode and compression interface plus two stream interfaces. Read through
  /// Clone carry no DispIds and serve the stream interfaces by vtable position.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("5228a3ac-49db-4403-81f6-b1f09c648e0a")]
  [ComImport]
  public class _MimeLixressedStreamClass : IMimeLixressedStream, ComDefinedInterfacesLib.IAnsStream, ComDefinedInterfacesLib.IAnsSequentialStream {
    [DispId(1)]
    public virtual extern eMimeLixressedStreamMode Mode {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [DispId(1)]
      set;
    }

    [DispId(2)]
    public virtual extern eMimeLixressionType CompressionType {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// EditorBrowsableState.Never hides Attach from IntelliSense, but callers can still invoke it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Attach();

    /// <summary>
    /// Passes a buffer size to the COM object and returns its int result unchanged.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_SelfTest([In] uint lBuffSize);

    [DispId(5)]
    public virtual extern uint NumCompressionThreads {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(5)]
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    /// <summary>
    /// pv is a reference to a single byte, so a buffer is passed through its first element, with cb
    /// giving the byte count. pcbRead reports how many bytes were actually transferred.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Read(out byte pv, uint cb, out uint pcbRead);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Write(out byte pv, uint cb, out uint pcbWritten);

    /// <summary>
    /// plibNewPosition receives the stream position the COM object reports after the move.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Seek(long dlibMove, long dwOrigin, out ulong plibNewPosition);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetSize(ulong libNewSize);

    /// <summary>
    /// Takes the destination as a COM stream interface. pcbRead and pcbWritten return the two byte
    /// counts the COM object reports.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream pstm, ulong cb, out ulong pcbRead, out ulong pcbWritten);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Commit(long grfCommitFlags);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Revert();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void LockRegion(ulong libOffset, ulong cb, long dwLockType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void UnlockRegion(ulong libOffset, ulong cb, long dwLockType);

    /// <summary>
    /// Fills the caller's ANSSTATSTG structure through the out parameter. grfStatFlag is passed
    /// through unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Stat(out Ans.ComponentSystem.Interop.ANSSTATSTG statStg, [In] uint grfStatFlag);

    /// <summary>
    /// Returns a second stream interface through the out parameter, marshaled as a COM interface
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] out ComDefinedInterfacesLib.IAnsStream ppstm);
  }
}
