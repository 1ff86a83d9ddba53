/*
 * Declares a COM collection of face uses offering a count, an unsigned-index default member and an
 * enumerator. Unlike the face collection, it has no method for adding items.
 */
using System.Collections;

namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("f81376da-d6d3-4d1d-a87b-5178831e3fa7")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFaceUseColl : IEnumerable
{
    [System.Runtime.InteropServices.DispId(1)]
    uint Count { get; }

    [System.Runtime.InteropServices.DispId(0)]
    IABrFaceUse this[[System.Runtime.InteropServices.In()] uint lNum] { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// The custom marshaler turns the native IEnumVARIANT returned under DispId -4 into an
    /// IEnumerator, which is what lets foreach iterate the collection.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-4)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
}
