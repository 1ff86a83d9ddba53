/*
 * Declares a read-only IUnknown COM view of a mesh: enumerators over its nodes and elements, plus
 * the highest node and element ids. IModelCreatorCOM takes it in CreatePmFromMeshProvider, and
 * IMeshContainerCOM extends it with write access.
 */
using System;
using Ans.ComponentSystem.Interop;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Mesh provider interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("7fff4608-9abb-4a5c-8128-c642caef3042")]
  public interface IMeshProviderCOM
  {
    /// <summary>
    /// Nodes
    /// </summary>
    IMeshNodeEnumeratorCOM Nodes
    {
      // The getter returns a COM interface; walk it with Reset, Next and Current from
      // IMeshNodeEnumeratorCOM.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Elements
    /// </summary>
    IMeshElementEnumeratorCOM Elements
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Max Node Id
    /// </summary>
    int MaxNodeId
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Max Element Id
    /// </summary>
    int MaxElementId
    {
      // The member order here sets the vtable slots that IMeshContainerCOM repeats with new, so
      // reordering these members breaks that interface.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }
  }
}
