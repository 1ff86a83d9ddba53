/*
 * Declares the managed view of a COM collection of pattern components, which
 * IWBPatternControl.Components returns. Each call goes through the runtime's COM interop by vtable
 * slot or by dispatch ID, so the member order and DispId values must match the COM interface.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Collections;

  [ComImport]
  [Guid("bed40cd0-2a72-4139-a5b1-b4e1a2774482")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBPatternComponentColl : IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

    [DispId(0)]
    IWBPatternComponent this[[In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }

    /// <summary>
    /// Dispatch ID -4 is the standard enumerator member. The custom marshaler wraps the returned
    /// IEnumVARIANT as an IEnumerator, and "new" hides IEnumerable's method so that foreach uses
    /// this one.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([In] [MarshalAs(UnmanagedType.Interface)] IWBPatternComponent dNewVal);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveComponent([In] [MarshalAs(UnmanagedType.Interface)] IWBPatternComponent piComponent);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveIndex([In] uint idx);
  }
}
