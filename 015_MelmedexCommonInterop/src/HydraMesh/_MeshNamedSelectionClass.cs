/*
 * Declares a creatable COM class, whose Guid acts as its CLSID, that represents one named
 * selection of mesh ids. Every member is an extern InternalCall with no managed body, so the
 * runtime forwards each access to the COM object through IMeshNamedSelection. The class has no
 * fields, so all state lives in that object. Id lists cross the boundary as IAnsMINTColl
 * interfaces and text as BSTRs. Persistence goes through a stream interface from AnsCoreObjects.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The managed definition of the <c>_MeshNamedSelectionClass</c> class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("20147D42-0C8F-4C8B-B4A1-FF0D0EADC200"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _MeshNamedSelectionClass : Melmedex.Common.Interop.HydraMesh.IMeshNamedSelection
    {
        /// <summary>
        /// Name is marshaled as a BSTR in both directions, so the runtime converts the string on
        /// each get and set. The getter and setter share DispId 1, which lets late-bound callers
        /// see them as one property.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.MeshNSTypeEnum Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// MeshIdList and SecondaryList have the same IAnsMINTColl type, so passing one where the
        /// other is meant still compiles. Only DispId 3 versus 4 tells them apart to late-bound
        /// callers.
        /// </summary>
        [DispId(3)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.IAnsMINTColl MeshIdList
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.IAnsMINTColl SecondaryList
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(5)]
        public virtual extern string NSAttribute
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// RenumberIdList takes the old and new id lists as two separate IAnsMINTColl arguments and
        /// returns nothing. Any effect it has must be read back through the list properties.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RenumberIdList([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl pOldMeshIdList, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl pNewMeshIdList);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IMeshNamedSelection pMeshSelection);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void SaveToStream([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        /// <summary>
        /// LoadFromStream takes a uint file version that SaveToStream does not, so a caller reading
        /// saved data must supply that version itself. The stream is passed in by interface and is
        /// not returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void LoadFromStream([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint iFileVersion);
    }
}
