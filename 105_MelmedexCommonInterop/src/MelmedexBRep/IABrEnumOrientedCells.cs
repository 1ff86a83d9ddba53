/*
 * Declares a vtable-only COM enumerator over oriented cells, with the usual IEnum members.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumOrientedCells
    [Guid("e43262a2-a473-4c18-9124-b4753416b2c6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumOrientedCells
    {
        /// <summary>
        /// A clean end of the sequence raises no exception here, so loop until pcFetched comes back
        /// zero.
        /// </summary>
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrOrientedCell piCell, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumOrientedCells ppiEnumCells);
    }
}
