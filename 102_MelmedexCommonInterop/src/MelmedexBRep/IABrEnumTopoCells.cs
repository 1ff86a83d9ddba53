/*
 * Declares a COM enumerator over IABrTopoCell objects that follows the Next, Skip, Reset and Clone
 * convention. It derives from IUnknown, so binding is by vtable position and the order below must
 * be kept.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b0efe8ac-2ceb-4b06-9000-9bba3f31576f")]
    [ComImport]
    public interface IABrEnumTopoCells
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piCell, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        /// <summary>
        /// Clone returns a separate enumerator through ppiEnumCells, so a caller can branch a
        /// traversal without moving this one.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumTopoCells ppiEnumCells);
    }
}
