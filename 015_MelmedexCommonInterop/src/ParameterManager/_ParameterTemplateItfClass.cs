/*
 * Wraps a creatable COM object through IParameterTemplateItf, exposing two double bounds and a
 * ParameterAccess value for reading and writing, plus a read-only ID. Each accessor is a separate
 * call into the COM object, and nothing is cached here.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>1b4f3150-c6f1-4360-a1d8-427351ddb080</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("1b4f3150-c6f1-4360-a1d8-427351ddb080")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _ParameterTemplateItfClass : Melmedex.Common.Interop.ParameterManager.IParameterTemplateItf {

    /// <summary>
    /// LowerBound and UpperBound are separate properties with separate setters, so setting both
    /// takes two calls. Both values cross as 64-bit doubles and are not compared on this side.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern double LowerBound {
      [System.Runtime.InteropServices.DispId(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // The setter passes value as an [In] double, so nothing is copied back to the caller.
      [System.Runtime.InteropServices.DispId(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern double UpperBound {
      [System.Runtime.InteropServices.DispId(2)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(2)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// The ParameterAccess enum crosses as its underlying integer, so a value cast from an int
    /// outside the named members is still sent.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern Melmedex.Common.Interop.parameteraccess.ParameterAccess ParameterAccess {
      [System.Runtime.InteropServices.DispId(3)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(3)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// ID has only a getter, so a template's ID cannot be set through this class.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern string ID {
      [System.Runtime.InteropServices.DispId(4)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }
}
