using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// COM interface for a collection of LoadVariation objects.
    /// Provides Count, Clear, get_Item, LastItem, Library, Add, MatchItem, Remove and Insert methods.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9fe4f5e3-e2ad-4a57-9a3b-f80ffe26d7dc")]
    public interface ILoadVariations : ITemplatedCollection
    {
        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            // Count is unsigned; with a zero count, writing "Count - 1" wraps to uint.MaxValue, so
            // check for zero before subtracting.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Clears the collection of all items.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <param name="Index">The index of the item to retrieve.</param>
        /// <returns>The load variation at the specified index.</returns>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILoadVariation get_Item(uint Index);

        /// <summary>
        /// Gets the last load variation in the collection.
        /// </summary>
        [DispId(4)]
        ILoadVariation LastItem
        {
            // Each read crosses into native code and marshals the result as an interface, so keep
            // the result rather than reading it repeatedly.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Gets or sets the library associated with this collection.
        /// </summary>
        [DispId(5)]
        ILibrary Library
        {
            // Library is a read/write property; the getter must precede the setter to keep the
            // dual-interface slots aligned.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            // The assigned library is marshalled as a COM interface pointer, so the native side
            // receives a reference, not a managed copy.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Adds a load variation to the collection.
        /// </summary>
        /// <param name="newVal">The load variation to add.</param>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface)] ILoadVariation newVal);

        /// <summary>
        /// Matches an item in the collection against the specified load variation.
        /// </summary>
        /// <param name="pILV">The load variation to match.</param>
        /// <param name="vbMatchName">Whether the name is matched.</param>
        /// <returns>The matched load variation.</returns>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILoadVariation MatchItem([In, MarshalAs(UnmanagedType.Interface)] ILoadVariation pILV, [In] bool vbMatchName);

        /// <summary>
        /// Removes a load variation from the collection.
        /// </summary>
        /// <param name="newVal">The load variation to remove.</param>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface)] ILoadVariation newVal);

        /// <summary>
        /// Inserts a load variation at the specified position in the collection.
        /// </summary>
        /// <param name="index">The index at which to insert.</param>
        /// <param name="pVal">The load variation to insert.</param>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] ILoadVariation pVal);
    }
}
