/*
 * Declares COM bindings for a model conversion service. These are an output-parameters interface
 * and two coclass wrappers, and the runtime forwards every call on them to native COM objects.
 * Creating either class with new creates the COM object registered under its Guid. The service
 * class's Run takes an inputs object and an outputs object. The outputs object exposes
 * Implementation, WarningMessages and ErrorMessages, plus SaveToFile and ResumeFromFile, which
 * each take a path that crosses as a BSTR.
 */
namespace Melmedex.Common.Interop.ModelConversion.Service
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Because this interface is IUnknown-based, COM binds its members by vtable slot in declaration
  /// order. Each property accessor takes its own slot, so reordering or inserting members here
  /// misaligns every call after that point.
  /// </summary>
  [Guid("b2e3bb38-51d8-4c17-a894-1aaf05fe59ea")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IModelConversionServiceOutputParametersCOM
  {
    uint Implementation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    /// <summary>
    /// The message collections cross as raw IUnknown pointers, so callers get untyped objects and
    /// must cast them to an interface the COM object supports.
    /// </summary>
    object WarningMessages { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
    object ErrorMessages { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResumeFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
  }

  /// <summary>
  /// ClassInterfaceType.None generates no class interface, so the object is reached only through
  /// the interfaces it implements.
  /// </summary>
  [Guid("25f9688b-8489-4a0a-8830-ffbaad29832a")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  public class _ModelConversionServiceCOMClass : IModelConversionServiceCOM
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Run([In, MarshalAs(UnmanagedType.Interface)] IModelConversionServiceInputParametersCOM pInputs, [In, MarshalAs(UnmanagedType.Interface)] IModelConversionServiceOutputParametersCOM pOutputs);
  }

  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("c2b4e3d0-f4f0-4646-b440-7ec1936e7101")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class _ModelConversionServiceOutputParametersCOMClass : IModelConversionServiceOutputParametersCOM
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);

    public virtual extern uint Implementation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    public virtual extern object WarningMessages { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

    public virtual extern object ErrorMessages { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
  }
}
