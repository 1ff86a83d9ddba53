/*
 * Wraps a creatable COM collection of ICAEElement objects that is read through Count and a default
 * indexer and extended with Add. Nothing is stored in managed code; each member is an extern call
 * into the object registered under the Guid below.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEElementsClass represents COM component CAEElements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0b1a34ca-164f-4916-88cc-4355af2b3cfe")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEElementsClass : ICAEElements {
        /// <summary>
        /// Count and the indexer use uint, so neither a negative count nor a negative position can
        /// be expressed.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(0)]
        public virtual extern ICAEElement this[[In] uint lNum] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] ICAEElement piParam);
    }
}
