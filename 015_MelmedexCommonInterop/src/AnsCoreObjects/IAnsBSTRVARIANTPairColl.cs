/*
 * This dual COM collection holds IAnsBSTRVARIANTPair objects. Count and the uint indexer read it,
 * Add appends to it and Clear empties it. Member order must match the COM vtable.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("631d09f7-0eba-4d42-8a03-c719714d5fb4")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsBSTRVARIANTPairColl : IEnumerable
{
    [DispId(1)]
    uint Count { [DispId(1)] get; }

    [DispId(0)]
    IAnsBSTRVARIANTPair this[[In] uint lNum] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// This is the standard enumerator dispatch slot, and the marshaler exposes it as IEnumerator
    /// so foreach yields pair objects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new IEnumerator GetEnumerator();

    /// <summary>
    /// Add takes a whole pair interface pointer rather than a separate key and value.
    /// </summary>
    [DispId(2)]
    void Add([In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRVARIANTPair piPart);

    [DispId(3)]
    void Clear();
}
