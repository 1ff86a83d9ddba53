/*
 * Declares a COM collection of cross-section libraries with the same shape as the item collection:
 * an unsigned count and index, a default indexer, a marshalled enumerator for foreach, and add,
 * remove and clear by library reference.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("93BD674D-CDAC-41A1-B028-A30DF563B068"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCrossSectionLibraryCollection : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The indexer returns a library interface, so an element's FamilyNames and item lookups
        /// can be reached straight from the collection.
        /// </summary>
        [DispId(0)]
        IAnsCrossSectionLibrary this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Add and Remove take the library interface itself, not a name or an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsCrossSectionLibrary piLibrary);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IAnsCrossSectionLibrary piLibrary);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
