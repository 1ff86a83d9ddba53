/*
 * Declares a COM collection of faces that can be counted, appended to, indexed by an unsigned
 * number and walked with foreach.
 */
using System.Collections;

namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("b0672079-b969-485d-ad10-8110a5add611")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFaceColl : IEnumerable
{
    [System.Runtime.InteropServices.DispId(1)]
    uint Count { get; }

    [System.Runtime.InteropServices.DispId(2)]
    void AddFace([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IABrFace piFace);

    /// <summary>
    /// DispId 0 marks the indexer as the default member for late-bound callers.
    /// </summary>
    [System.Runtime.InteropServices.DispId(0)]
    IABrFace this[[System.Runtime.InteropServices.In()] uint lNum] { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// DispId -4 is the standard new-enum identifier. The custom marshaler wraps the native
    /// IEnumVARIANT as an IEnumerator so foreach works, and new hides the inherited IEnumerable
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-4)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
}
