/*
 * Declares a COM enumerator over IPmExtColorAttributeCOM references. It derives from IUnknown, so
 * the runtime calls it through the vtable in member order. Clone returns a second enumerator of
 * this same interface through an out parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("72a341fa-4c9c-40eb-8059-7b083912628e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumExtColorAttributeCOM
    {
        /// <summary>
        /// The single out reference receives the item. puiFetched carries the count, because a
        /// success code that signals fewer items does not throw and is otherwise invisible here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmExtColorAttributeCOM ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumExtColorAttributeCOM ppiEnumParams);
    }
}
