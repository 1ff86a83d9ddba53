/*
 * Binds a 2D COM edge. Callers query its topology type, centre, length, end points, bounding box
 * and parameter range, evaluate position and direction at a parameter, project points onto it, and
 * reach its owning sketch and plane. The caller allocates each fixed-size double array with at
 * least the stated length. Declaration order fixes each method's native slot.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using Melmedex.Common.Interop.idldsgelib;
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("529a44ff-9221-4ac8-8137-cd72b0bd3294")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_Edge
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTopoType([In] [Out] ref agmTypes.ansTopoType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCenter([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] xy);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getLength([In] [Out] ref double length);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void basePt([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] xy);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void endPt([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] xy);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void alignEdgeToPosAxis([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] vec);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getFullId([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] sbyte[] str);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getEdgeFacets();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEnds3d([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] start, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] end);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void get2dBoundBox(out idlDSGePoint2d pMin, out idlDSGePoint2d pMax);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getParameters(out double sbegin, out double send);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void evaluateFirstDir([In] ref double parameter, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pointOut, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] FirstDir);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void evaluatePosition([In] ref double parameter, out idlDSGePoint2d pointOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void projectPoint([In] ref idlDSGePoint2d pointIn, [In] ref idlDSGePoint2d helpPoint, out double parameter, out idlDSGePoint2d pointOnCurve);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getOwnerSketch([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref IAGMGE_FSketch sketch);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getOwnerPlane([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref IAGMGE_FPlane plane);
  }
}
