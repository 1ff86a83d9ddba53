/*
 * Declares a COM enumerator yielding IPmNamedSelectionCOM references, with Next, Skip, Reset and
 * Clone bound by vtable position, not by DispId. Clone hands back its copy as an
 * IPmEnumNamedSelectionCOM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("c0b62070-1d9e-44a1-89ad-97266f24db8a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelectionCOM
    {
        /// <summary>
        /// One reference is written to ppiParams and the delivered count to puiFetched. A failing
        /// HRESULT is thrown as an exception, since the return value is not kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmNamedSelectionCOM ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumNamedSelectionCOM ppiEnumParams);
    }
}
