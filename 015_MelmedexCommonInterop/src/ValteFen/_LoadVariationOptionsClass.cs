/*
 * Wraps a COM collection of ILoadVariationOption items with a uint Count, indexed access through
 * get_Item, and the members LastItem, Add, Insert, Remove, Clear, Clone and an Equals overload.
 * Every member is extern and dispatched to the COM object activated from the class GUID, so the
 * server holds the items and no managed list backs this class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    [ComImport]
    [ClassInterface((short)0)]
    [TypeLibType((short)2)]
    [Guid("ef028192-211d-4e1f-b365-e91cc871df1f")]
    public class _LoadVariationOptionsClass : ILoadVariationOptions, ITemplatedCollection
    {
        [DispId(1)]
        public virtual extern uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// get_Item takes a uint index, so a negative int needs an explicit cast, and no managed
        /// range check runs before the call reaches the server.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariationOption get_Item(uint Index);

        [DispId(4)]
        public virtual extern ILoadVariationOption LastItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] ILoadVariationOption newVal);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] ILoadVariationOption newVal);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] ILoadVariationOptions pVal);

        /// <summary>
        /// This Equals overload is chosen only for an argument statically typed as
        /// ILoadVariationOptions; an object-typed argument goes to Object.Equals.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([In][MarshalAs(UnmanagedType.Interface)] ILoadVariationOptions pOtherInterface);

        /// <summary>
        /// Insert takes the uint position before the item. Its index is the only parameter among
        /// Add, Remove, Clone and Insert marked [In].
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] ILoadVariationOption pVal);
    }
}
