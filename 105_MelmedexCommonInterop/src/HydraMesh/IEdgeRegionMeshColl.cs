/*
 * Declares a COM dual interface over a native collection of IEdgeRegionMesh objects keyed by
 * 32-bit ids. Unlike the edge element collection, Count reports through an out uint, and the item
 * lookups return marshalled interface references instead of writing to raw addresses. The
 * iteration members carry no position, so their cursor lives in the native object. The ids come
 * back from IdList as an IAnsUINTColl.
 */
namespace Melmedex.Common.Interop.HydraMesh;

[global::System.Runtime.InteropServices.ComImportAttribute]
[global::System.Runtime.InteropServices.GuidAttribute("11d39bc5-4ba7-4293-bd4b-a50fd647db86")]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IEdgeRegionMeshColl : IBaseMeshColl
{
    /// <summary>
    /// The count arrives through the out uint argument rather than as a return value. A failing
    /// HRESULT is still raised as an exception because PreserveSig is not set.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    void Count([global::System.Runtime.InteropServices.OutAttribute] out uint iNumItems);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    void Remove([global::System.Runtime.InteropServices.InAttribute] uint id);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    void Clear();

    /// <summary>
    /// IterReset, IterNext, IsIterValid and CurrentItem take no index, so they act on a cursor held
    /// by the native collection and shared by all holders of this reference.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    void IterReset();

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    void IterNext();

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    void IsIterValid([global::System.Runtime.InteropServices.OutAttribute] out global::System.Int32 isValid);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    void IdList([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);

    /// <summary>
    /// The existence answer comes back as a raw Int32 flag, not a bool. Testing the id this way
    /// avoids calling ItemById with an id that is not present.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(8)]
    void DoesIdExist([global::System.Runtime.InteropServices.InAttribute] uint id, [global::System.Runtime.InteropServices.OutAttribute] out global::System.Int32 isExist);

    /// <summary>
    /// ItemById, CurrentItem and ItemAtIndex each return an IEdgeRegionMesh marshalled as an
    /// interface pointer of that type. Ids and indexes are both uint here, so a position and a key
    /// cannot be told apart by type, and passing one in place of the other still compiles.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(10)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ItemById([global::System.Runtime.InteropServices.InAttribute] uint id);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(11)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh CurrentItem();

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(12)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ItemAtIndex([global::System.Runtime.InteropServices.InAttribute] uint index);

    /// <summary>
    /// The region mesh is handed over as an IEdgeRegionMesh interface pointer with no id passed
    /// alongside it. This is the only member here that adds to the collection, while Remove and
    /// Clear take items out.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(13)]
    void Insert([global::System.Runtime.InteropServices.InAttribute, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ptrRegMesh);
}
