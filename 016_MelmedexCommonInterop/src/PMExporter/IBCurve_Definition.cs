/*
 * Declares dual COM interfaces for a curve object and a collection of curves. Both can be reached
 * by vtable binding and by late-bound dispatch through the DispIds. A curve exposes its id, sense,
 * type, and integer and double data collections. The collection supports counting, adding,
 * indexing by uint and enumeration.
 */
namespace Melmedex.Common.Interop.PMExporter
{
  using System;
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Melmedex.Common.Interop.exportTypes;
  using Melmedex.Common.Interop.AnsCoreObjects;

  [Guid("79699b15-810e-4551-a738-2756af2b9f7f")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IBCurve
  {
    [DispId(10)]
    uint eId { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

    [DispId(11)]
    int Sense { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

    [DispId(12)]
    gType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

    [DispId(21)]
    IAnsUINTColl IntegerData { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(22)]
    IAnsDoubleColl DoubleData { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }

  [Guid("c6f1aa74-a7a1-4f97-88dc-464c08ef9e8f")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IBCurveColl : IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([MarshalAs(UnmanagedType.Interface)] IBCurve piPCurve);

    /// <summary>
    /// DispId 0 makes the indexer the default member, so late-bound clients can reach it without
    /// naming a member.
    /// </summary>
    [DispId(0)]
    IBCurve this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// DispId -4 marks the standard new-enum member. The custom marshaler wraps the returned
    /// IEnumVARIANT as an IEnumerator so foreach works, and new hides the inherited IEnumerable
    /// method.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
  }
}
