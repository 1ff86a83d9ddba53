/*
 * Declares a COM enumerator over IPmPlane references, whose four members bind to the vtable in the
 * order they are declared. Clone returns a second IPmEnumPlanes through an out parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("c73f0b69-0c67-4ab4-bac5-cb1eb8a69c8c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumPlanes
    {
        /// <summary>
        /// The one out slot gets an IPmPlane, and puiFetch gives the delivered count. Since the
        /// return is void, a short read is seen only there and a failing HRESULT throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmPlane ppiPlane, out uint puiFetch);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumPlanes ppiEnumPlanes);
    }
}
