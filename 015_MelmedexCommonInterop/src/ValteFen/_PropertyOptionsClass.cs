/*
 * Wraps a COM collection of IPropertyOption items behind IPropertyOptions and
 * ITemplatedCollection, and the CLR routes each extern member to the native object that holds the
 * items. Callers read Count, fetch an item by unsigned index through get_Item or take LastItem,
 * and change the list with Add, Insert, Remove and Clear.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4cBE573E-48E6-4678-B222-4B781DC67AAB"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _PropertyOptionsClass : IPropertyOptions, ITemplatedCollection
    {
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Clear();
        /// <summary>
        /// get_Item is a plain method rather than an indexer, so C# callers write get_Item(i). The
        /// returned item is marshaled as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPropertyOption get_Item(uint Index);

        [DispId(4)]
        public virtual extern IPropertyOption LastItem { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] IPropertyOption newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] IPropertyOption newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] IPropertyOptions pVal);
        /// <summary>
        /// Unlike Equals on the single-option classes, this one returns void and hands the
        /// comparison result back through the ref bool argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void Equals([MarshalAs(UnmanagedType.Interface)] IPropertyOptions pOtherPropOpts, ref bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IPropertyOption pVal);
    }
}
