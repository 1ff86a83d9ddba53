/*
 * Represents a single point of a sketch curve for the solver, identified by a point type and, for
 * spline points, an index. Position derives the 2D location from the owning curve proxy: a start
 * or end point, a centre, one of the four axis ends of an ellipse, or a spline control or fit
 * point. GetAutoconstrainWeight scores candidate automatic constraints and favours coincidence
 * between two line endpoints. The index can be changed later through SetPointIndex.
 */
namespace OblaLio.DCMSketch
{
    public class DCMPoint : DCMGeometry, IDCMPoint, IDCMGeometry, IHasGenericDCMProxy
    {
        private DCMPointType myPointType;
        /// <summary>
        /// Only the spline control and fit point types read this index; -1 is the default when none
        /// is given.
        /// </summary>
        private int pointIndex;

        private readonly bool doDebug;

        public DCMPoint(IDCMSketchCurveProxy dcmColl, DCMPointType ptType, int index = -1) : base(dcmColl)
        {
            myPointType = ptType;
            pointIndex = index;
            doDebug = false;
        }

        public override DCMGeometryType Identify()
        {
            return DCMGeometryType.dcmGeomPoint;
        }

        public override double GetAutoconstrainWeight(DCMConstraintType constraint, IDCMGeometry otherGeometry)
        {
            // Only line start and end points count as line ends; circle, ellipse and spline end
            // points do not.
            bool lineEnd = myPointType == DCMPointType.dcmPointLineStart || myPointType == DCMPointType.dcmPointLineEnd;
            var otherPoint = otherGeometry as IDCMPoint;
            var otherLineEnd = false;
            // When the other geometry is not a point, otherLineEnd stays false.
            if (otherPoint != null)
            {
                var otherPointType = otherPoint.GetPointType();
                otherLineEnd = otherPointType == DCMPointType.dcmPointLineStart ||
                               otherPointType == DCMPointType.dcmPointLineEnd;
            }

            switch (constraint)
            {
                case DCMConstraintType.dcmConstraintConcentric:
                    return 3;
                case DCMConstraintType.dcmConstraintParallel:
                    return 3;
                case DCMConstraintType.dcmConstraintPerpendicular:
                    return 2;
                case DCMConstraintType.dcmConstraintCoincident:
                    // Two line endpoints score 9 for coincident and any other pairing scores 8, so
                    // joining line ends ranks above every other weight in this table.
                    if (lineEnd & otherLineEnd)
                    {
                        return 9;
                    }

                    return 8;
                case DCMConstraintType.dcmConstraintTangent:
                    return 1;
                case DCMConstraintType.dcmConstraintSymmetric:
                    return -5;
                case DCMConstraintType.dcmConstraintEqualRadius:
                    return 2;
                case DCMConstraintType.dcmConstraintEqualDistance:
                    return 0.75;
                case DCMConstraintType.dcmConstraintMidpoint:
                    return 0.75;
                default:
                    return -5; // lower "priority"
            }
        }

