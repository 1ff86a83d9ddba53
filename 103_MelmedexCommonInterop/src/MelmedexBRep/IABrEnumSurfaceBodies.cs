/*
 * Declares a COM enumerator over surface bodies, following the standard IEnum contract for Next,
 * Skip, Reset and Clone.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("502e99f3-7376-414c-895c-49d5eb5f41da"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEnumSurfaceBodies
    {
        /// <summary>
        /// Call Next in a loop until pcFetched is zero, because the interop layer raises failing
        /// HRESULTs as exceptions but not the end of the sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrSurfaceBody piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumSurfaceBodies pEnum);
    }
}
