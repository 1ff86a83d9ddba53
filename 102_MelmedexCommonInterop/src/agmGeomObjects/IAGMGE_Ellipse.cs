/*
 * Reads a native ellipse's 2D centre, its major and minor radii, an angle pair with a full-ellipse
 * flag, and an x-axis value through COM.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2f439182-231b-463a-a1c6-7699aeebd2db"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_Ellipse
    {
        /// <summary>
        /// Unlike IAGMGE_Circle.getCenter, the array here is marked out only, but the caller must
        /// still allocate two elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCenter([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] pt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMajorRadius(out double Majradius);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinorRadius(out double Minradius);
        /// <summary>
        /// Out parameters need no initial value, whereas the circle's ref versions do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAngles(out double alpha, out double beta, out int isFullEllipse);
        /// <summary>
        /// xAxis is a single ref double, so initialise it before calling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getXaxis([In, Out] ref double xAxis);
    }
}
