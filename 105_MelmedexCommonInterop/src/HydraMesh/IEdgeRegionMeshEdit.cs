/*
 * Declares the COM interface that edits an edge region mesh: it links and unlinks nodes and edge
 * elements by single id, by an IAnsMINTColl of ids, or by type, clears the mesh, and adds or
 * removes attributes. Being IUnknown-based, calls bind early through the vtable, so member order
 * fixes each slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Melmedex.ComponentSystem.Interop;


namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// The runtime lays out slots in declaration order after IUnknown's three methods, so inserting
    /// or reordering members here shifts every later slot away from the native interface.
    /// </summary>
    [ComImport]
    [Guid("2f1cee80-bcb0-40f8-9ff6-7e47fcc00cd5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]    
    public interface IEdgeRegionMeshEdit
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void LinkNode([In] ulong iNodeId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void LinkNodeByColl([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodalIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void UnlinkNode([In] ulong iNodeId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void UnlinkNodeByColl([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void UnlinkNodeByType([In] NodeTypeEnum nodeType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void LinkEdgeElem([In] ulong iElemId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        void LinkEdgeElemByColl([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        void UnlinkEdgeElem([In] ulong iElemId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        void UnlinkEdgeElemByColl([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        void UnlinkEdgeElemByType([In] EdgeElemTypeEnum elemType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void ClearMesh([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
        void AddAttribute([In] ref _MeshAttributeInfo piAttributeInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        void RemoveAttribute([In] MeshAttributeIdEnum attrId);
    }
}