        public void Position(out double[] pos)
        {
            // Every case below that reads obj casts it to Geometry.IHasCurve, so those point types
            // need the trimmed curve to implement that interface.
            var obj = ownerCollection.GetISketchCurve.TrimmedCurve;
            // Point types not listed in the switch keep this zero point and report (0, 0).
            var target = new Geometry.Point3D(0, 0, 0);
            switch (myPointType)
            {
                // Independent points share the start-point case, so a lone point is read from its
                // curve's StartPoint.
                case DCMPointType.dcmPointIndependent:
                case DCMPointType.dcmPointLineStart:
                case DCMPointType.dcmPointCircleStart:
                case DCMPointType.dcmPointEllipseStart:
                case DCMPointType.dcmPointSplineStart:
                    target = ownerCollection.GetISketchCurve.StartPoint;
                    break;
                case DCMPointType.dcmPointLineEnd:
                case DCMPointType.dcmPointCircleEnd:
                case DCMPointType.dcmPointEllipseEnd:
                case DCMPointType.dcmPointSplineEnd:
                    target = ownerCollection.GetISketchCurve.EndPoint;
                    break;
                case DCMPointType.dcmPointCircleCenter:
                {
                    var circle = ((Geometry.IHasCurve)obj).Curve;
                    target = ownerCollection.GetISketchCurve.Origin;
                    break;
                }
                case DCMPointType.dcmPointEllipseCenter:
                {
                    var ellipse = ((Geometry.IHasCurve)obj).Curve;
                    target = ownerCollection.GetISketchCurve.Origin;
                    break;
                }
                // Each axis end is the origin moved by the major or minor radius along the unit
                // vector of DirX or DirY in the solver plane; for example, origin (1, 2), unit
                // DirX (1, 0) and major radius 3 give (4, 2) here and (-2, 2) for the second major
                // point.
                case DCMPointType.dcmPointEllipseMajorFirst:
                {
                    var ellipse = ((Geometry.IHasCurve)obj).Curve;
                    // These direct casts require the owner's curve to be an ISketchEllipseProxy,
                    // or they throw.
                    target = ownerCollection.GetISketchCurve.Origin +
                             (ownerCollection.GetISketchCurve.TransformToDCMPlane *
                              ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).DirX).UnitVector *
                             ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).MajorRadius;
                    break;
                }
                case DCMPointType.dcmPointEllipseMajorSecond:
                {
                    var ellipse = ((Geometry.IHasCurve)obj).Curve;
                    target = ownerCollection.GetISketchCurve.Origin -
                             (ownerCollection.GetISketchCurve.TransformToDCMPlane *
                              ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).DirX).UnitVector *
                             ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).MajorRadius;
                    break;
                }
                case DCMPointType.dcmPointEllipseMinorFirst:
                {
                    var ellipse = ((Geometry.IHasCurve)obj).Curve;
                    target = ownerCollection.GetISketchCurve.Origin +
                             (ownerCollection.GetISketchCurve.TransformToDCMPlane *
                              ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).DirY).UnitVector *
                             ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).MinorRadius;
                    break;
                }
                case DCMPointType.dcmPointEllipseMinorSecond:
                {
                    var ellipse = ((Geometry.IHasCurve)obj).Curve;
                    target = ownerCollection.GetISketchCurve.Origin -
                             (ownerCollection.GetISketchCurve.TransformToDCMPlane *
                              ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).DirY).UnitVector *
                             ((ISketchEllipseProxy)ownerCollection.GetISketchCurve).MinorRadius;
                    break;
                }
                case DCMPointType.dcmPointSplineControl:
                {
                    var spline = ((Geometry.IHasCurve)obj).Curve;
                    // If the curve is not a spline proxy, the point falls back to Point3D.Origin
                    // instead of failing.
                    target = (ownerCollection.GetISketchCurve as ISketchSplineProxy)?.ControlPoint(pointIndex) ??
                             Geometry.Point3D.Origin;
                    break;
                }
                case DCMPointType.dcmPointSplineFit:
                {
                    var spline = ((Geometry.IHasCurve)obj).Curve;
                    target = (ownerCollection.GetISketchCurve as ISketchSplineProxy)?.FitPoint(pointIndex) ??
                             Geometry.Point3D.Origin;
                    break;
                }
            }

            if (doDebug)
            {
                System.Diagnostics.Debug.WriteLine($"{Owner} {myPointType} {pointIndex} {target}");
            }

            // Only X and Y are passed on; any Z value of the target is discarded.
            var vec = new vec_2d(target.X, target.Y);
            pos = (double[])vec;
        }

        public DCMPointType GetPointType()
        {
            return myPointType;
        }

        public int GetPointIndex()
        {
            return pointIndex;
        }

        public void SetPointIndex(int newIndex)
        {
            // Changes which spline point Position reads; it has no effect on other point types.
            pointIndex = newIndex;
        }
    }
}
