/*
 * Gives managed code a native enumerator of IPmPlane objects with the Next, Skip, Reset and Clone
 * methods of a COM enumerator. As an IUnknown-only interface it is called through the vtable, so
 * reordering or inserting members shifts every later call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("2CFF568E-2A8F-4EDF-9594-000B68E1B37D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumPlanes {
        /// <summary>
        /// The number of planes actually delivered comes back in pcFetch.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IPmPlane piPlane, out uint pcFetch);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumPlanes pEnumPlanes);
    }
}
