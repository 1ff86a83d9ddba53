/*
 * Declares the managed view of a native collection of IAnsCoordinateSystem objects, reached
 * through a runtime callable wrapper; casting a COM object to this interface makes the runtime
 * query it for the Guid as the interface id. Count and get_Item give indexed reads, Add, Remove,
 * RemoveAt, RemoveByID and Clear change the contents, and GetCoordinateSystemByName finds an entry
 * by a string. Because the interface is dual, early-bound calls go through the vtable in
 * declaration order while late-bound callers use the DispIds, so neither the member order nor the
 * ids can change without breaking the native contract.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// The COM dual interface IAnsCoordinateSystemColl.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.Guid("efc6e6d1-181a-490f-834c-fa7b2fff1a85")]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IAnsCoordinateSystemColl
  {
    // Property Count
    [System.Runtime.InteropServices.DispId(1)]
    System.UInt32 Count
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
      get;
    }

    /// <summary>
    /// Item is declared as a plain method rather than an indexer, so callers write get_Item(i) with
    /// an unsigned index, and the interface pointer it returns reaches managed code as a wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IAnsCoordinateSystem get_Item([System.Runtime.InteropServices.In] System.UInt32 lIdx);

    // Property Id
    [System.Runtime.InteropServices.DispId(3)]
    System.UInt32 Id
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
      get;
    }

    // Property Label
    [System.Runtime.InteropServices.DispId(4)]
    System.String Label
    {
      // The marshaller turns the BSTR returned by this getter into a managed string.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(5)]
    void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(6)]
    void Clear();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(7)]
    void Remove([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(8)]
    void RemoveAt([System.Runtime.InteropServices.In] System.UInt32 ulItemIdx);

    /// <summary>
    /// The name crosses as a BSTR, and since PreserveSig is not set, any failure HRESULT from this
    /// lookup surfaces as a COMException instead of a return code.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(9)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IAnsCoordinateSystem GetCoordinateSystemByName([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsFrameName);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(10)]
    void RemoveByID([System.Runtime.InteropServices.In] System.UInt32 ulFrameID);
  }
}
