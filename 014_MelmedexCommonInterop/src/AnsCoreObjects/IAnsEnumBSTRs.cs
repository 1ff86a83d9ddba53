/*
 * Declares an IUnknown-based COM enumerator over strings in the Next, Skip, Reset and Clone shape.
 * It binds by vtable slot, so member order matters and the DispIds are not used. Each Next call
 * yields one string and a fetched count, and Clone hands back a second IAnsEnumBSTRs.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The COM interface IAnsEnumBSTRs.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("416d4f28-5fd7-449f-baaa-8d224d30095d")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumBSTRs
    {
        /// <summary>
        /// The marshaller turns the returned BSTR into a managed string. A success HRESULT such as
        /// S_FALSE does not throw, so pcFetched, not an exception, shows when no value came back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In] UInt32 ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out String pdVals, out UInt32 pcFetched);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In] UInt32 ulNum);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumBSTRs ppEnumBSTRs);
    }
}
