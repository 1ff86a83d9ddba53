/*
 * Declares a vtable-only COM enumerator over B-rep objects, following the standard IEnum pattern
 * of Next, Skip, Reset and Clone.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumBReps
    [Guid("de43825e-184b-402c-a4d1-3619866cebfe")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumBReps
    {
        /// <summary>
        /// Without PreserveSig, a success code that ends the sequence is never surfaced, so
        /// pcFetched shows whether an item arrived; failure codes become exceptions.
        /// </summary>
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrBRep piBRep, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumBReps ppiEnumBReps);
    }
}
