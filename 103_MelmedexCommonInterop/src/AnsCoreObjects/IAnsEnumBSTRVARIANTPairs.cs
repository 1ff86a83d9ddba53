/*
 * Declares an IUnknown-based COM enumerator over IAnsBSTRVARIANTPair objects with Next, Skip,
 * Reset and Clone. Calls go only through vtable slots in declaration order, so the DispIds play no
 * part in dispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7F3C7465-86BA-4992-9E5A-B1DD2F69E9A3")]
    public interface IAnsEnumBSTRVARIANTPairs
    {
        /// <summary>
        /// One pair comes back through piPair and the fetched count through pcFetch; a success code
        /// such as S_FALSE throws nothing, so the end shows up only in pcFetch.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRVARIANTPair piPair, out uint pcFetch);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumBSTRVARIANTPairs pEnumPairs);
    }
}
