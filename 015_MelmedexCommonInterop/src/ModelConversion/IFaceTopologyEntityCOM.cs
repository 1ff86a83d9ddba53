using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Face topology interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("ada45f52-6f10-424f-8bf2-c40542a23e84")]
  public interface IFaceTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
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
      // The inherited members are redeclared here so that EdgeTopologyEntities and the mesh-face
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
    /// Collection of edge topologies
    /// </summary>
    ITopologyEntityCollCOM EdgeTopologyEntities
    {
      // The edge collection is returned as a COM interface pointer.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Get face mesh nodes
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    void GetMeshFaces(out int pCount, [Out] IntPtr pMeshFaces);

    /// <summary>
    /// Clears existing and assigns new mesh faces
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetMeshFaces([In] int iCount, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] MeshFace[] meshFaces);
  }
}
