/*
 * Projects faces, segments, trimmed curves and moniker-resolved geometry onto a plane, and
 * measures how far derived geometry lies along that plane's normal. The public projection
 * overloads narrow their input step by step (moniker to geometric, geometric to segment or design
 * face, segment to trimmed curve). Each ends either in the face projection, which tries an arc and
 * then a line, or in the curve projection, which tries an analytic result and then an optional
 * spline. The height helpers turn extreme points or given points into signed distances from the
 * plane origin along its normal, giving a range and a default height. Every entry point answers
 * null, an empty collection or false on null or unresolvable input instead of throwing.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio {
    public static class DerivedGeometryHelper {
        /// <summary>
        /// Resolves a moniker and dynamically converts it to type <typeparamref name="TEvaluation"/> if possible
        /// </summary>
        /// <typeparam name="TEvaluation">The expected type of the evaluation ( must be an IEvaluation interface )</typeparam>
        /// <param name="moniker">Moniker to be resolved</param>
        /// <param name="context">Resolve context</param>
        /// <returns>The definition of this moniker as type <typeparamref name="TEvaluation"/>.  Or <c>null</c> if this moniker does not resolve as tupe <typeparamref name="TEvaluation"/></returns>
        public static TEvaluation ResolveMonikerAs<TEvaluation>(IMoniker moniker, IEvalContext context) where TEvaluation : class, IEvaluation {
            // A missing moniker or context gives null, the same answer as an evaluation of the
            // wrong type, so callers cannot tell these cases apart.
            if (moniker == null || context == null) {
                return null;
            }

            // The `as` cast turns a resolved evaluation of another type into null instead of
            // throwing.
            return moniker.Resolve(context) as TEvaluation;
        }

        public static ICollection<IEvaluation> CreateSingleDeterminantCollection(IEvalContext context, IMoniker moniker) {
            // Null input yields the shared empty collection, not a new one.
            if (moniker == null || context == null) {
                return OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
            }

            // Resolving here and delegating means an unresolvable moniker also ends in the empty
            // collection, through the null check of the other overload.
            return CreateSingleDeterminantCollection(moniker.Resolve(context));
        }

        public static ICollection<IEvaluation> CreateSingleDeterminantCollection(IEvaluation determinant) {
            if (determinant == null) {
                return OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
            }

            // The result holds exactly one determinant.
            return OblaLio.Collections.CollectionHelper.Create(determinant);
        }

        /// <summary>
        /// Gives a curve only for a cylindrical face whose axis is parallel to the plane normal
        /// (arc) or a planar face lying perpendicular to the plane (line). Any other face gives
        /// null.
        /// </summary>
        public static ITrimmedCurve ProjectTrimmedCurve(IFace face, IPlane plane) {
            if (plane == null) {
                return null;
            }
            if (face == null) {
                return null;
            }
            ISurface surf = face.Surface;
            ITrimmedCurve trimLine;
            // The arc attempt only accepts ICylinder surfaces and the line attempt only IPlane
            // surfaces, so the first test that matches the surface type decides the result.
            if ((trimLine = ProjectSurfaceAsArc(face, plane, surf)) != null) {
                return trimLine;
            }
            if ((trimLine = ProjectSurfaceAsLine(face, plane, surf)) != null) {
                return trimLine;
            }

            // Else we failed!
            return null;
        }

        /// <summary>
        /// Passes false so no back points are searched. The discarded back outputs then only copy
        /// the front points.
        /// </summary>
        internal static ITrimmedCurve ProjectSurfaceAsLine(IFace face, IPlane plane, ISurface surf) {
            Point3D startFront;
            Point3D startBack;
            Point3D endFront;
            Point3D endBack;
            return ProjectSurfaceAsLine(face, plane, surf, false, out startFront, out startBack, out endFront, out endBack);
        }

        /// <summary>
        /// Passes true, so the caller also gets the extreme points on the back side of the face,
        /// flipped along the plane normal.
        /// </summary>
        internal static ITrimmedCurve ProjectSurfaceAsLine(IFace face, IPlane plane, ISurface surf, out Point3D startFront, out Point3D startBack, out Point3D endFront, out Point3D endBack) {
            return ProjectSurfaceAsLine(face, plane, surf, true, out startFront, out startBack, out endFront, out endBack);
        }

        /// <summary>
        /// A planar face whose normal is perpendicular to the plane normal is seen edge-on from the
        /// plane, so its projection is a line segment. That segment runs between the face's two
        /// extreme points along the direction shared by the face and the plane.
        /// </summary>
        private static ITrimmedCurve ProjectSurfaceAsLine(IFace face, IPlane plane, ISurface surf, bool wantFrontAndBack, out Point3D startFront, out Point3D startBack, out Point3D endFront, out Point3D endBack) {
            IPlane planeSurf = surf as IPlane;
            if (planeSurf != null) {
                Direction normalSurf = planeSurf.DirZ;
                if (normalSurf.IsPerpendicularTo(plane.DirZ)) {
                    // The cross product of the two normals is perpendicular to both, so it lies in
                    // the face and in the target plane. It is the direction the projected segment
                    // runs along.
                    Direction endDir = Direction.Cross(planeSurf.DirZ, plane.DirZ);
                    Direction sideDir = plane.DirZ;
                    Direction frontDir = Direction.Cross(sideDir, endDir);

                    // Both end points must be found, otherwise the method falls through to the
                    // failure result below.
                    if (BoundedSpatialHelper.TryGetExtremePoint(face, endDir, frontDir, sideDir, out startFront) && BoundedSpatialHelper.TryGetExtremePoint(face, -endDir, frontDir, sideDir, out endFront)) {
                        // When back points are not wanted or cannot be found, the front point
                        // stands in, so the out values are always meaningful after success.
                        if (!wantFrontAndBack || !BoundedSpatialHelper.TryGetExtremePoint(face, endDir, frontDir, -sideDir, out startBack)) {
                            startBack = startFront;
                        }
                        if (!wantFrontAndBack || !BoundedSpatialHelper.TryGetExtremePoint(face, -endDir, frontDir, -sideDir, out endBack)) {
                            endBack = endFront;
                        }

                        // Only the front points, projected into the plane, form the segment. The
                        // back points are returned only through the out parameters.
                        return (new LineSegment(plane.ProjectPoint(startFront).Point,
                             plane.ProjectPoint(endFront).Point));
                    }
                }
            }

            // C# requires every out parameter to be assigned, so failure sets them all to the
            // origin. Callers must test the null return, not the points.
            startFront = startBack = endFront = endBack = Point3D.Origin;
            return null;
        }

        internal static ITrimmedCurve ProjectSurfaceAsArc(IFace face, IPlane plane, ISurface surf) {
            if (surf == null || face == null || plane == null) {
                return null;
            }

            // A cylinder whose axis is parallel to the plane normal projects onto the plane as a
            // circle of the same radius.
            ICylinder cyl = surf as ICylinder;
            if (cyl != null) {
                Direction dirCenter = cyl.DirZ;
                Point3D center;
                // The circle's center is where the cylinder axis meets the plane. If that point
                // cannot be found, the method returns null.
                if (dirCenter.IsParallelTo(plane.DirZ) && plane.TryGetPointInPlane(cyl.Axis, out center)) {
                    ISurfaceEvaluation middle = face.EvalProportion(0.5, 0.5);
                    Point3D midPoint = middle.Point;
                    // Taking the surface normal at the face's middle as the circle's X direction
                    // ties the circle's parameterization to the face's orientation.
                    Direction dirX = middle.Normal;
                    Direction dirY = Direction.Cross(cyl.DirZ, middle.Normal);

                    // Now we have the projection of the center
                    Circle fitCircle = new Circle(center, dirX, dirY, cyl.Radius);

                    // The point at U proportion 0 (on the middle V line) marks where the arc
                    // starts on the fitted circle.
                    Point3D begin = face.EvalProportion(0.0, 0.5).Point;
                    double startParam = fitCircle.ProjectPoint(begin).Param;
                    // The face's U span is added as the arc's parameter length. For a U interval
                    // of [0.2, 1.7], the span 1.5 gives the interval [startParam, startParam +
                    // 1.5].
                    double endParam = startParam + face.BoxUV.IntervalU.Span;
                    return new TrimmedCurve(fitCircle, new Interval(startParam, endParam));
                }
            }

            return null;
        }

        public static ITrimmedCurve ProjectTrimmedCurve(ITrimmedCurve trimCurve, IPlane plane, bool implicitSplineProjections) {
            if (trimCurve == null) {
                return null;
            }
            ITrimmedCurve analyticProjection;
            // An analytic projection is preferred whenever ProjectionHelper can produce one.
            if (ProjectionHelper.TryProjectTrimmedCurveAsAnalytic(trimCurve, plane, out analyticProjection, implicitSplineProjections, true)) {
                return analyticProjection;
            }
            // Without implicit spline projections there is no fallback, so a curve with no
            // analytic projection gives null.
            if (!implicitSplineProjections) {
                return null;
            }
            // The fallback wraps the original curve in a ProjectedCurve for this plane and keeps
            // the original trim interval.
            analyticProjection = TrimmedCurve.Create(new ProjectedCurve(trimCurve.Curve, plane), trimCurve.Interval);
            return analyticProjection;
        }

        public static ITrimmedCurve ProjectTrimmedCurve(ISegment seg, IPlane plane, bool implicitSplineProjections) {
            if (seg == null) {
                return null;
            }
            ITrimmedCurve trimCurve;
            // A segment that cannot give a trimmed curve cannot be projected.
            if (!seg.TryGetTrimmedCurve(out trimCurve)) {
                return null;
            }

            return ProjectTrimmedCurve(trimCurve, plane, implicitSplineProjections);
        }

        public static ITrimmedCurve ProjectTrimmedCurve(IDesignFace desFace, IPlane plane, bool implicitSplineProjections) {
            if (desFace == null) {
                return null;
            }
            // Faces go to the face projection, which only yields arcs or lines, so
            // implicitSplineProjections has no effect here.
            return ProjectTrimmedCurve(desFace.ModelerFace, plane);
        }

        public static ITrimmedCurve ProjectTrimmedCurve(IGeometric geometric, IPlane plane, bool implicitSplineProjections) {
            if (geometric == null) {
                return null;
            }
            // Segments are tested before design faces. Any other geometric gives null.
            ISegment seg = geometric as ISegment;
            if (seg != null) {
                return ProjectTrimmedCurve(seg, plane, implicitSplineProjections);
            }
            IDesignFace desFace = geometric as IDesignFace;
            if (desFace != null) {
                return ProjectTrimmedCurve(desFace, plane, implicitSplineProjections);
            }
            return null;
        }

        public static ITrimmedCurve ProjectTrimmedCurve(IMoniker moniker, IEvalContext context, IPlane plane, bool implicitSplineProjections) {
            // A null moniker or context, or a moniker that does not resolve to an IGeometric, ends
            // here as null.
            IGeometric geom = ResolveMonikerAs<IGeometric>(moniker, context);
            if (geom == null) {
                return null;
            }
            return ProjectTrimmedCurve(geom, plane, implicitSplineProjections);
        }

        /// <summary>
        /// Resolves the moniker to bounded geometry and then delegates the extreme-point search.
        /// Each of the three failure paths goes through TryGetHelper.Failed to assign the out value
        /// and produce the failure result.
        /// </summary>
        public static bool TryGetExtremePoint(IEvalContext context, IMoniker moniker, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) {
            if (context == null || moniker == null) {
                return TryGetHelper.Failed(out extremePoint);
            }
            IBoundedGeometric boundedGeom = ResolveMonikerAs<IBoundedGeometric>(moniker, context);
            if (boundedGeom == null) {
                return TryGetHelper.Failed(out extremePoint);
            }
            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (!boundedGeom.TryGetBoundedGeometry(out boundedSpatial)) {
                return TryGetHelper.Failed(out extremePoint);
            }
            return BoundedSpatialHelper.TryGetExtremePoint(boundedSpatial, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Succeeds only if the remap succeeds and its result is of type T. A remap that returns
        /// another type reports false with copy left null.
        /// </summary>
        public static bool TryCreateRemappedCopy<T>(T derivedGeom, IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out T copy)
            where T : class, IDerivedGeometry {
            copy = null;
            if (derivedGeom == null) {
                return false;
            }
            IDerivedGeometry untypedCopy;
            if (!derivedGeom.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out untypedCopy)) {
                return false;
            }
            copy = untypedCopy as T;
            return copy != null;
        }

        public static bool TryGetDefaultProjectedReferenceHeight(IHasExtremes derivedGeometry, bool forcePaperSpace, IEvalContext context, IPlane plane, 
            out Interval heightRange, out double defaultHeight) {
            heightRange = Interval.Empty;
            defaultHeight = 0.0;
            // Both out values are assigned before this guard, so they hold the empty range and 0
            // on failure.
            if (derivedGeometry == null || context == null || plane == null) {
                return false;
            }
            
            Point3D planeOrigin = plane.Origin;
            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            Direction dirZ = plane.DirZ;

            Point3D front;
            Point3D back;
            // Front is the extreme point along the plane normal and back the extreme against it,
            // so together they bound the geometry's heights above the plane.
            if (derivedGeometry.TryGetExtremePoint(context, forcePaperSpace, dirZ, dirX, dirY, out front)
                && derivedGeometry.TryGetExtremePoint(context, forcePaperSpace, -dirZ, -dirX, dirY, out back)) {
                // Height is the signed distance along the normal. With origin (0,0,0) and normal
                // +Z, a front point (3,1,6) has height 6.
                double frontHeight = Vector.Dot(dirZ, front - planeOrigin);
                double backHeight = Vector.Dot(dirZ, back - planeOrigin);
                heightRange = Interval.CreatePositive(backHeight, frontHeight);
                // The default height is read at proportion 0.5 of the range.
                defaultHeight = heightRange[0.5];
                return true;
            }
            return false;
        }

        public static bool TryGetDefaultProjectedReferenceHeight(ITrimmedCurve trimCurve, IPlane plane,
            out Interval heightRange, out double defaultHeight) {
            heightRange = Interval.Empty;
            defaultHeight = 0.0;
            if (plane == null) {
                return false;
            }
            if (trimCurve == null) {
                return false;
            }
            
            Point3D planeOrigin = plane.Origin;
            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            Direction dirZ = plane.DirZ;

            Point3D front;
            Point3D back;
            // Same measurement as the IHasExtremes overload, but the extremes come straight from
            // the trimmed curve, with no context or paper-space option.
            if (BoundedSpatialHelper.TryGetExtremePoint(trimCurve, dirZ, dirX, dirY, out front)
                && BoundedSpatialHelper.TryGetExtremePoint(trimCurve, -dirZ, -dirX, dirY, out back)) {
                double frontHeight = Vector.Dot(dirZ, front - planeOrigin);
                double backHeight = Vector.Dot(dirZ, back - planeOrigin);
                heightRange = Interval.CreatePositive(backHeight, frontHeight);
                defaultHeight = heightRange[0.5];
                return true;
            }
            return false;
        }

        /// <summary>
        /// A single point gives a zero-width range whose only value is also the default. It
        /// succeeds whenever the plane is non-null.
        /// </summary>
        public static bool TryGetDefaultProjectedReferenceHeight(Point3D extremePoint, IPlane plane, out Interval heightRange, out double defaultHeight) {
            if (plane == null) {
                defaultHeight = 0.0;
                heightRange = Interval.Empty;
                return false;
            }

            // For extreme points we only need distance along the normal
            Point3D planeOrigin = plane.Origin;
            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            Direction dirZ = plane.DirZ;

            defaultHeight = Vector.Dot(dirZ, extremePoint - planeOrigin);
            heightRange = new Interval(defaultHeight, defaultHeight);
            return true;
        }

        /// <summary>
        /// Calculates positions of the input along the plane's normal direction
        /// </summary>
        /// <param name="plane">Plane to use to calculate the height range</param>
        /// <param name="heightRange">The calculated range relative to <paramref name="plane"/></param>
        /// <param name="defaultHeight">The default height to use if there is no range or <paramref name="heightRange"/> is <see cref="Interval.Empty"/></param>
        /// <param name="points">List of points to evaluate</param>
        /// <returns><c>true</c> if any points were calculated</returns>
        public static bool TryGetDefaultProjectedReferenceHeight(IPlane plane, out Interval heightRange, out double defaultHeight, params Point3D[] points) {
            defaultHeight = 0.0;
            heightRange = Interval.Empty;
            if (plane == null) {
                return false;
            }

            // For extreme points we only need distance along the normal
            Point3D planeOrigin = plane.Origin;
            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            Direction dirZ = plane.DirZ;

            // The first point seeds both the default and the range, and later points only widen
            // the range. For heights 5, 2 and 7 the default stays 5 while the range grows to cover
            // 2 through 7.
            foreach (Point3D point in points) {
                double pointHeight = Vector.Dot(dirZ, point - planeOrigin);
                if (heightRange.IsEmpty) {
                    defaultHeight = pointHeight;
                    heightRange = new Interval(pointHeight, pointHeight);
                }
                else {
                    heightRange = Interval.Include(heightRange, pointHeight);
                }
            }

            // A call with no points leaves the range empty and returns false, with the default at
            // 0.
            return !heightRange.IsEmpty;
        }

        /// <summary>
        /// Calculates heights of <paramref name="start"/> and <paramref name="end"/> points along the normal direction of the plane
        /// </summary>
        /// <param name="start">Optional start point</param>
        /// <param name="end">Optional end point</param>
        /// <param name="plane">Plane to calculate heights</param>
        /// <param name="heightRange">The calculated range relative to <paramref name="plane"/></param>
        /// <param name="defaultHeight">The default height to use if there is no range or <paramref name="heightRange"/> is <see cref="Interval.Empty"/></param>
        /// <returns><c>true</c> if any points were calculated</returns>
        public static bool TryGetDefaultProjectedReferenceHeight(Point3D? start, Point3D? end, IPlane plane,
            out Interval heightRange, out double defaultHeight) {
            defaultHeight = 0.0;
            heightRange = Interval.Empty;
            if (plane == null) {
                return false;
            }

            // For extreme points we only need distance along the normal
            Point3D planeOrigin = plane.Origin;
            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            Direction dirZ = plane.DirZ;

            // An absent start point is skipped, so the end point alone can seed the default.
            if (start != null) {
                Point3D startPoint = start.Value;
                // The first height given seeds the default, the start point when both are
                // present. Later heights only widen the range.
                double startHeight = Vector.Dot(dirZ, startPoint - planeOrigin);
                if (heightRange.IsEmpty) {
                    defaultHeight = startHeight;
                }
                heightRange = Interval.Include(heightRange, startHeight);
            }

            if (end != null) {
                Point3D endPoint = end.Value;
                double endHeight = Vector.Dot(dirZ, endPoint - planeOrigin);
                if (heightRange.IsEmpty) {
                    defaultHeight = endHeight;
                }
                heightRange = Interval.Include(heightRange, endHeight);
            }

            return !heightRange.IsEmpty;
        }

        /// <summary>
        /// Builds a frame from the plane normal (dir3) and two in-plane directions. dir1 is
        /// perpendicular to the axis and dir2 to dir1. For normal +Z and axis +X, dir1 = Z×X = +Y
        /// and dir2 = Z×Y = −X.
        /// </summary>
        public static bool GetSideCurveFrame(Direction axisDir, IPlane plane, out Direction dir1, out Direction dir2, out Direction dir3) {
            // An axis parallel to the normal would make the cross product zero, so that case, like
            // a null plane, fails with all outputs set to zero.
            if (plane == null || axisDir.IsParallelTo(plane.DirZ)) {
                dir1 = dir2 = dir3 = Direction.Zero;
                return false;
            }

            dir3 = plane.DirZ;
            dir1 = Direction.Cross(dir3, axisDir);
            dir2 = Direction.Cross(dir3, dir1);
            // Fails if either cross product comes out zero, although the outputs are still
            // assigned.
            return !dir1.IsZero && !dir2.IsZero;
        }

        public static ITrimmedCurve[] GetProjectedSideCurves(ICircle circle, IPlane plane) {
            if (circle == null) {
                return OblaLio.Collections.EmptyArray<ITrimmedCurve>.Default;
            }

            Direction dir1, dir2, dir3;
            // This call also rejects a null plane, which must happen before plane.ProjectPoint is
            // used below.
            if(!DerivedGeometryHelper.GetSideCurveFrame(circle.Axis.Direction, plane, out dir1, out dir2, out dir3)) {
                return OblaLio.Collections.EmptyArray<ITrimmedCurve>.Default;
            }

            // dir1 is perpendicular to the circle's axis, so it lies in the circle's own plane. It
            // also lies in the projection plane, so the radius keeps its full length along it and
            // the two points are the extremes of the projected circle in that direction.
            Point3D p = plane.ProjectPoint(circle.Origin).Point;
            return new ITrimmedCurve[] {
                TrimmedCurve.Create(new PointGeometryCurve(p - circle.Radius * dir1)),
                TrimmedCurve.Create(new PointGeometryCurve(p + circle.Radius * dir1))
            };
        }
    }
}
