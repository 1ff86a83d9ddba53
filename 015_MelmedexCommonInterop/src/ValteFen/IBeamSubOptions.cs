/*
 * Declares the COM collection interface for IBeamSubOption objects, offering count, indexed
 * access, last item, add, remove, insert and clear. Every member is dispatched to the native
 * implementation by vtable slot or DispId.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.ValteFen
{
#pragma warning disable 1591
    [ComImport, Guid("59123f28-4df7-4d71-9e02-95dd1fb37b98"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamSubOptions : ITemplatedCollection
    {
        [DispId(1)]
        uint Count { [DispId(1)]get; }

        [DispId(2)]
        void Clear();

        [DispId(3)]
        [return:MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.ValteFen.IBeamSubOption get_Item(uint Index);

        [DispId(4)]
        Melmedex.Common.Interop.ValteFen.IBeamSubOption LastItem { [DispId(4)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(5)]
        void Add([MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSubOption newVal);

        [DispId(6)]
        void Remove([MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSubOption newVal);

        /// <summary>
        /// Insert takes an unsigned position and passes the element as an interface pointer, and
        /// the Index in get_Item is unsigned in the same way.
        /// </summary>
        [DispId(7)]
        void Insert(
                    [In]uint index,
                    [MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSubOption pVal);
    }
#pragma warning restore 1591
}
