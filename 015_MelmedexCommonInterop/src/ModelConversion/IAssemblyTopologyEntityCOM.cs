using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Assembly topology interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("3f799f89-aa36-4426-a40f-eb2c4313a827")]
  public interface IAssemblyTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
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
      // The redeclared members here must stay in the same order as in the base interfaces, because
      // a ComImport interface maps its members to vtable slots by declaration order.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Type of this topology entity
    /// </summary>
    new TopologyEntityType EntityType
    {
      // Every accessor needs InternalCall and Runtime so the runtime routes the call through the
      // COM vtable rather than looking for a managed body.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Persistent identifier of the topology entity
    /// </summary>
    new string PersistentId
    {
      // The string crosses as a BSTR, so the native side allocates it and the marshaller copies it
      // and frees the native copy.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      // The setter must stay after the getter, because each accessor takes its own vtable slot in
      // declaration order.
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
    /// Collection of part topologies
    /// </summary>
    ITopologyEntityCollCOM PartTopologyEntities
    {
      // The collection is returned as a COM interface pointer, so the managed wrapper holds a
      // reference to the native object.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
  }
}
