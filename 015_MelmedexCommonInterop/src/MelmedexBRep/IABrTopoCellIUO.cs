/*
 * Declares a vtable-only COM interface that tests proximity against another object of the same
 * interface, and reads or sets a mark flag and a three-value range box.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  
  
  [ComImport()]
  [Guid("f0e76bf7-f4ea-4ad4-9c06-285d8f03979f")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrTopoCellIUO
  {
    
    /// <summary>
    /// Each ref float is marshalled as the address of one caller-owned float, so to pass several
    /// values the caller passes a reference to the first element of an array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ProximityTest([In()] [MarshalAs(UnmanagedType.Interface)] IABrTopoCellIUO piOther, [In()] uint ulFlags, [In()] double dDistMax, [In()] double dDistMin, [In()] ref float pThisVertexList, [In()] ref float pThisBox, [In()] ref float pOtherVertexList, [In()] ref float pOtherBox);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetVertexList(out uint pVertList);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetIsMarked([In()] int bIsMarked);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetIsMarked(out int pbIsMarked);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetRangeBox([Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dMin, [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dMax);
  }
}
