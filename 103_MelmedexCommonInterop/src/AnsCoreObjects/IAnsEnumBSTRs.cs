/*
 * Declares a vtable-only COM enumerator over strings marshaled as BSTRs, with Next, Skip, Reset
 * and Clone in a slot order that must not change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8F857A85-31F2-4E8D-B0A7-3997EAC4498C")]
    public interface IAnsEnumBSTRs
    {
        /// <summary>
        /// The string arrives through a single out slot, converted from a BSTR by the marshaler;
        /// pcFetched, not an exception, shows whether anything was fetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.BStr)] out string pdVals, out uint pcFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumBSTRs ppEnumBSTRs);
    }
}
