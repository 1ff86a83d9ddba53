/*
 * Declares a COM enumerator over IABrFace objects that uses the Next, Skip, Reset and Clone
 * pattern. Being IUnknown-based, it is bound by vtable position only, so the member order matters.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("73341ed0-31cd-464d-aa57-c3fb34a88316"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumFaces
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFace piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        /// <summary>
        /// Under the COM enumerator convention, Reset moves the position back to the start, and
        /// Clone returns an enumerator at the current position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaces pEnum);
    }
}
