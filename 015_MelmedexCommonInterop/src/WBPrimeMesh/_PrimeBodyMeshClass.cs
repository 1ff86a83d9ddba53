/*
 * Creatable COM class for one body mesh. Constructing it activates the native object named by its
 * Guid, and every extern member forwards through IPrimeBodyMesh. Node and face queries come in
 * matching sets: a whole index list, a list filtered by a uint ref id, single-index info selected
 * by an enum, and info for a whole IAnsMINTColl of indices.
 */
using Melmedex.Common.Interop.HydraMesh;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPrimeMesh;

[Guid("c4808191-acc3-4e00-ae47-52f9c5334fbe")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
public class _PrimeBodyMeshClass : IPrimeBodyMesh
{
    /// <summary>
    /// The getter and setter are separate native entries, and the setter's value is marshaled
    /// in-only.
    /// </summary>
    public virtual extern uint WBId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern PrimeNodeIdList GetNodeIndexList();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern PrimeNodeIdList GetNodeIndexListByRef([In] uint iRefId);

    /// <summary>
    /// Each call fetches one NodeInfoEnum item for one index. GetNodeInfoColl takes a whole index
    /// list in a single COM call instead of one call per node.
    /// </summary>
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
