/*
 * Declares the managed side of a native COM enumerator that yields IPmParameter objects through
 * the standard Next, Skip, Reset and Clone pattern. The interface derives only from IUnknown, so
 * calls go through the vtable and the members must stay in their native order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("BF9835F5-74E8-488D-9839-4B6484C206FE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParameters {
        /// <summary>
        /// pcFetched reports how many elements were actually returned, and ppiParams has room for
        /// one interface reference.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IPmParameter ppiParams, out uint pcFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParameters ppEnumParams);
    }
}
