/*
 * Wraps a creatable COM collection of ICAEFace objects with a read-only uint Count, a uint-indexed
 * getter and Add. The members are extern calls forwarded through ICAEFaces and keep DispIds 1, 0
 * and 2 for late binding.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEFacesClass represents COM component CAEFaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c12be499-7fdd-4e0a-8db1-fb7986a37f24")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEFacesClass : ICAEFaces {
        [DispId(1)]
        public virtual extern uint Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 makes the indexer the default member; it has only a getter, so items are added
        /// through Add.
        /// </summary>
        [DispId(0)]
        public virtual extern ICAEFace this[[In] uint lNum] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] ICAEFace piParam);
    }
}
