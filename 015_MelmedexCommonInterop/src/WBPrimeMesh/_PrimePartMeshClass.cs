/*
 * Creatable COM class for a part mesh, activated through its Guid, with every extern member
 * forwarding through IPrimePartMesh. It adds body-mesh navigation (count, lookup by uint id, id
 * list) to the same WBId property and node and face queries that the body mesh class declares. A
 * caller can therefore query a part as a whole or step down into its bodies.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.HydraMesh;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPrimeMesh;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("fd0d4dae-7128-4b97-9e1a-09d7674425e9")]
[ComImport]
public class _PrimePartMeshClass : IPrimePartMesh
{
    public virtual extern uint WBId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// The count and the id list come from separate calls. GetBodyMesh passes its id to native code
    /// as is, with no managed check against either.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint NumBodyMesh();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IPrimeBodyMesh GetBodyMesh([In] uint id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsUINTColl GetBodyMeshIdList();

    /// <summary>
    /// The result arrives as a PrimeNodeIdList struct holding the corner-node and mid-node
    /// collections as interface pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern PrimeNodeIdList GetNodeIndexList();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern PrimeNodeIdList GetNodeIndexListByRef([In] uint iRefId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern NodeInfo GetNodeInfo(
      [In] uint iNodeIndex,
      [In] NodeInfoEnum eNodeInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern INodeInfoColl GetNodeInfoColl(
      [MarshalAs(UnmanagedType.Interface), In] IAnsMINTColl pNodeIndexList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern PrimeFaceIdList GetFaceIndexList();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern PrimeFaceIdList GetFaceIndexListByRef([In] uint iRefId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern FaceElementInfo GetFaceInfo(
      [In] uint iFaceIndex,
      [In] ElementInfoEnum eElemInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IFaceElemInfoColl GetFaceInfoColl(
      [MarshalAs(UnmanagedType.Interface), In] IAnsMINTColl pFaceIndexList);
}
