/*
 * Builds ordinate and planar linear dimension geometry from derived reference curves. The ordinate
 * path maps the annotation plane into the first reference's own space, bounds the reference there,
 * carries the trimmed curve back onto the plane, and then reduces it to one resolved curve. That
 * curve is the line itself, a point, or a centre or extreme point of a circle, ellipse or other
 * curve, chosen by the reference's resolution instruction. The resolved curve then feeds either a
 * directed point dimension or both ends of a planar linear dimension. Several branches depend on
 * the document's creation version, so older documents keep the geometry they were built with.
 */
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public partial class DimensionCreationHelper
    {
        /// <summary>
        /// Creates a partially configured ordinate-type dimension geometry between the input geometry and a plane.
        /// All geometries provided are transformed to a flat plane, then projected to obtain this result.
        /// </summary>
        public static ILinearDimensionGeometry CreateMainOrdinateDimensionGeometry
            (IDerivedBoundedGeometry derivedTrimCurve0, Matrix transformToPlane0,
            IAnnotationView view0, bool trimFirstReference, IPlane plane,
            bool? horizontal, Direction? optionalMeasurementDir, IEvalContext context, BuildVersion.MajorReleaseVersions createdInVersion, bool forcePaperSpace,
            out ITrimmedCurve resolvedProjectedTrimmedCurve)
        {
            resolvedProjectedTrimmedCurve = null;

            if (derivedTrimCurve0 == null || plane == null || context == null)
                return InvalidDimensionData.Instance;

            // The plane is given in plane space, so it is carried back through the inverse
            // transform and the reference is bounded against it in the reference's own space.
            Matrix inverseTransformToPlane0 = transformToPlane0.Inverse;
            IPlane inversePlane = plane.CreateTransformedCopy(inverseTransformToPlane0);
            ITrimmedCurve trimCurve = derivedTrimCurve0.GetBoundedGeometry(context, inversePlane, true, forcePaperSpace) as ITrimmedCurve;
            if (trimCurve == null)
                return InvalidDimensionData.Instance;

            // Only after bounding is the curve moved into plane space, so every later direction
            // test compares it with the plane's DirX, DirY and DirZ.
            ITrimmedCurve projectedTrimmedCurve = TrimmedCurve.Create(trimCurve, transformToPlane0);

            // If the derived reference is not an IDerivedProjectedTrimmedCurve, the cast yields
            // null and the resolution step returns false, which gives InvalidDimensionData.
            return CreateGeneralOrdinateBaseDimensionGeometry
                (view0, trimFirstReference, derivedTrimCurve0 as IDerivedProjectedTrimmedCurve, projectedTrimmedCurve, plane,
                horizontal, optionalMeasurementDir, context, createdInVersion, out resolvedProjectedTrimmedCurve);
        }

        /// <summary>
        /// Creates a partially configured linear dimension geometry between two input geometries.
        /// All geometries provided are transformed to a flat plane, then projected to obtain this result.
        /// </summary>
        public static ILinearDimensionGeometry CreatePlanarMainLinearDimensionGeometry
            (IDerivedBoundedGeometry derivedTrimCurve0, IDerivedBoundedGeometry derivedTrimCurve1,
            Matrix transformToPlane0, Matrix transformToPlane1,
            IAnnotationView view0, IAnnotationView view1,
            bool trimFirstReference, bool trimSecondReference,
            IPlane plane, bool? horizontal, Direction? optionalMeasurementDir, IEvalContext context, BuildVersion.MajorReleaseVersions createdInVersion, bool forcePaperSpace,
            bool preventOverloadingDistanceBetweenEnds, bool preventSingleEndDistanceFromLineOfReferenceStart,
            out ITrimmedCurve[] trimmedCurves)
        {
            trimmedCurves = null;

            IBoundedSpatial[] getProjectedBoundedSpatials;
            // Both references must project successfully; if either fails, no partial geometry is
            // returned.
            if (!TryGetProjectedBoundedSpatials(derivedTrimCurve0, derivedTrimCurve1, transformToPlane0, transformToPlane1, plane, context, forcePaperSpace, out getProjectedBoundedSpatials))
            {
                return InvalidDimensionData.Instance;
            }

            return CreateGeneralPlanarLinearDimensionGeometry
                (view0, view1, trimFirstReference, trimSecondReference, derivedTrimCurve0, derivedTrimCurve1, getProjectedBoundedSpatials,
                plane, horizontal, optionalMeasurementDir, context, createdInVersion, preventOverloadingDistanceBetweenEnds, preventSingleEndDistanceFromLineOfReferenceStart,
                out trimmedCurves);
        }

        public static ILinearDimensionGeometry CreateGeneralOrdinateBaseDimensionGeometry
            (IAnnotationView view0, bool trimFirstReference, IDerivedProjectedTrimmedCurve derivedTrimCurve0, ITrimmedCurve trimCurve, IPlane plane,
            bool? horizontal, Direction? optionalMeasurementDir, IEvalContext context, BuildVersion.MajorReleaseVersions createdInVersion,
            out ITrimmedCurve resolvedTrimmedCurve)
        {
            resolvedTrimmedCurve = null;

            // The resolution step may replace the curve with a single point, so every later test
            // uses resolvedTrimmedCurve rather than trimCurve.
            if (!GetResolvedProjectedTrimmedCurve
                (createdInVersion, derivedTrimCurve0, trimCurve, plane, horizontal, out resolvedTrimmedCurve))
            {
                return InvalidDimensionData.Instance;
            }

            // With an explicit horizontal or vertical choice, the dimension is built along a plane
            // axis. Otherwise the caller's optional direction is passed unchanged to the linear
            // builder.
            if (horizontal != null)
            {
                bool isPoint = resolvedTrimmedCurve.IsGeometry<IPointCurve>();
                bool isLine = resolvedTrimmedCurve.IsGeometry<ILine>();

                Direction dirToMeasureAlong;
                Direction dirToOrientTextTowards;
                if (horizontal.Value)
                {
                    dirToMeasureAlong = plane.DirX;
                    dirToOrientTextTowards = plane.DirY;
                }
                else
                {
                    dirToMeasureAlong = plane.DirY;
                    dirToOrientTextTowards = plane.DirX;
                }

                // Any resolved curve that is not a line takes this branch, and only its start
                // point is used.
                if (isPoint || (!isPoint && !isLine))
                {
                    return CreatePointPointLinearDirectedDimensionGeometry(resolvedTrimmedCurve.StartPoint, dirToMeasureAlong, dirToOrientTextTowards);
                }
                else
                {
                    // Older documents decide the line orientation from the dir to measure along, newer ones from the dir the text is oriented towards.
                    Direction dirToUseForReversingDim;
                    // The chosen direction only decides whether the line is flipped. For example,
                    // when measuring along DirX in an older document, a line running along -DirX
                    // has a dot product of -1 and is reversed.
                    if (createdInVersion < BuildVersion.MajorReleaseVersions.V40_2022R2)
                        dirToUseForReversingDim = dirToMeasureAlong;
                    else
                        dirToUseForReversingDim = dirToOrientTextTowards;

                    ILine sourceCoord = resolvedTrimmedCurve.GetCurve<ILine>();
                    if (sourceCoord != null && Vector.Dot(sourceCoord.Direction, dirToUseForReversingDim) < 0)
                        resolvedTrimmedCurve = TrimmedCurve.ReverseTrimmedCurve(resolvedTrimmedCurve);

                    // The same curve and view are passed twice, so both ends of the linear
                    // dimension refer to one reference.
                    return CreatePlanarLinearDimensionGeometry
                        (view0, view0, trimFirstReference, trimFirstReference, new ITrimmedCurve[] { resolvedTrimmedCurve, resolvedTrimmedCurve }, plane, dirToMeasureAlong, createdInVersion);
                }
            }

            return CreatePlanarLinearDimensionGeometry
                (view0, view0, trimFirstReference, trimFirstReference, new ITrimmedCurve[] { resolvedTrimmedCurve, resolvedTrimmedCurve }, plane, optionalMeasurementDir, createdInVersion);
        }

        /// <summary>
        /// Apply legacy default behavior based on reference geometry.
        /// </summary>
        private static
            bool GetResolvedProjectedTrimmedCurve
            (BuildVersion.MajorReleaseVersions createdInVersion,
            IDerivedProjectedTrimmedCurve derivedTrimCurve0,
            ITrimmedCurve trimCurve, IPlane plane,
            bool? horizontal,
            out ITrimmedCurve resolvedTrimmedCurve)
        {
            resolvedTrimmedCurve = null;
            if (trimCurve == null || derivedTrimCurve0 == null)
                return false;

            // measurementDir starts as the chosen plane axis, but a line overrides it below. It
            // stays null only when horizontal is null and the curve is not a line, and that case
            // fails further down.
            Direction? measurementDir = null;
            if (horizontal != null)
            {
                if (horizontal.Value)
                    measurementDir = plane.DirX;
                else
                    measurementDir = plane.DirY;
            }

            bool isPoint = false;
            bool isLine = false;
            bool isCircle = false;
            bool isEllipse = false;

            ICircle circle = null;
            IEllipse ellipse = null;
            ILine line = null;
            // Circle is tested first, so a circle is never also classed as an ellipse or a line.
            if (trimCurve.IsGeometry<ICircle>())
            {
                isCircle = true;
                circle = trimCurve.GetGeometry<ICircle>();
            }
            if (!isCircle && trimCurve.IsGeometry<IEllipse>())
            {
                isEllipse = true;
                ellipse = trimCurve.GetGeometry<IEllipse>();
            }
            if (!isCircle && trimCurve.IsGeometry<ILine>())
            {
                // Up to V33_FCS, a line with equal start and end points is not treated as a line;
                // the block below classes it as a point instead. Later versions accept every line.
                if ((createdInVersion <= BuildVersion.MajorReleaseVersions.V33_FCS && trimCurve.StartPoint != trimCurve.EndPoint) || createdInVersion > BuildVersion.MajorReleaseVersions.V33_FCS)
                {
                    line = trimCurve.GetGeometry<ILine>();
                    isLine = true;
                }
            }

            if (isLine)
            {
                // For a line, the measurement is taken perpendicular to it within the plane. For
                // example, a line along DirY with DirZ as normal gives Y × Z = X. A line parallel
                // to the plane normal gives a zero vector, and resolution fails.
                Vector vector3 = Vector.Cross(line.Direction, plane.DirZ);
                measurementDir = vector3.Direction;
                if (measurementDir.Value.IsZero)
                    return false;
            }

            // Points are recognised only for documents up to V33_FCS. In later versions a point
            // curve falls through to the general extreme-point path and needs a resolution
            // instruction.
            if (createdInVersion <= BuildVersion.MajorReleaseVersions.V33_FCS)
            {
                if (trimCurve.IsGeometry<ILine>() && trimCurve.StartPoint == trimCurve.EndPoint || trimCurve.IsGeometry<IPointCurve>())
                {
                    isPoint = true;
                }
            }

            IHasResolutionInstruction hasResolutionInstruction = derivedTrimCurve0 as IHasResolutionInstruction;
            // Curves other than lines and points can only be resolved when the reference carries a
            // resolution instruction; without one, resolution fails here.
            if (!(isLine || isPoint))
            {
                if (hasResolutionInstruction == null
                    || hasResolutionInstruction?.ResolutionInstruction == null)
                    return false;
            }

            if (isPoint)
                resolvedTrimmedCurve = trimCurve;
            if (isLine)
                resolvedTrimmedCurve = trimCurve;

            if (measurementDir == null)
                return false;

            bool shouldReplaceResolvedCurve = false;
            Point3D p0 = Point3D.Origin;
            Point3D p1 = Point3D.Origin;
            // These three directions form a frame: dir0 is the measurement direction, dir1 lies in
            // the plane perpendicular to it, and dir2 completes the frame. The frame is passed to
            // the extreme-point search.
            Direction dir0 = measurementDir.Value;
            Direction dir1 = Direction.Cross(dir0, plane.DirZ);
            Direction dir2 = Direction.Cross(dir1, dir0);
            if (!(isCircle || isLine || isPoint))
            {
                // KeepIntact on an ellipse collapses it to its centre. Any other instruction looks
                // for the extreme points in both directions along dir0.
                if (isEllipse && hasResolutionInstruction?.ResolutionInstruction == ResolutionInstruction.KeepIntact)
                {
                    resolvedTrimmedCurve = TrimmedCurve.Create(new PointGeometryCurve(ellipse.Origin));
                }
                else
                {
                    // If either extreme point cannot be found, the whole resolution fails rather
                    // than using one side.
                    if (!BoundedSpatialHelper.TryGetExtremePoint(trimCurve, dir0, dir1, dir2, out p0)
                        || !BoundedSpatialHelper.TryGetExtremePoint(trimCurve, -dir0, dir1, dir2, out p1))
                        return false;
                    shouldReplaceResolvedCurve = true;
                }
            }
            else if (isCircle)
            {
                if (hasResolutionInstruction?.ResolutionInstruction == ResolutionInstruction.KeepIntact)
                {
                    resolvedTrimmedCurve = TrimmedCurve.Create(new PointGeometryCurve(circle.Origin));
                }
                else
                {
                    // For example, a circle centred at the origin with radius 2 and measurementDir
                    // = DirX gives p0 = (2,0,0) and p1 = (-2,0,0).
                    p0 = circle.Origin + measurementDir.Value * circle.Radius;
                    p1 = circle.Origin - measurementDir.Value * circle.Radius;
                    shouldReplaceResolvedCurve = true;
                }
            }

            if (shouldReplaceResolvedCurve)
            {
                Point3D? p = null;

                // Maximum picks p0, the point on the +dir0 side. Every other instruction picks p1,
                // so only Maximum selects the positive side.
                if (hasResolutionInstruction?.ResolutionInstruction == ResolutionInstruction.Maximum)
                    p = p0;
                else
                    p = p1;

                resolvedTrimmedCurve = TrimmedCurve.Create(new PointGeometryCurve(p.Value));
            }

            // A line or point result is the reference curve itself. A circle, ellipse or other
            // curve becomes a point curve.
            return resolvedTrimmedCurve != null;
        }
    }
}
