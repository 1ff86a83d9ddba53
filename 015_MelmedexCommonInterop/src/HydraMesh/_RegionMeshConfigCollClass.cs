/*
 * Wraps a COM coclass holding IRegionMeshConfig objects that can be reached by numeric id or by
 * position. Every member is an extern call that the runtime sends to the COM object, so the C#
 * side stores no state. The cursor moved by IterReset and IterNext and read by IsIterValid and
 * CurrentItem lives in that object, so every caller of one instance shares it.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// ClassInterface value 0 is ClassInterfaceType.None, so no class interface is generated and
    /// callers use IRegionMeshConfigColl or IBaseMeshColl; new on this class creates the COM object
    /// registered under this Guid.
    /// </summary>
    [ComImport, Guid("f0f4a627-d490-4bfd-be6a-b47961eb5d31"), TypeLibType((short) 0x2), ClassInterface((short) 0)]
    public class _RegionMeshConfigCollClass : IRegionMeshConfigColl, IBaseMeshColl
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Count(out uint iNumItems);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.U4)] uint id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void IterReset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void IterNext();
        /// <summary>
        /// Yes/no answers such as isValid and isExist come back as int out parameters, not bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void IsIterValid(out int isValid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl idList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void DoesIdExist([In, MarshalAs(UnmanagedType.U4)] uint id, out int isExist);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMeshConfig ItemById([In, MarshalAs(UnmanagedType.U4)] uint id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMeshConfig CurrentItem();
        /// <summary>
        /// ItemAtIndex takes a position, while ItemById, Remove and DoesIdExist take an id; a loop
        /// index is not an id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMeshConfig ItemAtIndex([In, MarshalAs(UnmanagedType.U4)] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Insert([In, MarshalAs(UnmanagedType.Interface)] IRegionMeshConfig ptrRegMesh);
    }
}
