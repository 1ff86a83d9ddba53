/*
 * Declares a COM collection of edges that can be counted, indexed, appended to with AddEdge and
 * walked with foreach.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("28508962-33b9-4c86-867b-12df971f4faa")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdgeColl : IEnumerable
  {
    [DispId(1)]
    uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(2)]
    void AddEdge([MarshalAs(UnmanagedType.Interface)] IABrEdge piEdge);

    [DispId(0)]
    IABrEdge this[[param: In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// DispId -4 marks the enumerator member for late binding. The custom marshaler wraps the
    /// returned IEnumVARIANT as an IEnumerator so foreach works, and new hides the IEnumerable
    /// member of the same name.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
  }
}
