/*
 * Reads and writes a native analysis ply's BSTR identifier and unsigned element count, and exposes
 * two raw data readers that are hidden from IntelliSense.
 */
namespace Melmedex.Common.Interop.DSObjects;

using Melmedex.Common.Interop;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("a6b9198c-b80b-4155-8835-9631d8f4261e")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface IDSAnalysisPly
{

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getIdentifier([MarshalAs(UnmanagedType.BStr)] [In,  Out] ref string pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setIdentifier([MarshalAs(UnmanagedType.BStr)] string newVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getNumberOfElements([MarshalAs(UnmanagedType.U4)] [In,  Out] ref uint pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setNumberOfElements([MarshalAs(UnmanagedType.U4)] uint newVal);

  /// <summary>
  /// The piece count comes back through the out int, while the pieces travel through a raw pointer
  /// passed by value, so the caller supplies native storage for them and decodes what is written
  /// there.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void getPlyData([MarshalAs(UnmanagedType.I4)] [Out] out int pNPlyPieces, [Out] nint ppPlyPieces);

  /// <summary>
  /// Follows the same count-plus-raw-pointer pattern as getPlyData.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void getCoordinateSystemData([MarshalAs(UnmanagedType.I4)] [Out] out int pNCoordinateSystems, [Out] nint ppCoordinateSystemsData);
}
