/*
 * Gives managed code a count, an indexer and an enumerator over a native collection of edge uses.
 * Callers can therefore use either an index loop or foreach.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("3c1c1add-45ab-4f16-a47b-8ee1120e0ef5")]
public interface IABrEdgeUseColl : IEnumerable
{
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    /// <summary>
    /// DispId 0 is the default-member slot, so late-bound callers can index the object directly.
    /// </summary>
    [DispId(0)]
    IABrEdgeUse this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// DispId -4 is the standard new-enum slot; the custom marshaler wraps the native variant
    /// enumerator as a managed IEnumerator.
    /// </summary>
    [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
}
