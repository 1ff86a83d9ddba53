/*
 * Declares a COM enumerator over VARIANT values. Next returns values for a requested count ulNum
 * through pdVals and reports the number fetched in pcFetched, Skip advances and Reset rewinds.
 * Clone yields another enumerator of the same interface. Being IUnknown-only, it is called through
 * the vtable, so its DispIds play no part.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8DD84F99-E19A-4454-AE4F-99A12706B436"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSEnumVariants
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Struct)] out object pdVals, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IDSEnumVariants ppEnumVnts);
    }
}
