/*
 * Exposes a native COM enumerator over IPmPart objects using the usual Next, Skip, Reset and Clone
 * methods. Because the interface is IUnknown-only, each call is bound by vtable position, so the
 * declaration order here must match the native layout.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("40187F36-9E02-463B-9EB9-40EDFD74053C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParts {
        /// <summary>
        /// pcFetch tells the caller how many parts came back in piPart.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IPmPart piPart, out uint pcFetch);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParts pEnumParts);
    }
}
