using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.HydraMesh;
namespace Melmedex.Common.Interop.HydraMesh;

/// <summary>
/// IPrincipalRegionMeshEdit Interface
/// This interface is designed for Authoring part. Used for meshing.Users are not expected to make use of this interface. It provides data management methods for joint, node,element, quadrature data, cut-plane data, line probe data and so onFor all the methods, exception will be throw at meshimportanceUCM_LOCKED_BODY_IMPORTANCE_CRITICALto notify that user has attempted to modify data, since it's read only access
/// </summary>
[Guid("0e4940ce-53ca-4698-a75f-892f987579d7")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public partial interface IPrincipalRegionMeshEdit
{
    /// <summary>
    /// Link a node to principal region
    /// </summary>
    [DispId(1)]
    void LinkNode(
            [In] System.UInt64 iNodeId);

    /// <summary>
    /// insert an array of nodal id
    /// </summary>
    [DispId(2)]
    void LinkNodeByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodalIdList);

    /// <summary>
    /// Unlink a node to principal region
    /// </summary>
    [DispId(3)]
    void UnlinkNode(
            [In] System.UInt64 iNodeId);

    /// <summary>
    /// Unlink an array of nodal ids
    /// </summary>
    [DispId(4)]
    void UnlinkNodeByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList);

    /// <summary>
    /// Unlink nodes of the same type
    /// </summary>
    [DispId(5)]
    void UnlinkNodeByType(
            [In] Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType);

    /// <summary>
    /// Link a volume element to principal region
    /// </summary>
    [DispId(10)]
    void LinkVolElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// Insert a buffer of volume element
    /// </summary>
    [DispId(11)]
    void LinkVolElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

    /// <summary>
    /// Unlink a volume element id
    /// </summary>
    [DispId(12)]
    void UnlinkVolElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// Unlink a buffer of volume element
    /// </summary>
    [DispId(13)]
    void UnlinkVolElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

    /// <summary>
    /// Unlink all volume element with same element type
    /// </summary>
    [DispId(14)]
    void UnlinkVolElemByType(
            [In] Melmedex.Common.Interop.HydraMesh.VolElemTypeEnum elemType);

    /// <summary>
    /// Link a face element
    /// </summary>
    [DispId(20)]
    void LinkFaceElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// Link a buffer of face element
    /// </summary>
    [DispId(21)]
    void LinkFaceElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

    /// <summary>
    /// Unlink a face element id
    /// </summary>
    [DispId(22)]
    void UnlinkFaceElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// Unlink a buffer of face element
    /// </summary>
    [DispId(23)]
    void UnlinkFaceElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

    /// <summary>
    /// Unlink all face element with same element type
    /// </summary>
    [DispId(24)]
    void UnlinkFaceElemByType(
            [In] Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType);

    /// <summary>
    /// Link an edge element
    /// </summary>
    [DispId(30)]
    void LinkEdgeElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// Insert a buffer of edge element
    /// </summary>
    [DispId(31)]
    void LinkEdgeElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

    /// <summary>
    /// Unlink an edge element id
    /// </summary>
    [DispId(32)]
    void UnlinkEdgeElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// Unlink a buffer of edge element
    /// </summary>
    [DispId(33)]
    void UnlinkEdgeElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

    /// <summary>
    /// Unlink all edge element with same element type
    /// </summary>
    [DispId(34)]
    void UnlinkEdgeElemByType(
            [In] Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType);

    /// <summary>
    /// Link virtual element
    /// </summary>
    [DispId(40)]
    void LinkAuxElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// Insert buffer of virtual element
    /// </summary>
    [DispId(41)]
    void LinkAuxElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

    /// <summary>
    /// unlink virtual element
    /// </summary>
    [DispId(42)]
    void UnlinkAuxElem(
            [In] System.UInt64 iElemId);

    /// <summary>
    /// unlink buffer of virtual element
    /// </summary>
    [DispId(43)]
    void UnlinkAuxElemByColl(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

    /// <summary>
    /// Unlink all virtual element with same elemtype
    /// </summary>
    [DispId(44)]
    void UnlinkAuxElemByType(
            [In] Melmedex.Common.Interop.HydraMesh.AuxElemTypeEnum elemType);

    /// <summary>
    /// Build additional mesh info:mesh info include: element adjacency, falt to build dynamic mesh.Once we are done with modifying mesh data(nodal/element), we need tocall this method to tell system to compute the mesh.Force "Forced Update": update all node or element info without considering inupdated node or element. In general, user is not supposed to define forceUpdate to true.Check LockMesh() for details about how to use FinalizeMeshData efficiently.
    /// </summary>
    [DispId(50)]
    void FinalizeMeshData(
            [In] System.Boolean isForceNodeUpdate, 
            [In] System.Boolean isForceElemUpdate);

    /// <summary>
    /// Clear mesh: erase mesh according to the given option
    /// </summary>
    [DispId(51)]
    void ClearMesh(
            [In] Melmedex.Common.Interop.HydraMesh.ClearMeshEnum eClearOpt = Melmedex.Common.Interop.HydraMesh.ClearMeshEnum.CLEAR_ALL);

    /// <summary>
    /// Add a new attribute
    /// </summary>
    [DispId(52)]
    void AddAttribute(
            [In] ref Melmedex.Common.Interop.HydraMesh.MeshAttributeInfo piAttributeInfo);

    /// <summary>
    /// Remove an attribute
    /// </summary>
    [DispId(53)]
    void RemoveAttribute(
            [In] Melmedex.Common.Interop.HydraMesh.MeshAttributeIdEnum attrId);

}
