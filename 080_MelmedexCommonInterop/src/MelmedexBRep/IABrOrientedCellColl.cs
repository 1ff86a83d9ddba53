/*
 * A collection of oriented cells. Unlike the loop and shell collections, it can also be extended
 * with AddCell. Count, the default indexer and the enumerator follow the same COM collection
 * pattern, so the collection can be indexed or iterated with foreach once it is filled.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    [Guid("19071543-880c-4ce5-85ea-96b4e122a16a")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrientedCellColl : System.Collections.IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 marks the indexer as the default member for late-bound callers, and the native
        /// object bounds lNum.
        /// </summary>
        [DispId(0)]
        IABrOrientedCell this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The custom marshaler converts the native IEnumVARIANT behind DispId -4 into an
        /// IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();

        //
        // Summary:
        //     Add Cell
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void AddCell([MarshalAs(UnmanagedType.Interface)] IABrOrientedCell piCell);
    }
}
