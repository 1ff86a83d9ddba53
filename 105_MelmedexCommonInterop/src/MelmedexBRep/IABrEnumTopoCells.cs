/*
 * Declares a vtable-only COM enumerator over topological cells, with the standard IEnum members.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumTopoCells
    [Guid("7a05a7d4-9278-4135-a937-ab4c46997e5d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumTopoCells
    {
        /// <summary>
        /// The order of these four methods sets their vtable slots, so do not reorder them.
        /// </summary>
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piCell, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumTopoCells ppiEnumCells);
    }
}
