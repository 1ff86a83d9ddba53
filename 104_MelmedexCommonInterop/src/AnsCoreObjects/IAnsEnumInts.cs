/*
 * Declares a vtable-only COM enumerator over 32-bit signed integers with Next, Skip, Reset and
 * Clone, bound by slot in declaration order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("F647E231-05CA-4524-A032-212A331560FE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumInts
    {
        /// <summary>
        /// One value returns through pdVals, marshalled as a 4-byte signed I4, and the fetched
        /// count returns through pcFetched as an unsigned U4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [MarshalAs(UnmanagedType.U4)]
            [In]
            uint ulNum,
            [MarshalAs(UnmanagedType.I4)]
            [Out] out int pdVals,
            [Out] out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([MarshalAs(UnmanagedType.U4)] [In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumInts ppEnumInts);
    }
}
