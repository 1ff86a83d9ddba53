using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.HydraMesh;
namespace Melmedex.Common.Interop.HydraMesh;

/// <summary>
/// IPrincipalRegionMeshColl Interface
/// Collectionof principal regions
/// </summary>
[Guid("36465d1c-8fc4-4917-a086-0d9f8d151235")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public partial interface IPrincipalRegionMeshColl : IBaseMeshColl
{
    /// <summary>
    /// Number(size) of principal regions
    /// </summary>
    [DispId(1)]
    void Count(
            [Out] out System.UInt32 iNumItems);

    /// <summary>
    /// Remove a PrincipalRegionMeshtype entity from the principal region meshThe method erases the entire PrincipalRegionMeshobject data as well
    /// </summary>
    [DispId(2)]
    void Remove(
            [In] System.UInt32 id);

    /// <summary>
    /// Clear the entire collection of PrincipalRegionMesh of a mesh
    /// </summary>
    [DispId(3)]
    void Clear();

    /// <summary>
    /// Reset iterator
    /// </summary>
    [DispId(4)]
    void IterReset();

    /// <summary>
    /// Move iterator to the next object in the collection
    /// </summary>
    [DispId(5)]
    void IterNext();

    /// <summary>
    /// Check if iterator is valid
    /// </summary>
    [DispId(6)]
    void IsIterValid(
            [Out] out System.Int32 isValid);

    /// <summary>
    /// Gets all ID's 
    /// </summary>
    [DispId(7)]
    void IdList(
            [MarshalAs(UnmanagedType.Interface), Out] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);

    /// <summary>
    /// Returns if an ID already exists
    /// </summary>
    [DispId(8)]
    void DoesIdExist(
            [In] System.UInt32 id, 
            [Out] out System.Int32 isExist);

    /// <summary>
    /// Search for a PrincipalRegionMeshtype entity by principal region ID
    /// </summary>
    [DispId(10)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrincipalRegionMesh? ItemById(
            [In] System.UInt32 id);

    /// <summary>
    /// Get the object pointed by the current iterator
    /// </summary>
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrincipalRegionMesh CurrentItem();

    /// <summary>
    /// Get the object pointed by the current index
    /// </summary>
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrincipalRegionMesh? ItemAtIndex(
            [In] System.UInt32 index);

    /// <summary>
    /// Add a prinicipal region to the collection
    /// </summary>
    [DispId(13)]
    void Insert(
            [In, MarshalAs(UnmanagedType.Interface)] IPrincipalRegionMesh ptrRegMesh);

}
