/*
 * Dual COM collection of loops with a count, a default indexer and an enumerator, so callers can
 * walk it by unsigned index or with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("ed59db0f-4537-4414-8be4-e9da8e28ed84")]
public interface IABrLoopColl : IEnumerable
{
    [DispId(1)]
    UInt32 Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

    [DispId(0)]
    IABrLoop this [[In]UInt32 lNum] { [MethodImpl(MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.Interface)] get; }
    
    #pragma warning disable CS3010
    /// <summary>
    /// DispId -4 is the standard COM new-enum id. The custom marshaler wraps the returned COM
    /// enumerator as an IEnumerator, and "new" hides the inherited IEnumerable member.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();


};
