/*
 * Declares a vtable-only COM enumerator over edge uses, with the usual Next, Skip, Reset and Clone
 * steps.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumEdgeUses
    [Guid("a30ec978-ec3c-4396-bf61-245d6d48795d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumEdgeUses
    {
        /// <summary>
        /// InterfaceIsIUnknown binds calls by vtable slot, so these DispIds play no part in
        /// dispatch; the declaration order is what must match.
        /// </summary>
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeUse piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdgeUses pEnum);
    }
}
