/*
 * Exposes a COM collection of IPmSelection objects through a dual interface, whose members the COM
 * runtime implements (InternalCall). Callers can read Count, fetch an item by index through the
 * default member, add items, or enumerate with foreach.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    using integer = System.Int32;

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("ce7b8791-b15b-41e5-aef2-72a5f73f6232")]
    public interface IPmSelectionColl : System.Collections.IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0)]
        IPmSelection this[[In] uint uiNum]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enumerator slot, and the custom marshaler wraps the
        /// returned COM enumerator as a .NET IEnumerator so foreach works.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface), In] IPmSelection piNewVal);
    }
}
