using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Only the two arguments and the base state are serialized. The cache fields are
    /// NonSerialized, so a deserialized instance has null update states and recomputes on its first
    /// query.
    /// </summary>
    [Serializable]
    public class MinDistanceBetweenObjectsDerivedValue : DerivedValueBase<double>, IDerivedObjectWithExplicitArguments
    {
        /// <summary>
        /// First argument of the measurement, set only by constructors and read through First;
        /// together with the second it defines equality, validity and dependencies.
        /// </summary>
        private readonly IDerivedObject boundedSpatial1;
        private readonly IDerivedObject boundedSpatial2;

        /// <summary>
        /// Combined update state of the first argument's determinants at the last computation;
        /// compared with a freshly built state to decide whether the cache still holds.
        /// </summary>
        [NonSerialized]
        private IUpdateState boundedSpatial1UpdateState;
        [NonSerialized]
        private IUpdateState boundedSpatial2UpdateState;
        [NonSerialized]
        private double? cachedValue;
        /// <summary>
        /// Meaningful only while cachedValue has a value; written together with it.
        /// </summary>
        [NonSerialized]
        private Point3D cachedStartPoint;
        [NonSerialized]
        private Point3D cachedEndPoint;

        /// <summary>
        /// GetMinDistanceMeasurementType and GetValueInfo only ever produce the first three
        /// members.
        /// </summary>
        public enum MinDistanceMeasurement
        {
            Axes,
            AxisObject,
            Objects,
            // The measure tool's reference measurements (between sphere centres, a plane and a sphere, a
            // plane and a centre), each the next value.
            BEWTEEN_REF_SPHERE_CENTERS,
            BEWTEEN_REF_PLANE_AND_SPHERE,
            BEWTEEN_REF_PLANE_AND_CENTER
        }

        /// <summary>
        /// Line-like arguments are AxisOfGeometric and FreeLineSegment. Two line-like arguments in
        /// any mix give Axes, exactly one gives AxisObject, and none gives Objects. For example,
        /// axis plus plane gives AxisObject, and segment plus axis gives Axes.
        /// </summary>
        public static MinDistanceMeasurement GetMinDistanceMeasurementType(MinDistanceBetweenObjectsDerivedValue value)
        {
            if ((value.boundedSpatial1 is AxisOfGeometric && value.boundedSpatial2 is AxisOfGeometric) ||
                (value.boundedSpatial1 is FreeLineSegment && value.boundedSpatial2 is FreeLineSegment) ||
                (value.boundedSpatial1 is AxisOfGeometric && value.boundedSpatial2 is FreeLineSegment) ||
                (value.boundedSpatial1 is FreeLineSegment && value.boundedSpatial2 is AxisOfGeometric))
            {
                return MinDistanceMeasurement.Axes;
            }
            else if (value.boundedSpatial1 is AxisOfGeometric || value.boundedSpatial2 is AxisOfGeometric ||
                     value.boundedSpatial1 is FreeLineSegment || value.boundedSpatial2 is FreeLineSegment)
            {
                return MinDistanceMeasurement.AxisObject;
            }
            return MinDistanceMeasurement.Objects;
        }

        protected MinDistanceBetweenObjectsDerivedValue() { }

        /// <summary>
        /// Copies base data only; both arguments stay null, so First and Second are unset on such
        /// an instance.
        /// </summary>
        protected MinDistanceBetweenObjectsDerivedValue(DerivedValueBase<double> other) : base(other)
        { }

        /// <summary>
        /// Whitelist checked by the Create overload that takes derived objects. The kinds match the
        /// ones TryGetDistance knows how to resolve. A null argument matches no `is` test and is
        /// rejected.
        /// </summary>
        private static bool IsAllowedType(IDerivedObject derivedObject)
        {
            return derivedObject is BoundedSpatialOfGeometric
                || derivedObject is AxisOfGeometric
                || derivedObject is PlaneOfGeometric
                || derivedObject is FreeCurve
                || derivedObject is FreeLineSegment
                || derivedObject is FreePoint
                || derivedObject is BoundedSpatialOfCustomObjectRendering;
        }

        /// <summary>
        /// Performs no type check; the Create factories filter the arguments before calling it.
        /// </summary>
        private MinDistanceBetweenObjectsDerivedValue(IDerivedObject boundedSpatial1, IDerivedObject boundedSpatial2)
        {
            this.boundedSpatial1 = boundedSpatial1;
            this.boundedSpatial2 = boundedSpatial2;
        }

        /// <summary>
        /// Used by frozen and remapped copies: base state comes from the other instance, the
        /// arguments are replaced, and the NonSerialized cache fields start empty, so the copy
        /// computes afresh.
        /// </summary>
        private MinDistanceBetweenObjectsDerivedValue(MinDistanceBetweenObjectsDerivedValue other,
            IDerivedObject newFirst, IDerivedObject newSecond) : base(other)
        {
            boundedSpatial1 = newFirst;
            boundedSpatial2 = newSecond;
        }

        public IDerivedObject First { get { return boundedSpatial1; } }
        public IDerivedObject Second { get { return boundedSpatial2; } }

        /// <summary>
        /// Converts each evaluation through GetDerivedObjectForArgument and fails as a whole,
        /// returning null, if either conversion yields nothing.
        /// </summary>
        public static MinDistanceBetweenObjectsDerivedValue Create(IEvaluation boundedSpatial1, IEvaluation boundedSpatial2)
        {
            var eval1 = GetDerivedObjectForArgument(boundedSpatial1);
            var eval2 = GetDerivedObjectForArgument(boundedSpatial2);

            if (eval1 == null || eval2 == null)
            {
                return null;
            }

            return new MinDistanceBetweenObjectsDerivedValue(eval1, eval2);
        }

        /// <summary>
        /// Rejects, with null, any argument outside IsAllowedType, including a null argument;
        /// otherwise stores both as given.
        /// </summary>
        public static MinDistanceBetweenObjectsDerivedValue Create(IDerivedObject boundedSpatial1, IDerivedObject boundedSpatial2)
        {
            if (!IsAllowedType(boundedSpatial1) || !IsAllowedType(boundedSpatial2))
            {
                return null;
            }

            return new MinDistanceBetweenObjectsDerivedValue(boundedSpatial1, boundedSpatial2);
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins: bounded geometric, mesh point,
        /// custom object, implicit custom object, then plain geometric as plane before axis. An
        /// evaluation matching none returns null.
        /// </summary>
        public static IDerivedObject GetDerivedObjectForArgument(IEvaluation evaluation)
        {
            var boundedGeometric = evaluation as IBoundedGeometric;
            if (boundedGeometric != null)
            {
                return new BoundedSpatialOfGeometric(boundedGeometric);
            }

            var meshPoint = evaluation as IMeshPoint;
            if (meshPoint != null)
            {
                // The mesh point code selects a triangle edge (P0–P1, P1–P2 or P2–P0) or a vertex.
                // For example, FaceP12 gives the segment from P1 to P2, and FaceP1 gives the point
                // P1. Any other code falls through to the custom-object and geometric checks
                // below.
                ITrimmedCurve tempCurve = null;
                if (meshPoint.Code == MeshPointCode.FaceP01)
                {
                    tempCurve = LineSegment.Create(meshPoint.P0, meshPoint.P1);
                }

                if (meshPoint.Code == MeshPointCode.FaceP12)
                {
                    tempCurve = LineSegment.Create(meshPoint.P1, meshPoint.P2);
                }

                if (meshPoint.Code == MeshPointCode.FaceP20)
                {
                    tempCurve = LineSegment.Create(meshPoint.P2, meshPoint.P0);
                }

                // Edge codes are turned into a free curve here, so the vertex checks below are
                // only reached when no edge code matched.
                if (tempCurve != null)
                {
                    return new FreeCurve(tempCurve, null);
                }

                if (meshPoint.Code == MeshPointCode.FaceP0)
                {
                    return new FreePoint(meshPoint.P0);
                }

                if (meshPoint.Code == MeshPointCode.FaceP1)
                {
                    return new FreePoint(meshPoint.P1);
                }

                if (meshPoint.Code == MeshPointCode.FaceP2)
                {
                    return new FreePoint(meshPoint.P2);
                }
            }

            var customObject = evaluation as ICustomObject;
            if (customObject != null)
            {
                // Custom objects are measured through a solid built from their rendering. When no
                // solid can be built, control falls through to the later checks instead of
                // failing.
                var solid = MeasureCustomObjectHelper.CreateSolidFromRendering(customObject);
                if (solid != null)
                {
                    return new BoundedSpatialOfCustomObjectRendering(solid);
                }
            }

            var implicitObject = evaluation as IImplicitCustomObject;
            if (implicitObject != null)
            {
                var solid = MeasureCustomObjectHelper.CreateSolidFromRendering(implicitObject);
                if (solid != null)
                {
                    return new BoundedSpatialOfCustomObjectRendering(solid);
                }
            }

            var geometric = evaluation as IGeometric;
            if (geometric != null)
            {
                // The plane is tried first, so geometry that could yield both a plane and an axis
                // is measured as a plane.
                var plane = PlaneOfGeometric.TryCreate(geometric);
                if (plane != null)
                {
                    return plane;
                }
                var axis = AxisOfGeometric.TryCreate(geometric);
                if (axis != null)
                {
                    return axis;
                }
            }

            return null;
        }

        /// <summary>
        /// Order-insensitive: distance(A, B) equals distance(B, A), which matches the symmetry of
        /// the distance itself. Both arguments must be pairwise equivalent, either in order or
        /// swapped.
        /// </summary>
        protected override bool EqualData(IDerivedValue<double> other)
        {
            var minValue = other as MinDistanceBetweenObjectsDerivedValue;
            if (minValue == null)
            {
                return false;
            }
            return (First.Equivalent(minValue.First) && Second.Equivalent(minValue.Second)) ||
                (First.Equivalent(minValue.Second) && Second.Equivalent(minValue.First));
        }

        /// <summary>
        /// Valid only when both arguments are valid in the document.
        /// </summary>
        public override bool IsValid(IDocument doc)
        {
            return First.IsValid(doc) && Second.IsValid(doc);
        }

        /// <summary>
        /// Both arguments' determinants concatenated, first then second; an evaluation both depend
        /// on appears twice.
        /// </summary>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return First.Determinants(context).Concat(Second.Determinants(context)).ToArray();
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return First.IsDependentOn(eval) || Second.IsDependentOn(eval);
        }

        /// <summary>
        /// Returns the distance with the two connection end points, or null on failure. For each
        /// argument it folds the update states of the current determinants into a new UpdateState.
        /// When both match the stored states, the cache answers; otherwise it recomputes.
        /// Determinants are queried again on every call, even on a cache hit.
        /// </summary>
        public Tuple<double, Point3D, Point3D> GetValueWithPoints(IEvalContext context)
        {
            var surface1StateId = new UpdateState(ObjectId.Empty);
            foreach (var determinant in First.Determinants(context))
            {
                surface1StateId.AddState(determinant.UpdateState);
            }

            var surface2StateId = new UpdateState(ObjectId.Empty);
            foreach (var determinant in Second.Determinants(context))
            {
                surface2StateId.AddState(determinant.UpdateState);
            }

            // Both stored states must exist; they are null on a fresh or deserialized instance,
            // which forces a computation.
            if (boundedSpatial1UpdateState != null && boundedSpatial2UpdateState != null
                && surface1StateId.Equals(boundedSpatial1UpdateState)
                && surface2StateId.Equals(boundedSpatial2UpdateState))
            {
                // Same inputs as a failed attempt: return null without retrying until a
                // determinant changes.
                if (cachedValue == null)
                {
                    return null;
                }
                return new Tuple<double, Point3D, Point3D>(cachedValue.Value, cachedStartPoint, cachedEndPoint);
            }

            // States are stored before computing, so a failure below is remembered: cachedValue
            // stays null and later calls with unchanged inputs return null at once.
            cachedValue = null;
            boundedSpatial1UpdateState = surface1StateId;
            boundedSpatial2UpdateState = surface2StateId;

            Point3D startPoint;
            Point3D endPoint;
            double value;
            if (!TryGetDistance(context, out startPoint, out endPoint, out value))
            {
                return null;
            }

            cachedValue = value;
            cachedStartPoint = startPoint;
            cachedEndPoint = endPoint;
            return new Tuple<double, Point3D, Point3D>(value, startPoint, endPoint);
        }

        /// <summary>
        /// Thin wrapper: shares the cache of GetValueWithPoints and drops the points.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            var valueTuple = GetValueWithPoints(context);
            if (valueTuple != null)
            {
                return valueTuple.Item1;
            }
            return null;
        }

        /// <summary>
        /// Same classification as GetMinDistanceMeasurementType, paired with a resource string
        /// naming each case for display.
        /// </summary>
        public override OblaLio.Numeric.ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            if ((boundedSpatial1 is AxisOfGeometric && boundedSpatial2 is AxisOfGeometric) ||
                (boundedSpatial1 is FreeLineSegment && boundedSpatial2 is FreeLineSegment) ||
                (boundedSpatial1 is AxisOfGeometric && boundedSpatial2 is FreeLineSegment) ||
                (boundedSpatial1 is FreeLineSegment && boundedSpatial2 is AxisOfGeometric))
            {
                return new MinDistanceValueInfo(OblaLio.Properties.Resources.MinDistanceBetweenAxes,
                    MinDistanceMeasurement.Axes);
            }
            else if (boundedSpatial1 is AxisOfGeometric || boundedSpatial2 is AxisOfGeometric || boundedSpatial1 is FreeLineSegment || boundedSpatial2 is FreeLineSegment)
            {
                return new MinDistanceValueInfo(OblaLio.Properties.Resources.MinDistanceBetweenAxisAndObject,
                    MinDistanceMeasurement.AxisObject);
            }
            else
            {
                return new MinDistanceValueInfo(OblaLio.Properties.Resources.MinDistanceBetweenObjects,
                    MinDistanceMeasurement.Objects);
            }
        }

        public override Func<double, double, double> Aggregator
        {
            get { return null; }
        }

        /// <summary>
        /// A new two-element array on each call, first argument then second.
        /// </summary>
        public IList<IDerivedObject> InputArguments
        {
            get { return new IDerivedObject[] { First, Second }; }
        }

        /// <summary>
        /// Stage one resolves each argument into exactly one form: a bounded spatial with its
        /// transform, a line, a point, or a plane. Each argument is of one kind, so at most one
        /// branch per side produces geometry. Stage two picks, in order: plane/plane, line/line,
        /// plane/line, bounded with plane or axis, and finally bounded with bounded through the
        /// modeler.
        /// </summary>
        public bool TryGetDistance(IEvalContext context, out Point3D startPoint, out Point3D endPoint, out double distance)
        {
            var derived1 = boundedSpatial1 as BoundedSpatialOfGeometric;
            var derived2 = boundedSpatial2 as BoundedSpatialOfGeometric;

            Matrix transform1 = null;
            Matrix transform2 = null;
            IBoundedSpatialWithExtremePointsAndSpan bounded1 = null;
            IBoundedSpatialWithExtremePointsAndSpan bounded2 = null;

            // When a non-identity transform comes back, transformed edge, face and bounded-spatial
            // wrappers are peeled to their master or original. The geometry passed on is then the
            // untransformed one, and the transform travels separately in transform1. The three
            // tests run in sequence, so each one sees the result of the previous unwrap.
            if (derived1 != null)
            {
                bounded1 = derived1.GetDerivedBoundedSpatial(context, false, out transform1);
                if (bounded1 == null)
                {
                    // If either argument fails to resolve, the whole measurement fails; no
                    // alternative form is tried.
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }

                if (transform1 != Matrix.Identity)
                {
                    if (bounded1 is TransformedEdge)
                    {
                        bounded1 = (bounded1 as TransformedEdge).Master;
                    }
                    if (bounded1 is TransformedFace)
                    {
                        bounded1 = (bounded1 as TransformedFace).Master;
                    }
                    if (bounded1 is TransformedBoundedSpatial)
                    {
                        bounded1 = (bounded1 as TransformedBoundedSpatial).Original as IBoundedSpatialWithExtremePointsAndSpan;
                    }
                }
            }

            if (derived2 != null)
            {
                bounded2 = derived2.GetDerivedBoundedSpatial(context, false, out transform2);
                if (bounded2 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }

                if (transform2 != Matrix.Identity)
                {
                    if (bounded2 is TransformedEdge)
                    {
                        bounded2 = (bounded2 as TransformedEdge).Master;
                    }
                    if (bounded2 is TransformedFace)
                    {
                        bounded2 = (bounded2 as TransformedFace).Master;
                    }
                    if (bounded2 is TransformedBoundedSpatial)
                    {
                        bounded2 = (bounded2 as TransformedBoundedSpatial).Original as IBoundedSpatialWithExtremePointsAndSpan;
                    }
                }
            }

            // Convert Custom Rendering to BoundedSpatialWithExtremePointsAndSpan
            var derived3 = boundedSpatial1 as BoundedSpatialOfCustomObjectRendering;
            var derived4 = boundedSpatial2 as BoundedSpatialOfCustomObjectRendering;
            // Custom renderings keep the transform exactly as returned; unlike geometric bounded
            // spatials, no wrapper unwrapping is applied.
            if (bounded1 == null && derived3 != null)
            {
                bounded1 = derived3.GetDerivedBoundedSpatial(context, false, out transform1);
                if (bounded1 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }

            if (bounded2 == null && derived4 != null)
            {
                bounded2 = derived4.GetDerivedBoundedSpatial(context, false, out transform2);
                if (bounded2 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }

            // Convert TrimmedCurves to BoundedSpatialWithExtremePointsAndSpan
            var derived5 = boundedSpatial1 as FreeLineSegment;
            var derived6 = boundedSpatial2 as FreeLineSegment;
            ILine line1 = null;
            ILine line2 = null;
            // A free line segment resolves to an ILine and is later merged into the axis slots, so
            // it is measured as a line rather than as a bounded shape.
            if (derived5 != null)
            {
                line1 = derived5.GetDerivedGeometry(context, false);
                if (line1 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }
            if (derived6 != null)
            {
                line2 = derived6.GetDerivedGeometry(context, false);
                if (line2 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }

            var derived7 = boundedSpatial1 as FreeCurve;
            var derived8 = boundedSpatial2 as FreeCurve;
            ITrimmedCurve tCurve1 = null;
            ITrimmedCurve tCurve2 = null;
            if (derived7 != null)
            {
                tCurve1 = derived7.GetDerivedGeometry(context, false);
                if (tCurve1 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }
            if (derived8 != null)
            {
                tCurve2 = derived8.GetDerivedGeometry(context, false);
                if (tCurve2 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }

            // A free curve is reduced to the straight segment between its end points, with
            // identity transform. An arc from (0,0,0) to (2,0,0) is therefore measured as the
            // segment joining those two points.
            if (bounded1 == null && tCurve1 != null)
            {
                bounded1 = LineSegment.Create(tCurve1.StartPoint, tCurve1.EndPoint);
                transform1 = Matrix.Identity;
            }
            if (bounded2 == null && tCurve2 != null)
            {
                bounded2 = LineSegment.Create(tCurve2.StartPoint, tCurve2.EndPoint);
                transform2 = Matrix.Identity;
            }

            // Convert FreePoints to BoundedSpatialWithExtremePointsAndSpan
            var derived9 = boundedSpatial1 as FreePoint;
            var derived10 = boundedSpatial2 as FreePoint;
            IPointCurve point1 = null;
            IPointCurve point2 = null;
            if (derived9 != null)
            {
                point1 = derived9.GetDerivedGeometry(context, false);
                if (point1 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }
            if (derived10 != null)
            {
                point2 = derived10.GetDerivedGeometry(context, false);
                if (point2 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }
            // Points become point curves at their origin with identity transform, so they go
            // through the bounded/modeler path.
            if (bounded1 == null && point1 != null)
            {
                bounded1 = new PointGeometryCurve(point1.Origin);
                transform1 = Matrix.Identity;
            }
            if (bounded2 == null && point2 != null)
            {
                bounded2 = new PointGeometryCurve(point2.Origin);
                transform2 = Matrix.Identity;
            }

            // Plane check
            var derived11 = boundedSpatial1 as PlaneOfGeometric;
            var derived12 = boundedSpatial2 as PlaneOfGeometric;
            IPlane plane1 = null;
            IPlane plane2 = null;
            if (derived11 != null)
            {
                plane1 = derived11.GetDerivedGeometry(context, false);
                if (plane1 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }
            if (derived12 != null)
            {
                plane2 = derived12.GetDerivedGeometry(context, false);
                if (plane2 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }

            var derived13 = boundedSpatial1 as AxisOfGeometric;
            var derived14 = boundedSpatial2 as AxisOfGeometric;
            ILine axis1 = null;
            ILine axis2 = null;
            if (derived13 != null)
            {
                axis1 = derived13.GetDerivedGeometry(context, false);
                if (axis1 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }
            if (derived14 != null)
            {
                axis2 = derived14.GetDerivedGeometry(context, false);
                if (axis2 == null)
                {
                    return TryGetHelper.Failed(out startPoint, out endPoint, out distance);
                }
            }

            // Two planes: with parallel normals, the distance is from plane1's origin to its
            // projection on plane2. For planes z=0 and z=5, origin (0,0,0) projects to (0,0,5),
            // giving 5. Non-parallel planes intersect, so both points sit on the intersection line
            // and the distance is 0.
            if (plane1 != null && plane2 != null)
            {
                if (plane1.DirZ.IsParallelTo(plane2.DirZ))
                {
                    startPoint = plane1.Origin;
                    endPoint = plane2.ProjectPoint(startPoint).Point;
                    var dir = endPoint - startPoint;
                    distance = dir.Magnitude;
                }
                else
                {
                    startPoint = plane1.Intersect(plane2).Origin;
                    endPoint = startPoint;
                    var dir = endPoint - startPoint;
                    distance = dir.Magnitude;
                }

                return true;
            }

            // Line segments join axes only after the plane/plane case, so segment/segment and
            // segment/axis pairs all take the line/line branch below.
            if (axis1 == null && line1 != null)
            {
                axis1 = line1;
            }

            if (axis2 == null && line2 != null)
            {
                axis2 = line2;
            }


            // One point is evaluated on each line at the parameters from TryIntersectLines, and
            // the distance is the length between them.
            if (axis1 != null && axis2 != null)
            {
                CurvesHelper.TryIntersectLines(axis1, axis2, out var param1, out var param2);
                startPoint = axis1.Evaluate(param1).Point;
                endPoint = axis2.Evaluate(param2).Point;
                var dir = endPoint - startPoint;
                distance = dir.Magnitude;
                return true;
            }

            // Now we only have axes and planes left
            if (plane1 != null && axis2 != null)
            {
                // A normal perpendicular to the line direction means the line runs parallel to the
                // plane. The line origin is then projected onto the plane: for plane z=0 and a
                // line through (0,0,3) along x, the distance is 3. Otherwise the line crosses the
                // plane and the projection of the crossing point is itself, giving distance 0.
                if (plane1.DirZ.IsPerpendicularTo(axis2.Direction))
                {
                    startPoint = plane1.ProjectPoint(axis2.Origin).Point;
                    endPoint = axis2.Origin;
                    var dir = endPoint - startPoint;
                    distance = dir.Magnitude;
                }
                else
                {
                    var intersect = Plane.IntersectPlaneAndLine(plane1, axis2);
                    startPoint = plane1.ProjectPoint(intersect.Point).Point;
                    endPoint = intersect.Point;
                    var dir = endPoint - startPoint;
                    distance = dir.Magnitude;
                }

                return true;
            }

            if (axis1 != null && plane2 != null)
            {
                // Mirror of the case above; here too the start point lies on the plane and the end
                // point on the line.
                if (plane2.DirZ.IsPerpendicularTo(axis1.Direction))
                {
                    startPoint = plane2.ProjectPoint(axis1.Origin).Point;
                    endPoint = axis1.Origin;
                    var dir = endPoint - startPoint;
                    distance = dir.Magnitude;
                }
                else
                {
                    var intersect = Plane.IntersectPlaneAndLine(plane2, axis1);
                    startPoint = plane2.ProjectPoint(intersect.Point).Point;
                    endPoint = intersect.Point;
                    var dir = endPoint - startPoint;
                    distance = dir.Magnitude;
                }

                return true;
            }

            // Only bounded shapes remain, possibly paired with a single plane or axis. Transforms
            // are normalized first, so the bounding boxes used below and the final modeler call
            // see the same matrices.
            if (bounded1 != null)
            {
                transform1 = RemoveExtraTransform(bounded1, transform1);
            }

            if (bounded2 != null)
            {
                transform2 = RemoveExtraTransform(bounded2, transform2);
            }

            if (bounded1 != null && bounded2 == null)
            {
                if (plane2 != null)
                {
                    using (var partition = new SetPartition(Partition.Tooling))
                    {
                        bounded2 = GetBoundedPlane(plane2, bounded1, transform1);
                        return DefaultModeler.Modeler.TryGetClosestSpan(bounded1, transform1, bounded2, Matrix.Identity, out startPoint, out endPoint, out distance);
                    }
                }
                else if (axis2 != null)
                {
                    bounded2 = GetBoundedAxis(axis2, bounded1, transform1);
                    return DefaultModeler.Modeler.TryGetClosestSpan(bounded1, transform1, bounded2, Matrix.Identity, out startPoint, out endPoint, out distance);
                }
            }
            else if (bounded2 != null && bounded1 == null)
            {
                if (plane1 != null)
                {
                    using (var partition = new SetPartition(Partition.Tooling))
                    {
                        bounded1 = GetBoundedPlane(plane1, bounded2, transform2);
                        return DefaultModeler.Modeler.TryGetClosestSpan(bounded1, Matrix.Identity, bounded2, transform2, out startPoint, out endPoint, out distance);
                    }
                }
                else if (axis1 != null)
                {
                    bounded1 = GetBoundedAxis(axis1, bounded2, transform2);
                    return DefaultModeler.Modeler.TryGetClosestSpan(bounded1, Matrix.Identity, bounded2, transform2, out startPoint, out endPoint, out distance);
                }
            }

            // Both sides are bounded shapes with their own transforms; the modeler's closest-span
            // query supplies the points and distance.
            return DefaultModeler.Modeler.TryGetClosestSpan(bounded1, transform1, bounded2, transform2, out startPoint, out endPoint, out distance);
        }

        private Matrix RemoveExtraTransform(IBoundedSpatialWithExtremePointsAndSpan bounded, Matrix origTransform)
        {
            // Some boundeds are defined in terms of points / axes which already include the transform.
            // For these, the transform in not needed.
            // Otherwise, we may get the transform from the derived value which will be wrong.
            // So, we will override it in this case to indicate that no transform is needed.

            // Yet other entities are not shifted correctly.  (e.g. planes)  In this case, we
            // use the transform provided by the derived value.

            if (bounded is TrimmedCurve || bounded is LineSegment || bounded is PointGeometryCurve || bounded is Arc)
            {
                return Matrix.Identity;
            }

            // Unchanged
            return origTransform;
        }

        /// <summary>
        /// The bounded shape's box, in its transformed position, is projected onto the axis to get
        /// a parameter interval, and the axis is trimmed to it. Points of the box project inside
        /// that interval, so the trimmed piece keeps the part of the line lying alongside the
        /// shape.
        /// </summary>
        private ITrimmedCurve GetBoundedAxis(ILine axis, IBoundedSpatial bound, Matrix transform)
        {
            var box = bound.GetBoundingBox(transform);
            box.GetProjection(axis.Origin, axis.Direction, out double min, out double max);
            return TrimmedCurve.Create(axis, new Interval(min, max));
        }

        /// <summary>
        /// The box is widened first when degenerate, for example for a point or a flat face. Its
        /// projections onto the plane's X and Y directions bound the sheet, padded by 500 on each
        /// side: an X projection of 10..20 gives a u range of -490..520.
        /// </summary>
        private IBody GetBoundedPlane(IPlane plane, IBoundedSpatial bound, Matrix transform)
        {
            var box = bound.GetBoundingBox(transform);
            box = Box.ExpandBoxIfDegenerate(box, 0.005, 0.02);
            box.GetProjection(plane.Origin, plane.DirX, out double minX, out double maxX);
            box.GetProjection(plane.Origin, plane.DirY, out double minY, out double maxY);
            return DefaultModeler.Modeler.CreateModel().CreateSheet(plane, new BoxUV(new Interval(minX - 500.0, maxX + 500.0), new Interval(minY - 500.0, maxY + 500.0)));
        }

        /// <summary>
        /// Both frozen arguments must come back as IDerivedBoundedSpatial; if either does not, no
        /// frozen copy is made and null is returned.
        /// </summary>
        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var copy1 = boundedSpatial1.GetFrozenCopy(context, freezePredicate) as IDerivedBoundedSpatial;
            var copy2 = boundedSpatial2.GetFrozenCopy(context, freezePredicate) as IDerivedBoundedSpatial;

            if (copy1 == null || copy2 == null)
            {
                return null;
            }

            return new MinDistanceBetweenObjectsDerivedValue(this, copy1, copy2);
        }

        /// <summary>
        /// Length info whose long name is the string given at construction; the one-argument
        /// constructor leaves measurementType at its default, Axes, the first enum member.
        /// </summary>
        public class MinDistanceValueInfo : OblaLio.Numeric.LengthValueInfo
        {
            private readonly string name;

            public MinDistanceMeasurement measurementType;

            public MinDistanceValueInfo(string name)
            {
                this.name = name;
            }

            public MinDistanceValueInfo(string name, MinDistanceMeasurement measurementType)
            {
                this.name = name;
                this.measurementType = measurementType;
            }

            public override string LongName
            {
                get { return name; }
            }
        }

        /// <summary>
        /// Both arguments must remap successfully; otherwise no copy is produced. The copy keeps
        /// base data through the copying constructor, and its cache starts empty.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedObject newFace;
            IDerivedObject newFace2;
            if (!boundedSpatial1.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newFace) ||
                !boundedSpatial2.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newFace2))
            {
                return TryGetHelper.Failed(out copy);
            }
            copy = new MinDistanceBetweenObjectsDerivedValue(this, newFace, newFace2);
            return true;
        }

        /// <summary>
        /// Same rule as the context-based overload, with the remapping driven by a moniker delegate
        /// instead.
        /// </summary>
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedObject newFace;
            IDerivedObject newFace2;
            if (!boundedSpatial1.TryCreateRemappedCopy(remapDelegate, out newFace) ||
                !boundedSpatial2.TryCreateRemappedCopy(remapDelegate, out newFace2))
            {
                return TryGetHelper.Failed(out copy);
            }
            copy = new MinDistanceBetweenObjectsDerivedValue(this, newFace, newFace2);
            return true;
        }
    }
}
