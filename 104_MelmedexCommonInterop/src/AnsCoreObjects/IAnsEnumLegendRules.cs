/*
 * Declares a vtable-only COM enumerator over IAnsLegendRule objects with Next, Skip, Reset and
 * Clone. Each member follows the IDL signature quoted on it and binds by slot in declaration
 * order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// The IDL's ulong is the 32-bit unsigned long of Windows C++, so ulNum and pcFetched are
    /// declared uint rather than the 64-bit C# ulong. The HRESULT returns become void because
    /// failures are raised as exceptions.
    /// </summary>
    [ComImport]
    [Guid("4F1AF40A-7763-4D15-8279-07541F4981B9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumLegendRules
    {
        /// <summary>
        /// <para>IDL:<c><![CDATA[HRESULT __stdcall IAnsEnumLegendRules::Next(ulong ulNum,IAnsLegendRule** pdVals,ulong* pcFetched);]]></c></para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [In] uint ulNum,
            [MarshalAs(UnmanagedType.Interface)] out IAnsLegendRule pdVals,
            [Out] out uint pcFetched);

        /// <summary>
        /// <para>IDL:<c><![CDATA[HRESULT __stdcall IAnsEnumLegendRules::Skip(ulong ulNum);]]></c></para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        /// <summary>
        /// <para>IDL:<c><![CDATA[HRESULT __stdcall IAnsEnumLegendRules::Reset();]]></c></para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        /// <summary>
        /// <para>IDL:<c><![CDATA[HRESULT __stdcall IAnsEnumLegendRules::Clone(IAnsEnumLegendRules** ppEnumLegendRules);]]></c></para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumLegendRules ppEnumLegendRules);
    }
}
