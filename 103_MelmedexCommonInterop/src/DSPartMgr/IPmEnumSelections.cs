/*
 * Maps a native COM enumerator that walks IPmSelection objects with the standard Next, Skip, Reset
 * and Clone calls. Only the vtable is used for an IUnknown-derived interface, so these members
 * must keep the order of the native definition.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("A9412432-730E-424A-9624-A3288066B8DF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumSelections {
        /// <summary>
        /// pcFetched holds the count actually returned through pdVals.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IPmSelection pdVals, out uint pcFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumSelections ppEnumSels);
    }
}
