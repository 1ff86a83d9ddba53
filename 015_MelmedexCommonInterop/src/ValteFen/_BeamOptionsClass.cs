/*
 * Wraps a creatable COM collection of IBeamOption items, reachable through IBeamOptions and
 * ITemplatedCollection. Items are read by unsigned position through get_Item, with Count and
 * LastItem, and changed through Add, Insert, Remove and Clear. Clone and Equals each take another
 * IBeamOptions. Every member forwards to the COM object through the runtime.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("d5744251-e8a3-4dfc-9332-71a5f47c8623"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _BeamOptionsClass : IBeamOptions, ITemplatedCollection
    {
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Indexing is a plain method rather than a C# indexer, and the index is unsigned. Casting
        /// -1 gives 4294967295, which the COM object receives unchanged, and the valid range is
        /// decided there.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBeamOption get_Item(uint Index);

        [DispId(4)]
        public virtual extern IBeamOption LastItem { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] IBeamOption newVal);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] IBeamOption newVal);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] IBeamOptions pVal);

        /// <summary>
        /// This is an overload, not an override of object.Equals, so it applies only to arguments
        /// typed as IBeamOptions.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([In, MarshalAs(UnmanagedType.Interface)] IBeamOptions pOtherInterface);

        /// <summary>
        /// The position comes first and the item second, and the position is a uint like the one
        /// get_Item takes.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IBeamOption pVal);
    }
}
