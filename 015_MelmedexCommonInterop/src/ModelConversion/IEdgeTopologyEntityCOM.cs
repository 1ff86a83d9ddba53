using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Edge topology interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("91b5544c-7bc9-42e5-985a-ef271a46d243")]
  public interface IEdgeTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
  {
    /// <summary>
    /// Save TopologyEntity to IStream.
    /// </summary>
    /// <param name="pObj">The object to save to</param>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void SaveTo([In, MarshalAs(UnmanagedType.IUnknown)] Object pObj);

    /// <summary>
    /// Resume this TopologyEntity from an IStream.
    /// </summary>
    /// <param name="pObj">The object to read from</param>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void ResumeFrom([In, MarshalAs(UnmanagedType.IUnknown)] Object pObj);

    /// <summary>
    /// ID of this topology entity
    /// </summary>
    new int Id
    {
      // The inherited members are redeclared here so that VertexTopologyEntities and the mesh-edge
      // methods land in the slots after them.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Type of this topology entity
    /// </summary>
    new TopologyEntityType EntityType
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Persistent identifier of the topology entity
    /// </summary>
    new string PersistentId
    {
      // The value is marshalled as a BSTR in both directions.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// Get shared topology data
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);

    /// <summary>
    /// Set shared topology data
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);

    /// <summary>
    /// Collection of vertex topologies
    /// </summary>
    ITopologyEntityCollCOM VertexTopologyEntities
    {
      // The vertex collection is returned as a COM interface pointer.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Get edge mesh nodes
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    void GetMeshEdges(out int pCount, [Out] IntPtr pMeshEdges);

    /// <summary>
    /// Clears existing and assigns new mesh edges
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetMeshEdges([In] int iCount, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] MeshEdge[] meshEdges);
  }
}
