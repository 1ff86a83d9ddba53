/*
 * Declares the COM dual interface for a collection of IPrincipalRegionMesh objects, addressed by
 * uint id or by index and walked with a cursor. The runtime implements every member, so each call
 * goes to the native collection.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members map to vtable slots in declaration order, so their order must not change.
    /// </summary>
    [Guid("36465d1c-8fc4-4917-a086-0d9f8d151235"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IPrincipalRegionMeshColl : IBaseMeshColl
    {
        /// <summary>
        /// The count is returned through an out parameter instead of a return value.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Count(out uint iNumItems);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] uint id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Clear();
        /// <summary>
        /// IterReset and IterNext take no arguments and return nothing, so the position they move
        /// is kept inside the collection object and read back through IsIterValid and CurrentItem.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IterReset();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IterNext();
        /// <summary>
        /// The result arrives as an int, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void IsIterValid(out int isValid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void IdList([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DoesIdExist([In] uint id, out int isExist);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrincipalRegionMesh ItemById([In] uint id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrincipalRegionMesh CurrentItem();
        /// <summary>
        /// Looks items up by position, while ItemById, DoesIdExist and Remove take the item's uint
        /// id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrincipalRegionMesh ItemAtIndex([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void Insert([In, MarshalAs(UnmanagedType.Interface)] IPrincipalRegionMesh ptrRegMesh);
    }
}
