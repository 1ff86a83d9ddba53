/*
 * Declares a native COM interface through which the caller fills nurbs curve data before handing
 * it to CreateNurbsCurve. It takes flags, control points, weights, knots, degree, period and knot
 * tolerance. Methods and property setters share one vtable, so their declaration order must stay
 * fixed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("126a9b80-2e90-419e-9b79-929592909487")]
    public interface IAnsNurbsCurveData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Flags([In] int isClosed, [In] int isPeriodic, [In] int singularity);

        /// <summary>
        /// numPoints is parameter zero and sets how many points are marshalled; the weights call is
        /// sized by its own count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ControlPoints([In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] idldsgelib.idlDSGePoint3d[] controlPoints);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Weights([In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] weights);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Knots([In] uint numKnots, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] knotVector);

        byte Degree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        double Period
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        double KnotTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
