/*
 * Binds a COM circle that reports its 2D centre, its radius, and its start and end angles together
 * with a full-circle flag.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("a9f664c7-0f21-4ed9-b5d6-3fe7788acdaa")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_Circle
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCenter([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pt);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getRadius([In] [Out] ref double radius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getAngles([In] [Out] ref double alpha, [In] [Out] ref double beta, [In] [Out] ref int isFullCircle);
  }
}
