/*
 * Declares a vtable-only COM enumerator over 32-bit signed integers, with Next, Skip, Reset and
 * Clone in fixed slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("34F5439D-F1B9-40F1-B755-AE9EF0CDFE7D")]
    public interface IAnsEnumInts
    {
        /// <summary>
        /// pdVals receives one int, and pcFetched, not an exception, reports how many values the
        /// call produced, including zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint ulNum, out int pdVals, out uint pcFetched);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumInts ppEnumInts);
    }
}
