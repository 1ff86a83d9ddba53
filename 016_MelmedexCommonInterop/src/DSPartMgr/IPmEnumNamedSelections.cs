/*
 * Declares a COM enumerator over IPmNamedSelection references. Its four members map to vtable
 * slots in the order written, because the interface derives from IUnknown, so that order must stay
 * fixed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("01fd03c0-a6c5-4cbf-9d4a-8c0a348fe38c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelections
    {
        /// <summary>
        /// The out slot takes one IPmNamedSelection. puiFetched gives the number returned, and it
        /// is the only place a short read is visible, since success codes are not surfaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmNamedSelection ppiVals, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumNamedSelections ppiEnumSels);
    }
}
