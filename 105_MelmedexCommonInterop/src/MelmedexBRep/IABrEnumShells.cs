/*
 * Declares a vtable-only COM enumerator over shells, using Next, Skip, Reset and Clone.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumShells
    [Guid("594f4763-622c-4931-a3c9-3b61b2783fc6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumShells
    {
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrShell piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        /// <summary>
        /// Clone gives a separate enumerator, so iterating it leaves this one's position untouched.
        /// </summary>
        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumShells pEnum);
    }
}
