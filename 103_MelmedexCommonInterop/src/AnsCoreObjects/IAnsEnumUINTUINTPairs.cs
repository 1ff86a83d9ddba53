/*
 * Declares a vtable-only COM enumerator over IAnsUINTUINTPair objects, with Next, Skip, Reset and
 * Clone in fixed slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A36D3691-38D4-4F2E-B85C-E54D8EE7C3E8")]
    public interface IAnsEnumUINTUINTPairs
    {
        /// <summary>
        /// Next has one out slot for the pair; since a success HRESULT never throws, running out of
        /// pairs is detected only through pcFetch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTUINTPair piPair, out uint pcFetch);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint ulNum);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumUINTUINTPairs pEnumPairs);
    }
}
