/*
 * Declares an IUnknown-based COM enumerator whose elements are IDispatch objects, with Next, Skip,
 * Reset and Clone. Binding is by vtable slot, so the declaration order must match the native
 * interface, and the DispIds are not consulted.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The COM interface IAnsEnumIDisps.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("58f93203-9d9a-43b6-94fd-970dfcd49ba5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumIDisps
    {
        /// <summary>
        /// The IDispatch pointer comes back as a managed object wrapper, or null if native code
        /// returns none. A success HRESULT such as S_FALSE does not throw, so pcFetched tells
        /// whether pdVals is meaningful.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In] UInt32 ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out Object pdVals, out UInt32 pcFetched);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In] UInt32 ulNum);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumIDisps ppVals);
    }
}
