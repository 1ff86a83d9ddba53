/*
 * Declares a vtable-only COM interface that returns a torus's defining data and a normal through
 * caller-supplied buffers.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  
  
  [ComImport()]
  [Guid("536b18d7-e292-4bcf-bed3-ffc809c9dfe6")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrTorus
  {
    
    /// <summary>
    /// Pass three-element arrays for the center and axis, which the native call fills. The two
    /// radii come back through out doubles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTorusData([Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pCenterPoint, [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pAxisVector, out double pMajorRadius, out double pMinorRadius);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNormal([Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pNorm);
  }
}
