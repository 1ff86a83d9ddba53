/*
 * Declares a vtable-only COM enumerator over vertices, with Next, Skip, Reset and Clone.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumVertices
    [Guid("fb6bbeb8-5bff-4a65-97e2-de2a35dd9e75")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumVertices
    {
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrVertex piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        /// <summary>
        /// Reset returns to the first vertex, and Skip advances by ulNum without returning
        /// references.
        /// </summary>
        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumVertices pEnum);
    }
}
