/*
 * Read-only dual COM collection of edge uses. Count gives its size, the default uint indexer
 * fetches one use, and foreach iterates through the marshaled COM enumerator.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [Guid("54B8F726-EEAF-40F9-A7B1-D1D555958E5C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IABrEdgeUseColl : System.Collections.IEnumerable
    {
        // Count is [read-only]
        [DispId(0x00000001)]
        uint Count
        {
            [DispId(0x00000001)]
            get;
        }

        // Item is the default property of this interface.
        [DispId(0)]
        IABrEdgeUse this[[In] uint lNum]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The custom marshaler turns the IEnumVARIANT returned under DispId -4 into an
        /// IEnumerator, and new hides the inherited method so this marshaling applies.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
