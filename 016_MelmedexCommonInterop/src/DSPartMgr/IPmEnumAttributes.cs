/*
 * Declares a COM enumerator over IPmAttribute references that is bound through the vtable in
 * member order, so DispIds play no part in calls. Next fetches, Skip takes an unsigned count,
 * Reset takes no arguments and Clone returns a second IPmEnumAttributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("4a253d68-f637-4aff-b9c5-c14cad1e723b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAttributes
    {
        /// <summary>
        /// Only one IPmAttribute fits the out parameter, and puiFetched says how many came back.
        /// Success codes other than zero raise no exception, so check puiFetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAttribute ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAttributes ppiEnumParams);
    }
}
