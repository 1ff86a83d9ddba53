/*
 * Declares a COM enumerator over IABrEdge objects with the usual Next, Skip, Reset and Clone
 * members. Only its IUnknown vtable binds it, so reordering these members would change which
 * native call runs.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("b9da63f4-bb0a-4199-95cb-6bce87750eee"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumEdges
    {
        /// <summary>
        /// The count in pcFetched tells the caller whether piNext was filled.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdge piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdges pEnum);
    }
}
