/*
 * Declares a vtable-only COM enumerator over surface bodies, following the standard IEnum pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    // Definition of interface: IABrEnumSurfaceBodies
    [Guid("bfeadbe8-f45f-40b7-a6c0-2d2814110e5b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumSurfaceBodies
    {
        /// <summary>
        /// Because PreserveSig is absent, a failing HRESULT surfaces as an exception, and end of
        /// sequence shows only in pcFetched.
        /// </summary>
        [DispId(0x00000001)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrSurfaceBody piNext, out uint pcFetched);

        [DispId(0x00000002)]
        void Skip([In] uint ulNum);

        [DispId(0x00000003)]
        void Reset();

        [DispId(0x00000004)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumSurfaceBodies pEnum);
    }
}
