/*
 * Wraps a creatable COM object through IPointerTypeItf. It holds one IUnknown-valued property that
 * can be read and written, alongside a read-only AttributeValueType reported as the Types enum.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>8d85c24f-f009-4712-88c6-1d30166d33e5</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("8d85c24f-f009-4712-88c6-1d30166d33e5")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _PointerTypeItfClass : Melmedex.Common.Interop.ParameterManager.IPointerTypeItf {

    /// <summary>
    /// The value crosses as a bare IUnknown pointer, so the caller gets back a plain object wrapper
    /// and must cast it to the interface it needs.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern object UnknownValue {
      [System.Runtime.InteropServices.DispId(1)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Setting it passes an IUnknown pointer. A managed object is exposed through a COM callable
      // wrapper so the COM object can hold it, and null crosses as a null pointer.
      [System.Runtime.InteropServices.DispId(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      set;
    }

    /// <summary>
    /// AttributeValueType has no setter, so its value is reported by the COM object and not chosen
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern Melmedex.Common.Interop.attributetypes.Types AttributeValueType {
      [System.Runtime.InteropServices.DispId(2)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }
}
