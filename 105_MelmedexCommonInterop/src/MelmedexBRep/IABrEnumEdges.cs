/*
 * Declares a vtable-only COM enumerator over edges, using the standard IEnum members.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumEdges
    [Guid("a297156e-d116-41cb-bdd7-fbf613b126fb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumEdges
    {
        /// <summary>
        /// Check pcFetched after each call, because the HRESULT is turned into an exception only on
        /// failure and is otherwise dropped.
        /// </summary>
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdge piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdges pEnum);
    }
}
