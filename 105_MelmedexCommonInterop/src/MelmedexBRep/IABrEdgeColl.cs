/*
 * Wraps a dual COM collection of edges. Callers read Count, fetch one edge through the default
 * uint indexer, append with AddEdge, or run foreach through the marshaled COM enumerator. Being
 * ComImport, the member order fixes the vtable slots, so inserting or reordering members misroutes
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [Guid("ADE84F9B-8BE8-4E38-AE75-2533AF3CCFA8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IABrEdgeColl : System.Collections.IEnumerable
    {
        // Count is [read-only]
        [DispId(0x00000001)]
        uint Count
        {
            [DispId(0x00000001)]
            get;
        }

        [DispId(0x00000002)]
        void AddEdge([MarshalAs(UnmanagedType.Interface)] IABrEdge piEdge);

        // Item is the default property of this interface.
        [DispId(0)]
        IABrEdge this[[In] uint lNum]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum id. The marshaler wraps the returned IEnumVARIANT as
        /// an IEnumerator, and new hides the inherited method so foreach gets the marshaled one.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
