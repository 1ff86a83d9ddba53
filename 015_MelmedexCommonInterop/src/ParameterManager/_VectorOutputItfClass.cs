/*
 * Wraps a creatable COM object through IVectorOutputItf. It holds one IArrayItf pointer that can
 * be read and written, plus read-only Nature and Access enums. Setting Array hands the COM object
 * an interface pointer to keep, and reading it returns one wrapped by the runtime.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>980b6aea-2202-4510-8aa5-e2b10118e491</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("980b6aea-2202-4510-8aa5-e2b10118e491")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _VectorOutputItfClass : Melmedex.Common.Interop.ParameterManager.IVectorOutputItf {

    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IArrayItf Array {
      // A read returns an IArrayItf runtime callable wrapper, or null for a null pointer.
      [System.Runtime.InteropServices.DispId(1)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Assigning a managed object that implements IArrayItf passes a COM callable wrapper
      // pointer, so the COM object's calls on it run managed code.
      [System.Runtime.InteropServices.DispId(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      set;
    }

    /// <summary>
    /// Nature and Access here use DispIds 2 and 3, not the 13 and 14 of the usability wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern Melmedex.Common.Interop.parameternature.ParameterNature Nature {
      [System.Runtime.InteropServices.DispId(2)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern Melmedex.Common.Interop.parameteraccess.ParameterAccess Access {
      [System.Runtime.InteropServices.DispId(3)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }
}
