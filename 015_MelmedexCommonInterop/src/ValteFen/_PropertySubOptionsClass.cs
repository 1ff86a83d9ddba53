/*
 * Wraps a COM collection of IPropertySubOption items that implements IPropertySubOptions, the
 * interface _PropertyOptionClass.SubOptions returns. Every member is an extern stub forwarded to
 * the native object. It has the same Count, get_Item, LastItem, Add, Remove, Insert and Clear
 * members as _PropertyOptionsClass, but no Clone or Equals.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("015Cba77-B685-411A-878B-969F9469CA7F"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _PropertySubOptionsClass : IPropertySubOptions, ITemplatedCollection
    {
        [DispId(1)]
        public virtual extern uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Clear();
        /// <summary>
        /// As in _PropertyOptionsClass, item access is a method taking an unsigned index, not an
        /// indexer.
        /// </summary>
        [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IPropertySubOption get_Item(uint Index);

        [DispId(4)]
        public virtual extern IPropertySubOption LastItem { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] IPropertySubOption newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] IPropertySubOption newVal);
        /// <summary>
        /// Insert takes the unsigned position first and the item second. The native collection
        /// decides which positions it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IPropertySubOption pVal);
    }
}
