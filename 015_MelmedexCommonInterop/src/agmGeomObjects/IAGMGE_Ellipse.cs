/*
 * Binds a COM ellipse that reports its 2D centre, its major and minor radii, its start and end
 * angles with a full-ellipse flag, and an x-axis value.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("2f439182-231b-463a-a1c6-7699aeebd2db")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_Ellipse
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCenter([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pt);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMajorRadius(out double Majradius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMinorRadius(out double Minradius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getAngles(out double alpha, out double beta, out int isFullEllipse);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getXaxis([In] [Out] ref double xAxis);
  }
}
