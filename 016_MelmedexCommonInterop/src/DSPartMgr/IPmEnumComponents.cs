/*
 * Declares a COM enumerator over IPmComponent references, with Next, Skip, Reset and Clone bound
 * to vtable slots in declaration order. Moving a member would shift every later call onto the
 * wrong native function.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("5c82f244-afc2-4f7a-8ac7-65801637c6ad")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumComponents
    {
        /// <summary>
        /// Fills one IPmComponent reference and reports the delivered count in puiFetched. Because
        /// the signature returns void, failures come back as exceptions rather than as codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmComponent ppiComps, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumComponents ppiEnumComps);
    }
}
