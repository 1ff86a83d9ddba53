/*
 * Declares an IUnknown-based COM enumerator over IAnsUINTUINTPair objects in the usual Next, Skip,
 * Reset and Clone shape. It binds by vtable order, so the member sequence must stay fixed, and the
 * DispIds play no part.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// The COM interface IAnsEnumUINTUINTPairs.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.Guid("489727ab-7dd7-4903-a882-bf5e6f7d1baa")]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAnsEnumUINTUINTPairs
  {
    /// <summary>
    /// Only one pair slot is declared. A success HRESULT such as S_FALSE is not turned into an
    /// exception, so pcFetch is what shows whether piPair holds a fetched pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    void Next([System.Runtime.InteropServices.In] System.UInt32 ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsUINTUINTPair piPair, out System.UInt32 pcFetch);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    void Skip([System.Runtime.InteropServices.In] System.UInt32 ulNum);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    void Reset();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumUINTUINTPairs pEnumPairs);
  }
}
