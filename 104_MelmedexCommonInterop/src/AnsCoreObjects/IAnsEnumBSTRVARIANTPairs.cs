/*
 * Declares a vtable-only COM enumerator over IAnsBSTRVARIANTPair objects with Next, Skip, Reset
 * and Clone. The DispIds have no effect on an IUnknown-based interface, so calls bind by slot in
 * declaration order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("BC1C86F5-ED6B-4CCF-9ABE-2373D9CBB3D9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumBSTRVARIANTPairs
    {
        /// <summary>
        /// A single pair comes back through one out slot, and the native side reports a fetched
        /// count in pcFetch. Both counts cross as 32-bit unsigned values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [MarshalAs(UnmanagedType.U4)]
            [In]
            uint ulNum,
            [MarshalAs(UnmanagedType.Interface)]
            out IAnsBSTRVARIANTPair piPair,
            [Out] out uint pcFetch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([MarshalAs(UnmanagedType.U4)] [In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumBSTRVARIANTPairs pEnumPairs);
    }
}
