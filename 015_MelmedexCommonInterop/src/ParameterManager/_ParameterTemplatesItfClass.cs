/*
 * Wraps a creatable COM object that holds templates, reached through IParameterTemplatesItf.
 * AddTemplate, ResumeTemplate and ResumeTemplateXML each return an IParameterTemplateItf pointer,
 * taking no input, an IUnknown pointer or a BSTR respectively. The indexer and Count read from the
 * collection. Unlike the sibling collections, Count here sits at DispId 4 and Clear comes before
 * Remove, so late-bound code must use these numbers rather than assume the other collections'
 * layout.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>42c08658-4b05-4420-a35c-e5fa5b6431e1</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("42c08658-4b05-4420-a35c-e5fa5b6431e1")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _ParameterTemplatesItfClass : Melmedex.Common.Interop.ParameterManager.IParameterTemplatesItf {

    /// <summary>
    /// The default member takes its selector as a VARIANT: a boxed int 0 crosses as VT_I4 holding
    /// 0, and a string crosses as VT_BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispId(0)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterTemplateItf this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vt0BasedIdxOrId] {
      [System.Runtime.InteropServices.DispId(0)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// AddTemplate takes no arguments. The returned template's values are set afterwards through
    /// setters such as LowerBound on the interface it returns.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterTemplateItf AddTemplate();

    /// <summary>
    /// Clear is DispId 2 here, where the parameter set collections use 4.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Clear();

    /// <summary>
    /// Remove's VARIANT argument follows the same form as the indexer's.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vt0BasedIdxOrId);

    /// <summary>
    /// Count is DispId 4 here, not 1 as in the parameter set collections.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern int Count {
      [System.Runtime.InteropServices.DispId(4)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// pUnk is marshalled as a bare IUnknown pointer, so any COM object can be passed. A managed
    /// object can also be passed, exposed by the runtime through a COM callable wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterTemplateItf ResumeTemplate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUnk);

    /// <summary>
    /// This also returns an IParameterTemplateItf, but takes its input as a BSTR string instead of
    /// an object pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterTemplateItf ResumeTemplateXML([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsXMLStr);
  }
}
