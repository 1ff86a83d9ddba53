/*
 * Declares an IUnknown-based enumerator in the usual COM IEnum shape over IAnsBSTRVARIANTPair
 * objects. Calls bind by vtable order, so the members must stay in this sequence and the DispIds
 * play no part. Next returns one pair interface and a fetched count, Skip moves ahead, Reset
 * rewinds, and Clone returns another enumerator of the same type.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The COM interface IAnsEnumBSTRVARIANTPairs.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.Guid("09b83615-f2df-4502-a4c7-abef46dec2ec")]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAnsEnumBSTRVARIANTPairs
  {
    /// <summary>
    /// Only one pair slot is declared, and a success HRESULT such as S_FALSE raises no exception,
    /// so pcFetch is the only signal of whether a pair actually arrived.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    void Next([System.Runtime.InteropServices.In] System.UInt32 ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsBSTRVARIANTPair piPair, out System.UInt32 pcFetch);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    void Skip([System.Runtime.InteropServices.In] System.UInt32 ulNum);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    void Reset();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumBSTRVARIANTPairs pEnumPairs);
  }
}
