/*
 * Declares a vtable-only COM enumerator over 32-bit unsigned integers with Next, Skip, Reset and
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
    [Guid("17CA3F54-B199-4D9C-860B-C4C510298205")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumUINTs
    {
        /// <summary>
        /// The value in pdVals and the count in pcFetched are both marshalled as U4, so each maps
        /// directly to a C# uint, and Skip's ulNum crosses the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [MarshalAs(UnmanagedType.U4)]
            [In]
            uint ulNum,
            [MarshalAs(UnmanagedType.U4)]
            [Out] out uint pdVals,
            [Out] out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([MarshalAs(UnmanagedType.U4)] [In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumUINTs ppEnumUINTs);
    }
}
