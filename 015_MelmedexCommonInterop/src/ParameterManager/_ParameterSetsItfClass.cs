/*
 * Wraps a creatable COM object that holds parameter sets. Constructing it with new makes the
 * runtime create the COM object from the class GUID, and each extern member forwards through
 * IParameterSetsItf. Reads go through the default indexer and Count. AddParameterSet,
 * ResumeParameterSetXML and CreateLegacyParameterSet each return an IParameterSetItf pointer,
 * taking nothing, an XML string with an integer, or two strings respectively. SynchronizeSets
 * sends two strings and gets one back. The class has no fields, so its whole state lives in the
 * COM object.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>61bdf865-85b1-43ad-bd45-0a7bf39be458</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("61bdf865-85b1-43ad-bd45-0a7bf39be458")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _ParameterSetsItfClass : Melmedex.Common.Interop.ParameterManager.IParameterSetsItf {

    /// <summary>
    /// DispId 0 makes this the default member. The VARIANT argument carries a boxed int as VT_I4 or
    /// a string as VT_BSTR, and the result is one parameter set interface pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(0)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vnt0BasedIdxOrId] {
      [System.Runtime.InteropServices.DispId(0)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Each read of Count is a separate COM call that returns a 32-bit integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count {
      [System.Runtime.InteropServices.DispId(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// AddParameterSet takes no arguments, so any settings for the returned set are made through
    /// the IParameterSetItf it hands back.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf AddParameterSet();

    /// <summary>
    /// Remove uses the same VARIANT selector form as the indexer above.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vnt0BasedIdxOrId);

    [System.Runtime.InteropServices.DispId(4)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Clear();

    /// <summary>
    /// bsXML crosses as a BSTR, which holds UTF-16 text. lEncoding is a separate 32-bit integer
    /// passed as is.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf ResumeParameterSetXML([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsXML, [System.Runtime.InteropServices.In] int lEncoding);

    /// <summary>
    /// Both strings go as BSTRs in the order bsCode then bsId. Because they share a type, swapped
    /// arguments still compile.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf CreateLegacyParameterSet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsId);

    /// <summary>
    /// The returned BSTR is converted to a managed string, and a null BSTR from the COM object
    /// arrives as null.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public virtual extern string SynchronizeSets([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsParamSetId, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSetXML);
  }
}
