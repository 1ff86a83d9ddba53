/*
 * Declares a vtable-only COM enumerator over loops, following the standard IEnum pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumLoops
    [Guid("fd6e309c-3e06-4a40-9c7a-df727fadf3df")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumLoops
    {
        /// <summary>
        /// Each call delivers at most one interface reference through piNext, and pcFetched reports
        /// the count actually delivered.
        /// </summary>
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrLoop piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumLoops pEnum);
    }
}
