/*
 * Declares the COM collection interface for IBeamSection objects. It covers count, indexed access,
 * last item, add, insert, remove, clear, name-optional matching and a settable Library reference.
 * The members take vtable slots after IDispatch in the order listed here; under .NET COM interop,
 * naming ITemplatedCollection as a base adds no slots to that layout.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.ValteFen
{
#pragma warning disable 1591
    [ComImport, Guid("b86cb802-797b-41eb-b36c-d1d3f266d56c"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamSections : ITemplatedCollection
    {
        [DispId(1)]
        uint Count { [DispId(1)]get; }

        [DispId(2)]
        void Clear();

        /// <summary>
        /// Index is an unsigned 32-bit value, so a negative managed index cannot be passed. The
        /// item returns as an interface pointer wrapped for managed use.
        /// </summary>
        [DispId(3)]
        [return:MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.ValteFen.IBeamSection get_Item(uint Index);

        [DispId(4)]
        Melmedex.Common.Interop.ValteFen.IBeamSection LastItem { [DispId(4)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(5)]
        void Add([MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSection newVal);

        [DispId(6)]
        void Remove([MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSection newVal);

        [DispId(7)]
        Melmedex.Common.Interop.ValteFen.ILibrary Library { [DispId(7)][return:MarshalAs(UnmanagedType.Interface)]get; [DispId(7)] [param: In][param:MarshalAs(UnmanagedType.Interface)]set; }

        [DispId(8)]
        [return:MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.ValteFen.IBeamSection MatchItem(
                    [In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSection pIBeamSection,
                    [In]bool vbMatchName);

        [DispId(9)]
        void Insert(
                    [In]uint index,
                    [MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSection pVal);
    }
#pragma warning restore 1591
}
