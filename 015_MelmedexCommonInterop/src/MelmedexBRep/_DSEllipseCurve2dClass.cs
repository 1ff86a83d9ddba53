/*
 * Exposes a creatable COM class for a 2D ellipse curve to managed code. Every member is an extern
 * stub with no body in C#, and the runtime forwards each call to the native object through
 * IDSEllipseCurve2d. initEllipseCurve and setData are the only members that take defining data
 * such as center, axis and radii. The other members take at most a parameter value or a point, and
 * they return results through out and ref arguments rather than return values. Calling new on the
 * class activates the native object by the class GUID.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Security.Permissions;
using Melmedex.Common.Interop.idldsgelib;

/// <summary>
/// ComImport with this Guid tells the runtime to activate the native class by that CLSID when new
/// is called. FCanCreate marks the class as creatable.
/// </summary>
[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("af0534b1-6bdd-439d-9f30-21f74a317f91")]
public class _DSEllipseCurve2dClass : IDSEllipseCurve2d
{
    /// <summary>
    /// InternalCall with MethodCodeType.Runtime is how every member here is declared. The runtime
    /// supplies the body by calling the matching slot of the implemented interface, so no managed
    /// logic runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void CreateDSEllipseCurve2d();
    /// <summary>
    /// Returns the whole definition in one call: a center point and three direction vectors as
    /// idldsgelib structs, followed by three doubles. The extra [Out] on the last three adds
    /// nothing beyond what out already tells the marshaller.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getEllipseData(out Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d center,
                                              out Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d normal,
                                              out Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d xaxis,
                                              out Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d yaxis,
                                              [Out] out double major,
                                              [Out] out double minor,
                                              [Out] out double leng);
    /// <summary>
    /// Both doubles are written by the native object, and the method takes no input.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getCurveParameters(out double s1, out double s2);
    /// <summary>
    /// location and tangent are [In, Out] ref, so the caller's structs are sent in and overwritten
    /// with what the native side writes back. C# requires ref arguments to be definitely assigned,
    /// so pass initialized variables.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateTangent([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d location, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d tangent);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateFirstDerivative([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d firstder);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateBinormal([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d biNormal);
    /// <summary>
    /// Fills both the first and the second derivative vectors in one call, each as [In, Out] ref.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateSecondDerivative([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d firstDer,
                                                                           [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d secondDer);
    /// <summary>
    /// sparmGuess and projectionPoint are inputs, with the point passed by reference and marked
    /// [In]. The result comes back twice: as a parameter in sparmOfProjectedPoint and as a point in
    /// projectedPoint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void project([In] double sparmGuess, [In] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectionPoint,
                                       out double sparmOfProjectedPoint, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectedPoint);
    /// <summary>
    /// Same argument pattern as project, with an extra tolerance value tolp at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void projectTol([In] double sparmGuess, [In] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectionPoint,
                                          out double sparmOfProjectedPoint, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d projectedPoint, [In] double tolp);
    /// <summary>
    /// Takes two parameter values and writes a single double result to length.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getLength([In] double sparm1, [In] double sparm2, out double length);
    /// <summary>
    /// Passes the address of a single double. If the argument is an array element such as box[0],
    /// the native side receives that element's address, and this signature does not say how many
    /// doubles are written from there.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void getMinMaxBox([In, Out] ref double box);
    /// <summary>
    /// All three vectors and both points go in by read-only ref, followed by the two sizes as
    /// doubles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void initEllipseCurve([In] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d center, [In] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d normal,
                                                [In] ref Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d xaxis, [In] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d thirdPoint,
                                                [In] double major, [In] double minor);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void evaluateLocation([In] double sparm, [In, Out] ref Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d location);
    /// <summary>
    /// Unlike initEllipseCurve, takes the point and vector by value and has no normal or third
    /// point.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void setData([In] idlDSGePoint2d center, [In] idlDSGeVector2d xAxis, [In] double majRad, [In] double minRad);
}
