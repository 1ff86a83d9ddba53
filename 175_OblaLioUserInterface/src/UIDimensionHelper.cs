/*
 * Static helpers for UI dimensions: they track flips of a clockwise flag, build planes from points
 * and directions, and build the line or arc a dimension is drawn along from its anchor lines. They
 * also rebuild a geometry with a new base point or direction and find a curve or plane shared by
 * sibling dimensions. Geometry changes dispatch on the concrete geometry type and return null for
 * types they do not handle. GetCurve turns a directed-distance geometry into a line and an angle
 * geometry into a unit circle, and GetCommonCurve and GetCommonPlane rest on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public static class UIDimensionHelper
    {
        /// <summary>
        /// Both angles are first passed through AngleHelper.ClampAround around 0, and the signs are
        /// compared only when both then lie within [-π/2, π/2]. Every other case, including two
        /// angles of the same nonzero sign, keeps oldClockWise.
        /// </summary>
        public static bool CheckClockwiseChanged(bool oldClockWise, double oldAngle, double newAngle)
        {
            oldAngle = AngleHelper.ClampAround(oldAngle, 0.0);
            newAngle = AngleHelper.ClampAround(newAngle, 0.0);

            var angleQ1 = new Interval(-Math.PI / 2.0, Math.PI / 2.0);
            if (angleQ1.Contains(newAngle, Accuracy.AngleAccuracy) && angleQ1.Contains(oldAngle, Accuracy.AngleAccuracy))
            {
                var sign1 = Accuracy.CompareAngle(newAngle, 0.0);
                var sign2 = Accuracy.CompareAngle(oldAngle, 0.0);

                // Example: old 0.3 and new -0.2 give sign1 -1 and sign2 1, so the result is false;
                // the reverse gives true, and an old angle of exactly zero takes the new angle's
                // sign, with zero counting as true.
                if (sign1 == -1 && sign2 == 1) return false;
                if (sign1 == 1 && sign2 == -1) return true;
                if (sign2 == 0) return sign1 >= 0;
            }

            return oldClockWise;
        }

        public static IPlane GetPlaneFromPointDirAndDirZ(Point3D a, Direction inPlaneDirection, Direction dirZ)
        {
            // A direction parallel to dirZ would make the cross product zero, so an arbitrary
            // perpendicular serves as the second axis instead.
            return inPlaneDirection.IsParallelTo(dirZ) ?
                new Plane(a, inPlaneDirection, inPlaneDirection.ArbitraryPerpendicular) :
                new Plane(a, inPlaneDirection, Vector.Cross(dirZ, inPlaneDirection).Direction);
        }

        public static IPlane GetPlaneFromTwoPointsAndDirZ(Point3D a, Point3D b, Direction dirZ)
        {
            // Coincident points give no direction, so the plane is built from a and dirZ alone.
            if (a == b)
                return new Plane(a, dirZ);

            var direction = (b - a).Direction;
            return direction.IsParallelTo(dirZ) ?
                new Plane(a, direction, direction.ArbitraryPerpendicular) :
                new Plane(a, direction, Vector.Cross(dirZ, direction).Direction);
        }

        public static ITrimmedCurve GetOffsetCurveOther(ITrimmedCurve baseCurve, double modelSpaceOffset,
            Point3D targetPoint, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
        {
            // The offset curve is made to pass through the point at parameter modelSpaceOffset on
            // the start anchor line.
            var startPoint = ((IHasCurve)startAnchorLine).Evaluate(modelSpaceOffset).Point;
            var param1 = baseCurve.ProjectPointToCurve(startAnchorLine.Origin).Param;
            var param2 = baseCurve.ProjectPointToCurve(endAnchorLine.Origin).Param;
            // The base curve is cut down to the span between the projections of both anchor
            // origins; firstIsLarger swaps the boolean passed to each Retrim call, so either order
            // of the two parameters is handled.
            var firstIsLarger = Accuracy.CompareDoubles(param1, param2) == 1;
            baseCurve = TrimmedCurve.Retrim(baseCurve, param1, !firstIsLarger);
            baseCurve = TrimmedCurve.Retrim(baseCurve, param2, firstIsLarger);
            return CurveChain.CreateSingleTrimmedCurve(OffsetHelper.Offset(baseCurve, startPoint, dimensionPlane), false);
        }

        public static ITrimmedCurve GetOffsetCurveLinear(double offset, ILine startAnchorLine, ILine endAnchorLine)
        {
            // Example: a start anchor at (0,0,0) along +Y with offset 2 gives (0,2,0); an end
            // anchor through (5,0,0) along +Y projects this to (5,2,0), giving a segment of length
            // 5; null is returned when both ends coincide.
            var point = ((IHasCurve)startAnchorLine).Evaluate(offset).Point;
            var point3d = ((IHasCurve)endAnchorLine).ProjectPoint(point).Point;
            return point == point3d ? null : new LineSegment(point, point3d);
        }

        public static ITrimmedCurve GetOffsetCurveAngular(Point3D? basePoint, double offset, Point3D targetPoint,
            IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
        {
            Point3D point;
            // The arc centre is basePoint when one is given; otherwise it is the anchor lines'
            // intersection, or the midpoint of their origins when they are parallel, and any other
            // intersection outcome returns null.
            if (!basePoint.HasValue)
            {
                var intersection = CurvesHelper.TryIntersectLines(startAnchorLine, endAnchorLine, out point);
                if (intersection == LineIntersection.Parallel)
                {
                    point = Point3D.GetMidPoint(startAnchorLine.Origin, endAnchorLine.Origin);
                }
                else if (intersection != LineIntersection.OK)
                {
                    return null;
                }
            }
            else
            {
                point = basePoint.Value;
            }

            // Each radial direction points from the centre to an anchor origin, falling back to
            // that anchor's own direction when the origin is the centre.
            var direction1 = (startAnchorLine.Origin - point).Direction;
            if (direction1.IsZero)
                direction1 = startAnchorLine.Direction;
            var direction2 = (endAnchorLine.Origin - point).Direction;
            if (direction2.IsZero)
                direction2 = endAnchorLine.Direction;
            var dirZ = dimensionPlane.DirZ;
            // The component along the plane normal is removed from direction2; if nothing remains,
            // there is no in-plane end direction and null is returned.
            direction2 = direction2.RemoveComponent(dirZ);
            if (direction2.IsZero)
                return null;
            // Example: with the centre at the origin, a start origin (1,0,0) and offset 1, the arc
            // starts at (2,0,0); its end is at the same radius 2 along direction2, for instance
            // (0,2,0) for +Y.
            var point3d1 = startAnchorLine.Origin + direction1 * offset;
            var point3d2 = point + (point - point3d1).Magnitude * direction2;
            // When both ends coincide, a zero-length trimmed line across the start anchor in the
            // plane is returned in place of an arc.
            return point3d1 == point3d2
                ? new TrimmedCurve(new Line(point3d1, Vector.Cross(startAnchorLine.Direction, dirZ).Direction),
                    new Interval(0.0, 0.0))
                : (ITrimmedCurve)new Arc(point, point3d1, point3d2, dirZ);
        }

        public static IUIDimensionGeometry MoveBasePoint(IUIDimensionGeometry oldGeometry, Point3D newBasePoint,
            Point3D targetPoint)
        {
            // A directed-distance geometry is cloned at the new base point and an angle geometry
            // is handed to its own MoveBasePoint. A shortest-distance geometry is rebuilt around a
            // point curve only when its evaluation at targetPoint has a base point, and it keeps
            // DoubleValue; any other case gives null.
            var dimensionGeometry1 = oldGeometry as DirectedDistanceUIDimensionGeometry;
            if (dimensionGeometry1 != null)
                return (IUIDimensionGeometry)dimensionGeometry1.Clone(newBasePoint);
            var dimensionGeometry2 = oldGeometry as AngleUIDimensionGeometry;
            if (dimensionGeometry2 != null)
                return (IUIDimensionGeometry)AngleUIDimensionGeometry.MoveBasePoint(dimensionGeometry2, newBasePoint);
            var dimensionGeometry3 = oldGeometry as ShortestDistanceUIDimensionGeometry;
            return dimensionGeometry3 != null && dimensionGeometry3.Evaluate(targetPoint).BasePoint.HasValue
                ? (IUIDimensionGeometry)new ShortestDistanceUIDimensionGeometry(
                    (ICurve)new PointGeometryCurve(newBasePoint), dimensionGeometry3.DoubleValue)
                : (IUIDimensionGeometry)null;
        }

        public static IUIDimensionGeometry ChangeDirection(IUIDimensionGeometry oldGeometry,
            Point3D newReferencePoint, Point3D targetPoint, bool bRetainDimensionZDir = false)
        {
            var dimensionGeometry = oldGeometry as DirectedDistanceUIDimensionGeometry;
            // The new direction runs from the current base point to the reference point, and a
            // reference point equal to the base point gives null. Only the angle case uses
            // bRetainDimensionZDir.
            if (dimensionGeometry != null && newReferencePoint != dimensionGeometry.Evaluate(targetPoint).BasePoint)
                return
                    (IUIDimensionGeometry)new DirectedDistanceUIDimensionGeometry(
                        dimensionGeometry.Evaluate(targetPoint).BasePoint.Value,
                        (newReferencePoint - dimensionGeometry.Evaluate(targetPoint).BasePoint.Value).Direction);
            var angleDimensionGeometry = oldGeometry as AngleUIDimensionGeometry;
            return angleDimensionGeometry != null &&
                   newReferencePoint != angleDimensionGeometry.Evaluate(targetPoint).BasePoint
                ? (IUIDimensionGeometry)AngleUIDimensionGeometry.ChangeDirection(angleDimensionGeometry,
                    (newReferencePoint - angleDimensionGeometry.Evaluate(targetPoint).BasePoint.Value).Direction,
                    targetPoint, bRetainDimensionZDir)
                : (IUIDimensionGeometry)null;
        }

        public static IUIDimensionGeometry ChangeDirection(IUIDimensionGeometry oldGeometry,
            Direction newDirection, Point3D targetPoint, bool bRetainDimensionZDir = false)
        {
            {
                // A zero direction is rejected first, because neither geometry can be rebuilt
                // along it; the directed-distance case keeps its current base point.
                if (newDirection.IsZero)
                    return null;
                var dimensionGeometry = oldGeometry as DirectedDistanceUIDimensionGeometry;
                if (dimensionGeometry != null)
                    return
                        (IUIDimensionGeometry)new DirectedDistanceUIDimensionGeometry(
                            dimensionGeometry.Evaluate(targetPoint).BasePoint.Value, newDirection);
                var angleDimensionGeometry = oldGeometry as AngleUIDimensionGeometry;
                return angleDimensionGeometry != null
                    ? (IUIDimensionGeometry)AngleUIDimensionGeometry.ChangeDirection(angleDimensionGeometry,
                        newDirection, targetPoint, bRetainDimensionZDir)
                    : (IUIDimensionGeometry)null;
            }
        }

        private static ICurve GetCurve(UIDimension dimension)
        {
            // A directed-distance geometry becomes a line through its base point along its
            // direction. An angle geometry becomes a radius-1 circle about its base point, but
            // only when the value info is an AngleValueInfo and DirZ is nonzero. Anything else
            // gives null.
            var dimensionGeometry1 = dimension.Geometry as DirectedDistanceUIDimensionGeometry;
            var dimensionGeometry2 = dimension.Geometry as AngleUIDimensionGeometry;
            if (dimensionGeometry1 != null)
                return (ICurve)new Line(dimensionGeometry1.Evaluate(dimension.TargetPoint).BasePoint.Value,
                    dimensionGeometry1.Direction);
            return dimensionGeometry2 != null && dimension.ValueInfo is AngleValueInfo && !dimensionGeometry2.DirZ.IsZero
                ? (ICurve)new Circle(dimensionGeometry2.Evaluate(dimension.TargetPoint).BasePoint.Value,
                    dimensionGeometry2.DirZ, 1.0)
                : (ICurve)null;
        }

        public static ICurve GetCommonCurve(UIObject parent)
        {
            ICurve curve1 = null;
            // Informational dimensions are skipped; a dimension without a curve, or one whose
            // curve is not coincident with the previous one, ends the loop with null. With no
            // non-informational children the result is also null.
            foreach (var dimension in parent.UIObjects.Filter<UIDimension>())
            {
                if (!dimension.IsInformational)
                {
                    var curve2 = GetCurve(dimension);
                    if (curve2 == null)
                    {
                        curve1 = null;
                        break;
                    }

                    if (curve1 != null && !GeometryComparisonHelper.CoincidentForms(curve2, curve1))
                    {
                        curve1 = null;
                        break;
                    }

                    curve1 = curve2;
                }
            }

            return curve1;
        }

        public static IPlane GetCommonPlane(IEnumerable<UIDimension> dimensions, bool ignoreSketchingPlane)
        {
            var trimmedCurveList = new List<ITrimmedCurve>();
            foreach (var dimension in dimensions)
            {
                // The first dimension that has a sketching plane decides the result unless
                // ignoreSketchingPlane is set; otherwise the curves collected from all dimensions
                // are tested for a common plane.
                var sketchingPlane = dimension.CurrentContext.SketchingPlane;
                if (sketchingPlane != null)
                {
                    if (!ignoreSketchingPlane)
                        return sketchingPlane;
                }

                var curve = GetCurve(dimension);
                if (curve != null)
                    trimmedCurveList.Add(TrimmedCurve.Create(curve));
            }

            if (TrimmedCurve.IsPlanarSet(trimmedCurveList, out var plane))
                return plane;

            // If the curves are not planar, the first dimension's own plane for its active
            // graphics is used; an empty sequence gives null. The sequence is enumerated a second
            // time here.
            foreach (var dimension in dimensions)
            {
                return dimension.GetPlane(dimension.CurrentContext.ActiveGraphics);
            }

            return null;
        }

        public static IList<Point3D> GetSolutionIntersections(IEnumerable<IHasCurve> firstSet,
            IEnumerable<IHasCurve> secondSet)
        {
            var point3dList = new List<Point3D>();
            // Every pairing of a first-set curve with a second-set curve is intersected, except
            // pairs with coincident forms. Points are deduplicated by Point3D equality through a
            // linear Contains scan.
            foreach (var hasCurveArray in Walk.Combinations<IHasCurve>(new[] { firstSet, secondSet }))
            {
                if (!GeometryComparisonHelper.CoincidentForms(hasCurveArray[0], hasCurveArray[1]))
                {
                    foreach (var curveCurveIntPoint in TrimHelper.IntersectCurves(hasCurveArray[0], hasCurveArray[1]))
                    {
                        if (!point3dList.Contains(curveCurveIntPoint.Point))
                            point3dList.Add(curveCurveIntPoint.Point);
                    }
                }
            }

            return point3dList;
        }

        public static bool CanSetGeometry(UIDimension dimension, IUIDimensionGeometry geometry)
        {
            // The dimension itself and informational siblings are ignored, so the result is false
            // only when another non-informational sibling has a geometry coincident with the
            // proposed one.
            return dimension.Parent.UIObjects.Filter<UIDimension>().All(i =>
                                                                            i == dimension || i.IsInformational ||
                                                                            !geometry.CoincidentWith(i.Geometry));
        }
    }
}
