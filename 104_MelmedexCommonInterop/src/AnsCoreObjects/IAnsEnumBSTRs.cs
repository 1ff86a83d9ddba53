/*
 * Declares a vtable-only COM enumerator over strings with Next, Skip, Reset and Clone, bound by
 * slot in declaration order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("3EE4D919-5BF4-41E5-A272-22D5525E2492")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumBSTRs
    {
        /// <summary>
        /// The value arrives as a BSTR, which the marshaller copies into a managed string and
        /// frees. pcFetched carries the count the native side reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [In]
            uint ulNum,
            [MarshalAs(UnmanagedType.BStr)]
            out string pdVals,
            out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumBSTRs ppEnumBSTRs);
    }
}
