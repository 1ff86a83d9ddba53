/*
 * Declares a vtable-only COM enumerator over IDispatch objects with Next, Skip, Reset and Clone,
 * bound by slot in declaration order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("C06EE54E-7DB7-4374-9997-AC9C2B5DE16E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumIDisps
    {
        /// <summary>
        /// pdVals is typed only as object over IDispatch, so its members are reached late-bound,
        /// for example through dynamic. pcFetched gives the count the native side reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [MarshalAs(UnmanagedType.U4)]
            [In]
            uint ulNum,
            [MarshalAs(UnmanagedType.IDispatch)]
            [Out] out object pdVals,
            [Out] out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([MarshalAs(UnmanagedType.U4)] [In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumIDisps ppVals);
    }
}
