/*
 * Declares a vtable-only COM enumerator over IAnsUINTUINTPair objects with Next, Skip, Reset and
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
    [Guid("6F209B2D-D800-4BFF-B864-6DB45AFC2AB2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumUINTUINTPairs
    {
        /// <summary>
        /// One pair interface returns through piPair and the reported fetched count through
        /// pcFetch, while ulNum crosses as a 32-bit unsigned value. A failing HRESULT is raised as
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [MarshalAs(UnmanagedType.U4)]
            [In]
            uint ulNum,
            [MarshalAs(UnmanagedType.Interface)]
            out IAnsUINTUINTPair piPair,
            [Out] out uint pcFetch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([MarshalAs(UnmanagedType.U4)] [In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumUINTUINTPairs pEnumPairs);
    }
}
