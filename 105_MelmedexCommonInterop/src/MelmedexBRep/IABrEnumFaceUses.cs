/*
 * Declares a vtable-only COM enumerator over face uses, built on the standard IEnum pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumFaceUses
    [Guid("b885674a-a1d1-4281-a4fe-260bf99720ce")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumFaceUses
    {
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFaceUse piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        /// <summary>
        /// Reset rewinds to the start, and Skip moves forward by ulNum without handing back any
        /// items.
        /// </summary>
        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaceUses pEnum);
    }
}
