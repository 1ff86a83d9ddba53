namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps a COM collection of IUniqueSet items that also works with foreach, because it
    /// implements IEnumerable over the native enumerator. Items are counted with Count, read
    /// through the default indexer, and changed with Add, Remove and Clear.
    /// </summary>
    [ComImport, TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), Guid("D6105F8B-3E5F-451F-8055-B66E26B38FCB")]
    public class _UniqueSetsClass : IUniqueSets, IEnumerable
    {
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// DispId 0 marks the default member, so late-bound clients can index the collection
        /// directly. The index is unsigned.
        /// </summary>
        [DispId(0)]
        public virtual extern IUniqueSet this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the IEnumVARIANT that
        /// the COM object returns in a managed IEnumerator, which is what lets foreach walk this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IUniqueSet piParam);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] IUniqueSet piParam);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Clear();
    }
}
