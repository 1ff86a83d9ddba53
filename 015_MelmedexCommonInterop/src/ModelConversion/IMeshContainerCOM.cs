using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Mesh container interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("000da702-1bdb-46b9-b25d-77084f6a22d5")]
  public interface IMeshContainerCOM : IMeshProviderCOM
  {
    /// <summary>
    /// Nodes
    /// </summary>
    new IMeshNodeEnumeratorCOM Nodes
    {
      // These four members restate IMeshProviderCOM in the same order, so the vtable of this
      // container begins with the provider slots and can be used as a provider.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Elements
    /// </summary>
    new IMeshElementEnumeratorCOM Elements
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Max node Id
    /// </summary>
    new int MaxNodeId
    {
      // MaxNodeId is the largest node id, not the node count; ids may be sparse, so use the
      // enumerator's Count to size per-node buffers.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Max Element Id
    /// </summary>
    new int MaxElementId
    {
      // MaxElementId is the largest element id, not the element count.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Reserve memory for nodes and elements
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reserve([In] int iMaxNodeCapacity, [In] int iMaxElemCapacity);

    /// <summary>
    /// Add or Update nodes
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddOrUpdateNodes([In] int iNumNodes, [In] ref MeshNode pNodes);

    /// <summary>
    /// Add or Update elements
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddOrUpdateElements([In] int iNumElements, [In] ref MeshElement pElements);

    /// <summary>
    /// Get Mesh Nodes
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    MeshNode GetNode([In] int iNodeId);

    /// <summary>
    /// Get Mesh Elements
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    MeshElement GetElement([In] int iElemId);

    /// <summary>
    /// Get Mesh elements of a specific type
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    void GetElementsByType([In] int iElemType, out int pNumElements, [Out] IntPtr ppElements);

    /// <summary>
    /// Clear mesh
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clear();
  }
}
