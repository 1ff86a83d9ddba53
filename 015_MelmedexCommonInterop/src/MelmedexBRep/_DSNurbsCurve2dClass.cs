/*
 * Exposes a creatable COM class for a 2D NURBS curve. Every member is an extern stub that the
 * runtime forwards to the native object through IDSNurbsCurve2d. A curve can be defined from raw
 * arrays with initNurbsCurve or fitted through points, and it can then be evaluated, projected
 * onto, measured, trimmed, split or sampled into point buffers. Bulk data crosses the boundary as
 * IntPtr, so the caller owns that unmanaged memory, sizes it and keeps it valid for the whole
 * call. getBCurveInfo returns the same eight scalars as getBCurveData without touching any buffer.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Security.Permissions;
using Melmedex.Common.Interop.idldsgelib;

[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("fde822fb-cbad-4642-8aae-52eded3f2440")]
public class _DSNurbsCurve2dClass : IDSNurbsCurve2d
{
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void CreateDSNurbsCurve2d();
    /// <summary>
    /// All eight values are outputs. Yes/no fields such as periodic, closed and rational come back
    /// as int rather than bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getBCurveInfo(out int nCtrls, out int nKnots, out int order, out int periodic, out int closed, out int cType, out int dim, out int rational);
    /// <summary>
    /// Unlike the other six scalars, nCtrls and nKnots go in and come back. knots, weights and
    /// ctrls are bare addresses with no size given to the marshaller, so they must already point at
    /// enough memory for what the native side writes; getBCurveInfo can be called first to learn
    /// the counts. EditorBrowsable(Never) only hides this member from IntelliSense, and it stays
    /// callable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getBCurveData([In, Out] ref int nCtrls, [In, Out] ref int nKnots, out int order, out int periodic, out int closed, out int cType, out int dim, out int rational,
                                             [In, Out] IntPtr knots, [In, Out] IntPtr weights, [In, Out] IntPtr ctrls);
    /// <summary>
    /// Reports the flag as an int through an out argument rather than a bool return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void isPeriodic(out int isPeriodic);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getCurveParameters(out double s1, out double s2);
    /// <summary>
    /// location and tangent are [In, Out] ref, so initialized structs go in and are overwritten on
    /// return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateTangent([In] double s, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d location, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d tangent);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateFirstDerivative([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d der);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateBinormal([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d biNormal);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateSecondDerivative([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d firstDer,
                                                        [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d secondDer);
    /// <summary>
    /// The point to project goes in by [In] ref. The result arrives both as a parameter in
    /// sparmOfProjectedPoint and as a point in projectedPoint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void project([In] double sparmGuess, [In] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectionPoint,
                                       out double sparmOfProjectedPoint, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectedPoint);
    /// <summary>
    /// Same as project, plus the tolerance tolp as the last argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void projectTol([In] double sparmGuess, [In] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectionPoint,
                                          out double sparmOfProjectedPoint, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectedPoint, [In] double tolp);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getLength([In] double sparm1, [In] double sparm2, out double length);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getMinMaxBox([In, Out] ref double box);
    /// <summary>
    /// nPt travels beside the pts pointer because an IntPtr carries no length. The two end tangents
    /// are passed by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void fitNurbsThroughPoints([In] int nPt, [In] IntPtr pts, [In] Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d endTangent1, [In] Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d endTangent2);
    /// <summary>
    /// Adds a second raw pointer for the parameter values. It is named _params because params is a
    /// C# keyword.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void fitNurbsToPointsParams([In] int nPt, [In] IntPtr pts, [In] IntPtr _params, [In] Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d endTangent1, [In] Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d endTangent2);
    /// <summary>
    /// Takes the same eight scalars that getBCurveData returns, in the same order, followed by the
    /// knots, weights and control point pointers in the same order as well.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void initNurbsCurve([In] int nCtrls, [In] int nKnots, [In] int order, [In] int isPeriodic, [In] int isClosed, 
                                              [In] int cType, [In] int dim, [In] int rat, [In] IntPtr knots, 
                                              [In] IntPtr weights, [In] IntPtr controlPoints);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateLocation([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d location);
    /// <summary>
    /// The trim point is passed by value, and LeaveBeginningSide is an int flag rather than a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void TrimNurbs2dCurve([In] idlDSGePoint2d trimPoint, [In] int LeaveBeginningSide);
    /// <summary>
    /// Both result slots are ref object marshalled as IUnknown. The caller passes an object or null
    /// in each and receives whatever the native side places there. A received object must be cast
    /// to the wanted interface before use, and that cast performs a QueryInterface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void SplitNurbs2dCurve([In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object BeginNurbs2d,
                                                 [In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object EndNurbs2d,
                                                 [In] Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d splitPoint);
    /// <summary>
    /// points is a caller-owned buffer with no length known to the marshaller. It must be large
    /// enough for the output that nFacetsPerSegment and nSeg lead to.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void getFacetPoints([In] int nFacetsPerSegment, [In] int nSeg, [In, Out] IntPtr points);
    /// <summary>
    /// Writes into the caller's buffer for the range smin to smax and returns a count in
    /// numPointsOut. That count, not the buffer size, tells how much of the buffer was filled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void evaluatePositionArray([In] int nPointsPerSegment, [In] int nSeg, [In, Out] IntPtr points, [In] double smin, [In] double smax, out int numPointsOut);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void SetParameters([In] double smin, [In] double smax);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void SetTightKnotTol();
}
