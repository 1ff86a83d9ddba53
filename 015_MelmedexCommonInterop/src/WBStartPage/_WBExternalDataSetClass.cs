/*
 * Wraps a native set of IWBExternalData entries that managed code can count, index, enumerate, add
 * to, remove from and empty; Add takes no arguments and returns the entry's interface.
 */
namespace Melmedex.Common.Interop.WBStartPage
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [TypeLibType(2), Guid("62da2705-5d2d-4f78-a087-d77e8c7b400b")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _WBExternalDataSetClass : IWBExternalDataSet, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        public virtual extern IWBExternalData Item([In, MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        /// <summary>
        /// DispId -4 marks the COM new-enumerator member; the custom marshaler turns the native
        /// IEnumVARIANT into an IEnumerator, which lets foreach over this IEnumerable run.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern IWBExternalData Add();
        /// <summary>
        /// Unlike Item, Remove takes its VARIANT index by value, so nothing is written back to the
        /// caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object vtIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Clear();
    }
}
