/*
 * Declares a vtable-only COM enumerator over doubles, with Next, Skip, Reset and Clone in fixed
 * slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C8C3BED2-D966-44E0-B2C8-7AAC035EA5FD")]
    public interface IAnsEnumDoubles
    {
        /// <summary>
        /// ulNum is the count requested while pdVals holds one double; without PreserveSig only
        /// failure HRESULTs throw, so the end of the sequence must be read from pcFetched.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Next([In] uint ulNum, out double pdVals, out uint pcFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumDoubles ppEnumDbls);
    }
}
