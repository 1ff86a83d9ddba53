/*
 * Declares a vtable-only COM enumerator over IAnsLegendRule objects, with Next, Skip, Reset and
 * Clone in fixed slot order; the DispIds are not used for these calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("53C1315B-785A-457F-9D42-B1DC319C68CC")]
    public interface IAnsEnumLegendRules
    {
        /// <summary>
        /// The rule comes back through one out slot as a runtime-wrapped IAnsLegendRule, and
        /// pcFetched gives the count actually returned.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsLegendRule pdVals, out uint pcFetched);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint ulNum);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumLegendRules ppEnumLegendRules);
    }
}
