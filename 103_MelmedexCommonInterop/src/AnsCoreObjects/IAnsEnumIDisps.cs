/*
 * Declares a vtable-only COM enumerator whose items are IDispatch objects, with Next, Skip, Reset
 * and Clone in fixed slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3B1012A5-C5E9-49FB-B41C-0642D5E28A0C")]
    public interface IAnsEnumIDisps
    {
        /// <summary>
        /// Each fetched item comes back as an object wrapping the IDispatch pointer, ready for
        /// late-bound use; pcFetched reports how many items were returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.IDispatch)] out object pdVals, out uint pcFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumIDisps ppVals);
    }
}
