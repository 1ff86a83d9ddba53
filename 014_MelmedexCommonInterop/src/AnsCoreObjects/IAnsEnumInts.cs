/*
 * Declares an IUnknown-based COM enumerator over signed 32-bit integers with Next, Skip, Reset and
 * Clone, bound by vtable order so the members must keep this sequence. The DispIds have no effect
 * on how calls bind.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The COM interface IAnsEnumInts.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("77a2f8e1-314a-4681-9a9a-d14b467f0ef2")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumInts
    {
        /// <summary>
        /// Values arrive as signed Int32, unlike IAnsEnumUINTs. A success HRESULT such as S_FALSE
        /// raises no exception, so pcFetched is the way to tell whether pdVals was filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In] UInt32 ulNum, out Int32 pdVals, out UInt32 pcFetched);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In] UInt32 ulNum);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumInts ppEnumInts);
    }
}
