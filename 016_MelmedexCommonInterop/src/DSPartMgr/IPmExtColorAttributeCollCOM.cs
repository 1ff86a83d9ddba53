/*
 * Exposes a dual COM collection of IPmExtColorAttributeCOM items to .NET, with an unsigned count,
 * a default indexer, Add, Remove and Clear, and an enumerator so that foreach works over it. Being
 * dual, it is callable through the vtable in member order or late-bound through IDispatch by the
 * listed DispIds, so neither the order nor the ids can change freely.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("53ec0695-b1e4-4f31-b712-24129995bc89")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCollCOM : IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 marks this indexer as the default member for late-bound callers. The index is
        /// unsigned, so int values need a cast.
        /// </summary>
        [DispId(0)]
        IPmExtColorAttributeCOM this[[In] uint uiNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator, and the new modifier puts this marshaled method in place
        /// of the one inherited from IEnumerable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clear();
    }
}
