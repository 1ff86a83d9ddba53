/*
 * Declares a COM collection of IWBRibbonListenerExternal objects keyed by name, with count, add,
 * clear, lookup and remove. It also exposes enumeration through DispId -4, the standard COM
 * new-enum id, so managed code can use foreach over it.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    [ComImport()]
    [Guid("9f088ec5-e7e6-4987-9161-43adc883118c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRibbonListenerExternalObjectMap : IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] [MarshalAs(UnmanagedType.Interface)] IWBRibbonListenerExternal pIWBRibbonListenerExernal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Declared as an explicit get_Item method rather than a C# indexer, so callers must call
        /// it by name.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBRibbonListenerExternal get_Item([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);

        /// <summary>
        /// The custom marshaler wraps the native IEnumVARIANT as a managed IEnumerator, and the new
        /// keyword lets this declaration stand in for the inherited IEnumerable.GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
