/*
 * Dual COM collection of oriented cells that can be counted, indexed, enumerated with foreach and
 * extended one cell at a time through AddCell.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("e2636dfb-4ff6-46cd-8002-0ab4fe04451f")]
public interface IABrOrientedCellColl : IEnumerable
{
    [DispId(1)]
    UInt32 Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

    /// <summary>
    /// DispId 0 marks this as the default member, so late-bound clients can index the collection
    /// directly.
    /// </summary>
    [DispId(0)]
    IABrOrientedCell this [[In]UInt32 lNum] { [MethodImpl(MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.Interface)] get; }
    
    #pragma warning disable CS3010
    /// <summary>
    /// The custom marshaler adapts the COM enumerator returned under DispId -4 into a .NET
    /// IEnumerator.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void AddCell([MarshalAs(UnmanagedType.Interface)] IABrOrientedCell piCell);
};
