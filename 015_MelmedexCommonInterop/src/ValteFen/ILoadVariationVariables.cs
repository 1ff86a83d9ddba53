using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// COM interface for a collection of LoadVariationVariable objects.
    /// Provides Count, Clear, get_Item, LastItem, Add, Remove, Clone and Insert methods.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9fd6d348-d7b6-44a1-8c8b-c3ff833c423c")]
    public interface ILoadVariationVariables : ITemplatedCollection
    {
        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            // Count is a uint; when comparing it with an int loop variable, cast explicitly to
            // avoid a signed mismatch.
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
        /// <returns>The load variation variable at the specified index.</returns>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILoadVariationVariable get_Item(uint Index);

        /// <summary>
        /// Gets the last load variation variable in the collection.
        /// </summary>
        [DispId(4)]
        ILoadVariationVariable LastItem
        {
            // Each read returns a COM interface pointer; release it when finished if the object's
            // lifetime matters.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Adds a load variation variable to the collection.
        /// </summary>
        /// <param name="newVal">The load variation variable to add.</param>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable newVal);

        /// <summary>
        /// Removes a load variation variable from the collection.
        /// </summary>
        /// <param name="newVal">The load variation variable to remove.</param>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable newVal);

        /// <summary>
        /// Clones the collection using another load variation variables collection.
        /// </summary>
        /// <param name="pVal">The other load variation variables collection.</param>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariables pVal);

        /// <summary>
        /// Inserts a load variation variable at the specified position in the collection.
        /// </summary>
        /// <param name="index">The index at which to insert.</param>
        /// <param name="pVal">The load variation variable to insert.</param>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable pVal);
    }
}
