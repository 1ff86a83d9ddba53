/*
 * Exposes seven unmanaged sizing calculations to managed code through an IUnknown-only COM
 * interface. Each method takes its inputs by value and returns every result through out
 * parameters, which the marshaller copies back after the call. Integer parameters such as
 * bHasSheets and eBodyType pass as plain 32-bit ints.
 */
namespace Melmedex.Common.Interop.MeshingController;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Because the interface is IUnknown-only, calls bind by vtable slot in declaration order, and the
/// DispId attributes below play no part in dispatch.
/// </summary>
[Guid("a51a1b62-a6ed-4e2c-8afa-205a09cbf3ff")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshDefaultAttributes
{
  [DispId(1)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void CalculateSpanAngleOption([In] double sin, [In] int iSpanAngleOption, [In] int brad,
   [Out] out double dSpanAngle, [Out] out int iNSRNumber);
  
  /// <summary>
  /// All six inputs, including the two integers, are passed by value, and hValue holds the only
  /// result.
  /// </summary>
  [DispId(2)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void CalculateHValueForAssem([In] double sIn, [In] double diagOfPart, [In] double diagOfAssem, [In] double adjustedLengthForAssem,
   [In] int iNumHD, [In] int eBodyType, [Out] out double hValue);
  
  [DispId(3)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void CalculateMinSizeSF([In] double dMaxSize, [In] int bHasSheets, [Out] out double dMinSize);
  
  [DispId(4)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void CalculateMaxSizeSF([In] double dMaxFaceSize, [In] int bHasSheets, [Out] out double dMaxSize);
  
  [DispId(5)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void CalculateGlobalElementPercentAndLengthConstant([In] double diagonal, [Out] out double percent, [Out] out double modifieddiagonal);
  
  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void GetMaxFaceSize([In] int iPhysicsPreference, [In] double sIn, [In] double unmodifiedDiagonal, [In] double modifiedDiagonal,  [In] int bHasSheets,
   [Out] out double dMaxFaceSize, [Out] out double dAverageSheetArea);
  
  [DispId(7)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void GetDefeaturingToleranceSF([In] double dMinSize, [In] int bHasSheets, [Out] out double dTolVal);
}
