/*
 * Declares a COM enumerator yielding IPmColorAttributeCOM references one out parameter at a time.
 * It derives from IUnknown, so member order fixes the vtable slots. Clone gives a separate
 * IPmEnumColorAttributeCOM through an out parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("86ac7579-b7cd-4205-ad96-5cddda71e256")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumColorAttributeCOM
    {
        /// <summary>
        /// A failing HRESULT becomes a managed exception. The count actually delivered is known
        /// only from puiFetched, because uiNum is a request and the out slot is a single reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmColorAttributeCOM ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumColorAttributeCOM ppiEnumParams);
    }
}
