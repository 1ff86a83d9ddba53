/*
 * Wraps a creatable COM object through IStringTypeItf. It holds one string property that crosses
 * as a BSTR, with a read-only AttributeValueType beside it. The shape matches the pointer-valued
 * wrapper, with a string in place of IUnknown.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>5e9786d7-056e-4244-ae41-23b1457626a2</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("5e9786d7-056e-4244-ae41-23b1457626a2")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _StringTypeItfClass : Melmedex.Common.Interop.ParameterManager.IStringTypeItf {

    /// <summary>
    /// Reads convert the returned BSTR to a managed string, and a null BSTR gives null.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern string StringValue {
      [System.Runtime.InteropServices.DispId(1)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes send the managed string as a newly allocated BSTR, and null crosses as a null BSTR.
      [System.Runtime.InteropServices.DispId(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// AttributeValueType is read-only, at the same DispId 2 as the pointer-valued wrapper's
    /// property of the same name.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern Melmedex.Common.Interop.attributetypes.Types AttributeValueType {
      [System.Runtime.InteropServices.DispId(2)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }
}
