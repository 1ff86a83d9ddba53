/*
 * COM interface for a topology entity that belongs to a part. The entity can save itself to a
 * given COM object and resume from one. It exposes an Id, a type and two string ids, links to a
 * master entity with an orientation flag, and lists the topology entities of its body.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



/// <summary>
/// A ComImport interface gets vtable slots only from the members it declares itself, in order. The
/// base interfaces therefore add no slots, and the members below must match the native layout slot
/// for slot.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("34b5f945-f5ad-4eb3-9c1d-d14486133ae1")]
public interface IPartTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveTo([In][MarshalAs(UnmanagedType.IUnknown)] object pObj);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResumeFrom([In][MarshalAs(UnmanagedType.IUnknown)] object pObj);

    int Id
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    TopologyEntityType EntityType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    string PersistentId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    /// <summary>
    /// Both results come back through out parameters: the id of the master entity and whether this
    /// entity is oriented with it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetSharedTopologyData([In]int iMasterTopologyEntityId, [In]bool bOrientedWith);

    string TransferId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    ITopologyEntityCollCOM BodyTopologyEntities
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get;
    }

}
