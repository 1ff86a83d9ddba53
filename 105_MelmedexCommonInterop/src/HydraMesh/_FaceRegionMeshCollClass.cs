/*
 * Wraps a native COM collection of face-region meshes, and every member is an extern stub
 * forwarded to the COM object. Items are read by region id (ItemById), by position (ItemAtIndex),
 * or through cursor members that take no arguments. The wrapper has no fields, so any cursor
 * position is kept by the COM object, not here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.HydraMesh
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("73bae3e2-3a4e-46c2-82fc-ec34a126e9a0")]
    public class _FaceRegionMeshCollClass : IFaceRegionMeshColl, IBaseMeshColl
    {
        /// <summary>
        /// The count comes back through an out parameter rather than as a return value, so `uint n;
        /// coll.Count(out n);` is the calling form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Count(out uint iNumItems);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void IterReset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void IterNext();

        /// <summary>
        /// The flag arrives as a 32-bit int rather than a bool, so callers compare it numerically.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void IsIterValid(out int isValid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);

        /// <summary>
        /// Reports through an out int, like IsIterValid, instead of returning a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void DoesIdExist([In] uint id, out int isExist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh ItemById([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh CurrentItem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh ItemAtIndex([In] uint index);

        /// <summary>
        /// Takes an IFaceRegionMesh, the same interface ItemById and CurrentItem return, so an item
        /// read from one collection can be inserted into another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void Insert([In][MarshalAs(UnmanagedType.Interface)] IFaceRegionMesh ptrRegMesh);
    }
}
