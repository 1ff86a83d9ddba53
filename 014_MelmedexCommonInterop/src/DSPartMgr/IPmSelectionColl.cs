/*
 * Exposes a COM dual-interface collection of IPmSelection objects with a count, a uint indexer, an
 * Add method and enumeration, so managed code can read it by index or with foreach.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("A5BF2FA7-263F-4182-9C55-02D876E620C7")]
    public interface IPmSelectionColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1)]get; }

        [DispId(0)]
        IPmSelection this[[In] uint uiNum] { [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum member, and the custom marshaler wraps the returned
        /// IEnumVARIANT as a managed IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmSelection piNewVal);
    }
}
