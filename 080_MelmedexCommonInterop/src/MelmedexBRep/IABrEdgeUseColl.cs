/*
 * Declares a COM collection of edge uses with a count, index access and foreach support; unlike
 * the edge collection it has no method to add elements.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  [Guid("9a42a3af-def2-4c7a-95d3-7725c1e08567")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdgeUseColl : IEnumerable
  {
    [DispId(1)]
    uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(0)]
    IABrEdgeUse this[[param: In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// DispId -4 marks the enumerator member for late binding, and the custom marshaler adapts
    /// IEnumVARIANT to IEnumerator.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
  }
}
