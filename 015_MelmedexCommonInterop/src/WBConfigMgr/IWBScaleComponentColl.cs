/*
 * Declares the COM collection of scale components that IWBScaleControl.Components returns. It
 * offers a count, a uint indexer, enumeration, adding, removing by reference or by position, and
 * clearing. The member order and DispIds must stay in step with the COM interface, because calls
 * are bound by vtable slot or dispatch ID.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Collections;

  [ComImport]
  [Guid("5dab3e99-66f4-4c04-8422-f979b71a1b1b")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBScaleComponentColl : IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

    [DispId(0)]
    IWBScaleComponent this[[In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }

    /// <summary>
    /// Uses the standard enumerator dispatch ID, -4. The custom marshaler turns the COM
    /// IEnumVARIANT into an IEnumerator, and "new" makes foreach over this interface call it.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([In] [MarshalAs(UnmanagedType.Interface)] IWBScaleComponent dNewVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void RemoveComponent([In] [MarshalAs(UnmanagedType.Interface)] IWBScaleComponent piComponent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Clear();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void RemoveIndex([In] uint idx);
  }
}
