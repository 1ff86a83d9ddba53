/*
 * Declares a vtable-only COM enumerator over faces, with Next, Skip, Reset and Clone.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumFaces
    [Guid("b369d363-53be-4f77-b8e2-4c54d7ae4bb8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumFaces
    {
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFace piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        /// <summary>
        /// By the IEnum convention, Clone returns a second enumerator at the same position, so a
        /// caller can look ahead without moving this one.
        /// </summary>
        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaces pEnum);
    }
}
