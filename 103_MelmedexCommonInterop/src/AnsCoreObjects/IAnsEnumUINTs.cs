/*
 * Declares a vtable-only COM enumerator over unsigned 32-bit integers, with Next, Skip, Reset and
 * Clone in fixed slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("52A70A62-13A6-4fed-89EC-F6A83F83B3E6")]
    public interface IAnsEnumUINTs
    {
        /// <summary>
        /// pdVals receives one unsigned value and pcFetched the number returned; a success HRESULT
        /// such as S_FALSE raises no exception, so check pcFetched before using pdVals.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint ulNum, out uint pdVals, out uint pcFetched);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint ulNum);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumUINTs ppEnumUINTs);
    }
}
