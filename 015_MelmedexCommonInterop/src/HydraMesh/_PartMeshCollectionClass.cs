/*
 * Declares a creatable COM class for a collection of part meshes that implements
 * IPartMeshCollection from VelmeLia. Every member is an extern call forwarded to the COM object,
 * which holds the items because the class has no fields.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The managed definition of the <c>_PartMeshCollectionClass</c> class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("84B2DB16-6BCC-459C-AA32-AF81F5804358"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _PartMeshCollectionClass : Melmedex.Common.Interop.VelmeLia.IPartMeshCollection
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// get_Item takes an int position, matching the int Count property, and returns an
        /// IPartMesh interface. It is a method rather than an indexer.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IPartMesh get_Item([In] int lNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IPartMesh piMesh);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
