/*
 * Wraps a COM collection of ILoadVariationVariable items that implements both
 * ILoadVariationVariables and ITemplatedCollection. Items cross as COM interface pointers, and
 * every member forwards to the COM object, which keeps the items.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    [Guid("4ef36af2-afd7-4423-a85d-4fc2798e14ff")]
    [ClassInterface(ClassInterfaceType.None), ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _LoadVariationVariablesClass : object, ILoadVariationVariables, ITemplatedCollection
    {
        [DispId(1)]
        public virtual extern uint Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// The index is a uint, so a loop over 0 to Count - 1 must test Count first: when Count is
        /// 0, Count - 1 wraps to uint.MaxValue in unchecked code.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariationVariable get_Item(uint Index);
        [DispId(4)]
        public virtual extern ILoadVariationVariable LastItem
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable newVal);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable newVal);
        /// <summary>
        /// Clone returns void and takes another collection, so any result reaches the caller
        /// through the passed pVal object, not through a return value.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariables pVal);
        /// <summary>
        /// Insert takes the position as an unsigned value passed In only, together with the item as
        /// an interface pointer; the COM object decides which positions it accepts.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable pVal);
    }
}
