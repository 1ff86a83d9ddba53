using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Body topology interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("dfaa0b0a-f740-4b43-90b3-49c63f3ee3b6")]
  public interface IBodyTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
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
      // The base interface members are redeclared with new so that this interface lays out its own
      // vtable with them first; moving them would shift every slot below.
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
    /// Body type
    /// </summary>
    BodyTopologyType BodyType
    {
      // BodyType and TransferId come right after the inherited members, and their accessor order
      // fixes the slot numbers of the collections that follow.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      set;
    }
    /// <summary>
    /// Transfer Id
    /// </summary>
    string TransferId
    {
      // TransferId is marshalled as a BSTR, the same as PersistentId.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    /// <summary>
    /// Collection of face topologies
    /// </summary>
    ITopologyEntityCollCOM FaceTopologyEntities
    {
      // FaceTopologyEntities and EdgeTopologyEntities are both typed as the general collection
      // interface.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    /// <summary>
    /// Collection of edge topologies
    /// </summary>
    ITopologyEntityCollCOM EdgeTopologyEntities
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
  }
}
