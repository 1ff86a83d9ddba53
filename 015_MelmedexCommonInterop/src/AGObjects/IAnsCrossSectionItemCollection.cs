/*
 * Declares a COM collection of cross-section items with a count, an indexer, enumeration, and add,
 * remove and clear by item reference. Because it extends IEnumerable, C# foreach works over it
 * through the marshalled enumerator.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DD641662-2A31-4938-9DF7-FC33F17AAE89"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCrossSectionItemCollection : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DispId 0 makes the indexer the default member. Its index and Count are unsigned, so a
        /// loop counter must be a uint or be cast.
        /// </summary>
        [DispId(0)]
        IAnsCrossSectionItem this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 is the standard enumerator ID, and the custom marshaler wraps the native
        /// IEnumVARIANT as a managed IEnumerator.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsCrossSectionItem piItem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IAnsCrossSectionItem piItem);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
