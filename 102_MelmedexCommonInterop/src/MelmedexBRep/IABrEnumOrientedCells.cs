/*
 * Declares a COM enumerator over IABrOrientedCell objects following the Next, Skip, Reset and
 * Clone convention. It is bound only through its IUnknown vtable, so the members must keep their
 * order.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1b485242-fb63-4b2d-aee4-770d4547a4b5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumOrientedCells
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrOrientedCell piCell, out uint pcFetched);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        /// <summary>
        /// Clone hands back a second enumerator through ppiEnumCells, which callers can advance
        /// apart from this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumOrientedCells ppiEnumCells);
    }
}
