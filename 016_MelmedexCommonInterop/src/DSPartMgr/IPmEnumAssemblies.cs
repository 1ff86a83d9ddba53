/*
 * Declares a COM enumerator that hands out IPmAssembly references through Next, with Skip, Reset
 * and Clone. The interface derives from IUnknown, so calls go through the vtable in declaration
 * order and the DispIds have no effect on them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("b81cb173-c783-4ac7-9298-5110c786375b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAssemblies
    {
        /// <summary>
        /// The out slot holds one reference, and puiFetched reports how many arrived. Because the
        /// method returns void, a failing HRESULT is raised as an exception, while a short read
        /// shows only in puiFetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAssembly ppiAsm, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAssemblies ppiEnumAssemblies);
    }
}
