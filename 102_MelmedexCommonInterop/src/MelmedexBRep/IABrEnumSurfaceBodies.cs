/*
 * Declares a COM enumerator over IABrSurfaceBody objects with the usual Next, Skip, Reset and
 * Clone members. It is reached only through its IUnknown vtable, so changing the member order
 * would call the wrong native method.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("b39d9205-2341-4c7c-83fb-d37957c507d2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumSurfaceBodies
    {
        /// <summary>
        /// Callers test pcFetched to know whether piNext holds a fetched item.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrSurfaceBody piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumSurfaceBodies pEnum);
    }
}
