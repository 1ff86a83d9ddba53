/*
 * This dual COM interface exposes a collection of BSTR strings. Count and the uint indexer read
 * it, Add, RemoveAt and Clear change it, and get_FindItem searches it by text. Member order must
 * match the COM vtable, so reordering members breaks early-bound calls.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("0310f532-6e9d-42e0-bf74-a5dd6094b0ae")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsBSTRColl : IEnumerable
{
    [DispId(1)]
    uint Count { [DispId(1)] get; }

    [DispId(0)]
    string this[[In] uint lNum] { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// DispId -4 is the standard enumerator slot. The custom marshaler turns the COM IEnumVARIANT
    /// into a .NET IEnumerator so that foreach works over the collection.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new IEnumerator GetEnumerator();

    [DispId(2)]
    void Add([In][MarshalAs(UnmanagedType.BStr)] string bsNewVal);

    [DispId(3)]
    void RemoveAt(uint Index);

    [DispId(4)]
    void Clear();

    [DispId(5)]
    uint get_FindItem([In][MarshalAs(UnmanagedType.BStr)] string bszItem);
}
