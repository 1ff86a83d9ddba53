/*
 * Declares the COM collection of suppress components that IWBSuppressControl.Components returns.
 * Calls are bound through COM interop by vtable slot or dispatch ID, so the member order and
 * DispIds must match the COM interface.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Collections;

  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("34e451cd-91d0-4950-88ef-d107feb04b90")]
  public interface IWBSuppressComponentColl : IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

    [DispId(0)]
    IWBSuppressComponent this[[In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }

    /// <summary>
    /// Dispatch ID -4 marks the enumerator. The custom marshaler adapts IEnumVARIANT to
    /// IEnumerator, and "new" hides the inherited IEnumerable method.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new IEnumerator GetEnumerator();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In] [MarshalAs(UnmanagedType.Interface)] IWBSuppressComponent dNewVal);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveComponent([In] [MarshalAs(UnmanagedType.Interface)] IWBSuppressComponent piComponent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Clear();

    /// <summary>
    /// RemoveIndex takes the same uint position type as the indexer, while RemoveComponent
    /// identifies the item by its interface reference.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveIndex([In] uint idx);
  }
}
