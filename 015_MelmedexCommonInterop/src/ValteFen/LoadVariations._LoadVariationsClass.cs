using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// Defines a load variation.
    /// </summary>
    [Guid("0a0c071e-debc-4e96-9d1e-f0026994fc4e")]
    [ClassInterface(ClassInterfaceType.None), ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _LoadVariationsClass : object, ILoadVariations, ITemplatedCollection
    {
        /// <summary>
        /// Count of load variation objects.
        /// </summary>
        /// <value>
        /// The number of load variation items
        /// </value>
        [DispId(1)]
        public virtual extern uint Count
        {
            // Unsigned count; loop with an index below Count rather than a signed counter to avoid
            // conversions.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Deletes all load variations.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// Returns the load variation object at the given index.
        /// </summary>
        /// <param name="Index">Index of load variation.</param>
        /// <returns>
        /// The load variation item of the given index.
        /// </returns>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation get_Item(uint Index);
        /// <summary>
        /// Returns the last load variation object in the collection.
        /// </summary>
        /// <returns>
        /// The last of the load variation items.
        /// </returns>
        [DispId(4)]
        public virtual extern ILoadVariation LastItem
        {
            // Last element of the collection; the result for an empty collection is decided
            // natively.
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Library the collection belongs to; it is settable, so a collection can be attached to a
        /// library after it is created.
        /// </summary>
        [DispId(5)]
        public virtual extern ILibrary Library
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
            // The library is passed as a COM interface pointer.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Adds a load variation to the collection.
        /// </summary>
        /// <param name="newVal">The new load variation.</param>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] ILoadVariation newVal);
        /// <summary>
        /// Returns the first existing load variation in the collection that matches the provided load variation.
        /// The user can decide whether to use only the variation variable(s) for the interface, or to include the load variation name in the search as well.
        /// </summary>
        /// <param name="pILV">The load variation being used for the search.</param>
        /// <param name="vbMatchName">Flag whether to include variation name for the search.</param>
        /// <returns>
        /// The load variation item.
        /// </returns>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation MatchItem([In, MarshalAs(UnmanagedType.Interface)] ILoadVariation pILV, [In] bool vbMatchName);
        /// <summary>
        /// Removes a load variation from the collection.
        /// </summary>
        /// <param name="newVal">The load variation to remove.</param>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] ILoadVariation newVal);
        /// <summary>
        /// Inserts a load variation in the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="pVal">The load variation.</param>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] ILoadVariation pVal);
    }
}
