/*
 * Helpers that build dimensions from picked geometry. They find a picked curve's or circle's two
 * extreme points along a measuring direction (near and far from the pick point, with an optional
 * center), list the projectable derived geometries an evaluation offers, and search a pool of
 * typed pick pairs for one that gives a valid linear or angular dimension geometry. Candidates
 * flow from WalkAllProjectedGeometries into DerivedGeometryPickResult lists. Pairs of those
 * results are filtered with GetPairsByDimensionType, and the TryGet methods test each pair in pool
 * order and stop at the first that works. The linear search writes override resolution
 * instructions into the derived curves of every pair it tries, so it changes shared objects as it
 * goes.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.Pmi;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio
{
    public partial class DimensionCreationHelper
    {
        /// <summary>
        /// Chooses the measuring directions and fills the near, far and center values through the
        /// ref parameters. When the curve is a point or a line, neither branch runs and every ref
        /// value keeps what the caller passed in. A null horizontal means aligned, so
        /// mainResolutionDirection is used. True measures along plane.DirX with plane.DirY across,
        /// and false measures along plane.DirY with plane.DirX across. Each resolving branch sets
        /// curveneedsResolutionInstruction to true and never clears it.
        /// </summary>
        private static void TryResolveExtremes(IPlane plane,
            bool? horizontal, IBoundedSpatial boundedGeometry,
            bool trimCurveIsPoint, bool trimCurveIsLine, bool trimCurveIsCircle, ICircle circle,
            ref Direction mainResolutionDirection, ref Direction resolutionPerpDirection,
            ref Point3D trimCurveExtremeNearToPickPoint, ref Point3D trimCurveExtremeFarFromPickPoint,
            ref Point3D? trimCurveCenter, ref bool curveneedsResolutionInstruction, ref Point3D resolutionPoint)
        {

            // General curves take this branch. A circle goes to the analytic branch below, and
            // points and lines skip both.
            if (!(trimCurveIsCircle || trimCurveIsLine || trimCurveIsPoint))
            {
                curveneedsResolutionInstruction = true;

                if (!horizontal.HasValue)
                {
                    // The aligned case takes the caller's resolution direction as the measuring
                    // axis.
                    Direction resolutionDirection = mainResolutionDirection;
                    // Crossing the resolution direction with the plane normal gives an in-plane
                    // direction across the measure. The next line crosses that back with the
                    // resolution direction. For a resolution direction equal to plane.DirX in a
                    // right-handed frame, this gives -DirY across and DirZ as the third direction.
                    Direction horizontalDirection = Direction.Cross(resolutionDirection, plane.DirZ);
                    Direction verticalLineDir = Direction.Cross(horizontalDirection, resolutionDirection);
                    // The across direction is passed twice: once as a further direction for the
                    // extreme search, and once as the direction of the lines that rank near
                    // against far.
                    ResolveCurveExtremes(resolutionPoint, boundedGeometry, resolutionDirection,
                        horizontalDirection, verticalLineDir, horizontalDirection,
                        out trimCurveExtremeNearToPickPoint, out trimCurveExtremeFarFromPickPoint, out trimCurveCenter);
                }
                else
                {
                    if (horizontal.Value)
                    {
                        // Horizontal: the extremes lie along ±DirX, and near and far are ranked by
                        // lines running along DirY.
                        ResolveCurveExtremes(resolutionPoint, boundedGeometry, plane.DirX, plane.DirY, -plane.DirZ, plane.DirY,
                            out trimCurveExtremeNearToPickPoint, out trimCurveExtremeFarFromPickPoint, out trimCurveCenter);
                    }
                    else
                    {
                        // Vertical: the roles swap, with extremes along ±DirY and ranking lines
                        // along DirX.
                        ResolveCurveExtremes(resolutionPoint, boundedGeometry, plane.DirY, plane.DirX, plane.DirZ, plane.DirX,
                            out trimCurveExtremeNearToPickPoint, out trimCurveExtremeFarFromPickPoint, out trimCurveCenter);
                    }
                }

                // Note: we need to project: ref: PE407505
                trimCurveExtremeFarFromPickPoint = plane.ProjectPoint(trimCurveExtremeFarFromPickPoint).Point;
                // The extremes are projected onto the plane so that later dimension geometry gets
                // in-plane points. Only general curves are projected; the circle branch keeps its
                // computed points as they are.
                trimCurveExtremeNearToPickPoint = plane.ProjectPoint(trimCurveExtremeNearToPickPoint).Point;
                // The center is set only when the ellipse origin won the ranking, so there is
                // otherwise nothing to project.
                if (trimCurveCenter.HasValue)
                {
                    trimCurveCenter = plane.ProjectPoint(trimCurveCenter.Value).Point;
                }
            }
            else
            {
                if (trimCurveIsCircle)
                {
                    // Circles also need a resolution instruction. resolutionPerpDirection is used
                    // only in the aligned case; the horizontal and vertical cases use the plane
                    // axes, as for general curves.
                    curveneedsResolutionInstruction = true;

                    if (!horizontal.HasValue)
                    {
                        ResolveCircleExtremes(resolutionPoint, circle, mainResolutionDirection, resolutionPerpDirection,
                            out trimCurveExtremeNearToPickPoint, out trimCurveExtremeFarFromPickPoint, out trimCurveCenter);
                    }
                    else
                        if (horizontal.Value)
                        
                            ResolveCircleExtremes(resolutionPoint, circle, plane.DirX, plane.DirY,
                                out trimCurveExtremeNearToPickPoint, out trimCurveExtremeFarFromPickPoint, out trimCurveCenter);
                    else
                        ResolveCircleExtremes(resolutionPoint, circle, plane.DirY, plane.DirX,
                            out trimCurveExtremeNearToPickPoint, out trimCurveExtremeFarFromPickPoint, out trimCurveCenter);

                }
            }
        }

        /// <summary>
        /// Finds the geometry's extreme points along dir1 and -dir1. The near one is the extreme
        /// whose line along perpResolutionDirection lies closer to the pick point. The ellipse
        /// origin becomes the center only for trimmed curves on an ellipse, and only when its line
        /// is closer still. Example: with dir1 = X and perp = Y, extremes at x = 10 and x = -2 and
        /// a pick at x = 3 give distances 7 and 5, so the x = -2 point is near. If the two
        /// distances are equal, the second extreme is taken as near.
        /// </summary>
        private static void ResolveCurveExtremes(Point3D pickPoint,
            IBoundedSpatial boundedGeometry, Direction dir1, Direction dir2, Direction dir3, Direction perpResolutionDirection,
            out Point3D trimCurveExtremeNearToPickPoint, out Point3D trimCurveExtremeFarFromPickPoint, out Point3D? trimCurveCenter)
        {
            bool extremeContainsEllipse = false;
            IEllipse trimmedCurveEllipse = null;
            // Only trimmed curves are checked for an ellipse; any other bounded geometry never
            // gets a center.
            var isTrimmedCurve = boundedGeometry as ITrimmedCurve;
            if (isTrimmedCurve != null)
            {
                trimmedCurveEllipse = isTrimmedCurve.GetGeometry<IEllipse>();
                // A null result from GetGeometry means the curve is not on an ellipse, and the
                // center search stays off.
                extremeContainsEllipse = (trimmedCurveEllipse != null);
            }
            var extremePoint1 = Point3D.Origin;
            var extremePoint2 = Point3D.Origin;
            // Every out parameter gets a value up front, as C# requires. The center stays null
            // unless the ellipse wins below.
            trimCurveExtremeNearToPickPoint = Point3D.Origin;
            trimCurveExtremeFarFromPickPoint = Point3D.Origin;
            trimCurveCenter = null;
            BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3, out extremePoint1);
            // Only dir1 flips sign, which gives the extreme on the opposite side; dir2 and dir3
            // are the same for both searches.
            BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, -dir1, dir2, dir3, out extremePoint2);

            // ref: YD-4924
            ILine lineThroughExtremePoint1 = (new Line(extremePoint1, perpResolutionDirection));
            // Lines through the extremes run along the across direction, so distances to them
            // measure separation across that direction, not the straight-line distance to the
            // extreme points.
            ILine lineThroughExtremePoint2 = (new Line(extremePoint2, perpResolutionDirection));
            ILine lineThroughEllipseOrigin = null;

            if (extremeContainsEllipse)
            {
                lineThroughEllipseOrigin = new Line(trimmedCurveEllipse.Origin, perpResolutionDirection);
            }

            // The distance from the pick point to its own projection on a line is its
            // perpendicular gap from that line.
            double distFromPickPointToExtremePoint1_Line = (pickPoint - lineThroughExtremePoint1.ProjectPoint(pickPoint).Point).Magnitude;
            double distFromPickPointToExtremePoint2_Line = (pickPoint - lineThroughExtremePoint2.ProjectPoint(pickPoint).Point).Magnitude;
            double? distFromPickPointToEllipseOrigin_Line = null;
            if (extremeContainsEllipse)
            {
                distFromPickPointToEllipseOrigin_Line = (pickPoint - lineThroughEllipseOrigin.ProjectPoint(pickPoint).Point).Magnitude;
            }

            // A strict less-than, so a tie sends control to the else branch, where the second
            // extreme becomes near.
            if (distFromPickPointToExtremePoint1_Line < distFromPickPointToExtremePoint2_Line)
            {
                // The center is reported only when the pick lies closer to the ellipse origin's
                // line than to the near extreme's line.
                if (distFromPickPointToEllipseOrigin_Line.HasValue &&
                    distFromPickPointToEllipseOrigin_Line.Value < distFromPickPointToExtremePoint1_Line)
                {
                    trimCurveCenter = trimmedCurveEllipse.Origin;
                }
                trimCurveExtremeNearToPickPoint = extremePoint1;
                trimCurveExtremeFarFromPickPoint = extremePoint2;
            }
            else
            {
                if (distFromPickPointToEllipseOrigin_Line.HasValue &&
                    distFromPickPointToEllipseOrigin_Line.Value < distFromPickPointToExtremePoint2_Line)
                {
                    trimCurveCenter = trimmedCurveEllipse.Origin;
                }
                trimCurveExtremeNearToPickPoint = extremePoint2;
                trimCurveExtremeFarFromPickPoint = extremePoint1;
            }
        }

        /// <summary>
        /// Projects both extremes onto the resolution line and takes the direction from the far
        /// projection to the near one. If that direction opposes the line direction, the answer is
        /// NearFar, otherwise FarNear. Example: the line runs along +X, the near extreme projects
        /// to x = 2 and the far one to x = 8; far-to-near is -X, opposite to the line, so NearFar.
        /// </summary>
        private static ResolutionInstruction ResolveNearFarResolution(ILine resolutionLine, Point3D extremeNearToPickPoint, Point3D extremeFarFromPickPoint)
        {
            Point3D ptOnLineAtExtremeNearToPickPoint = resolutionLine.ProjectPoint(extremeNearToPickPoint).Point;
            Direction dirFarToNear = (ptOnLineAtExtremeNearToPickPoint - resolutionLine.ProjectPoint(extremeFarFromPickPoint).Point).Direction;
            if (dirFarToNear.IsOppositeTo(resolutionLine.Direction))
            {
                return ResolutionInstruction.NearFar;
            }
            else
            {
                return ResolutionInstruction.FarNear;
            }
        }

        /// <summary>
        /// Same ranking as ResolveCurveExtremes, but the extremes are computed directly as the
        /// origin plus or minus one radius along resolutionDirection. The center is always a
        /// candidate. Example: origin (0,0), radius 5, X resolution, Y across. A pick at (4,3)
        /// gives distances 1, 9 and 4, so (5,0) is near with no center. A pick at (1,2) gives 4, 6
        /// and 1, so the center is set.
        /// </summary>
        private static void ResolveCircleExtremes(Point3D pickPoint,
            ICircle circle, Direction resolutionDirection, Direction perpResolutionDirection,
            out Point3D trimCurveExtremeNearToPickPoint, out Point3D trimCurveExtremeFarFromPickPoint, out Point3D? trimCurveCenter)
        {
            trimCurveExtremeNearToPickPoint = Point3D.Origin;
            trimCurveExtremeFarFromPickPoint = Point3D.Origin;
            trimCurveCenter = null;

            Point3D extremePoint1 = circle.Origin + resolutionDirection * circle.Radius;
            Point3D extremePoint2 = circle.Origin - resolutionDirection * circle.Radius;
            Point3D center = circle.Origin;

            ILine lineThroughExtremePoint1 = (new Line(extremePoint1, perpResolutionDirection));
            ILine lineThroughCenter = (new Line(center, perpResolutionDirection));
            ILine lineThroughExtremePoint2 = (new Line(extremePoint2, perpResolutionDirection));

            double distpt1 = (pickPoint - lineThroughExtremePoint1.ProjectPoint(pickPoint).Point).Magnitude;
            double distpt2 = (pickPoint - lineThroughExtremePoint2.ProjectPoint(pickPoint).Point).Magnitude;
            double distCenter = (pickPoint - lineThroughCenter.ProjectPoint(pickPoint).Point).Magnitude;

            // A tie between the two extremes goes to the else branch, where extremePoint2 is near.
            if (distpt1 < distpt2)
            {
                // The center wins only when strictly closer than the near extreme.
                if (distCenter < distpt1)
                {
                    trimCurveCenter = center;
                }
                trimCurveExtremeNearToPickPoint = extremePoint1;
                trimCurveExtremeFarFromPickPoint = extremePoint2;
            }
            else
            {
                if (distCenter < distpt2)
                {
                    trimCurveCenter = center;
                }
                trimCurveExtremeNearToPickPoint = extremePoint2;
                trimCurveExtremeFarFromPickPoint = extremePoint1;
            }
        }

        /// <summary>
        /// For a given pick item we already know the model we came from, that's what causes idea of sharing/using eval contexts
        /// Get some dimensional-space-derived-curves mapping onto Model Space Pick items and pick points
        /// </summary>
        public static ICollection<DerivedGeometryPickResult> GetDerivedGeometriesForModelSpaceDatabaseReferences(
            IEvaluation displayEval,
            IPlane plane, IEvaluation dimensionSpaceEval, IEvaluation dimensionSpaceRootModel, IAnnotationView view, Matrix dimensionToDisplayTransform, bool forcePaperSpace)
        {
            // Builds one pick result for each projectable derived geometry of dimensionSpaceEval.
            // Point3D.UnDefined is passed as the reference point. Axis geometries are dropped
            // whenever any circle geometry is present.
            LazyList<DerivedGeometryPickResult> result = new LazyList<DerivedGeometryPickResult>();

            // The walk receives the plane mapped through the inverse of
            // dimensionToDisplayTransform, not the plane as given.
            IPlane transformedPlane = plane.CreateTransformedCopy(dimensionToDisplayTransform.Inverse);
            // First check if we have circles to filter out axis
            bool hasCircles = false;
            // WalkAllProjectedGeometries is a lazy iterator, so this loop and the next each run
            // every projection check again. This first pass stops at the first circle it meets.
            foreach (IDerivedProjectedTrimmedCurve derived1 in WalkAllProjectedGeometries(dimensionSpaceEval, Point3D.UnDefined, transformedPlane, forcePaperSpace))
            {
                // Reassigned on each step, but the break fires as soon as it becomes true, so it
                // ends true exactly when some geometry is a circle geometry.
                hasCircles = derived1 is IDerivedCircleGeometry;
                if (hasCircles)
                    break;
            }
            foreach (IDerivedProjectedTrimmedCurve derived in WalkAllProjectedGeometries(dimensionSpaceEval, Point3D.UnDefined, transformedPlane, forcePaperSpace))
            {
                // When circles exist, axis candidates are skipped so that a circle and an axis of
                // the same feature do not both enter the pool.
                if (hasCircles && (derived is IDerivedAxisGeometry))
                    continue;
                // Results carry a null pick item and share the dimension-space evaluation's own
                // context, which InSharedContexts later compares.
                DerivedGeometryPickResult newResult = new DerivedGeometryPickResult(null, derived, dimensionSpaceRootModel, dimensionSpaceEval,
                    dimensionSpaceEval.Context, displayEval, view);
                result.Add(newResult);
            }
            return result.List;
        }

        /// <summary>
        /// For a given pick item we already know the model we came from, that's what causes idea of sharing/using eval contexts
        /// Get some dimensional-space-derived-curves mapping onto Model Space Pick items and pick points
        /// </summary>
        public static ICollection<DerivedGeometryPickResult> GetDerivedGeometriesForModelSpaceDatabaseReferences(
            IEvaluation displayEval,
            IPlane plane, IEvaluation dimensionSpaceEval,
            Point3D pointOnReference,
            IEvaluation dimensionSpaceRootModel, IAnnotationView view,
            Matrix dimensionToDisplayTransform, bool forcePaperSpace)
        {
            // Same as the overload above, except that pointOnReference reaches the walk and limits
            // which cylinder circles are yielded.
            LazyList<DerivedGeometryPickResult> result = new LazyList<DerivedGeometryPickResult>();

            IPlane transformedPlane = plane.CreateTransformedCopy(dimensionToDisplayTransform.Inverse);
            // First check if we have circles to filter out axis
            bool hasCircles = false;
            // As above, this is a separate enumeration of the lazy walk, ending at the first
            // circle geometry.
            foreach (IDerivedProjectedTrimmedCurve derived1 in WalkAllProjectedGeometries(dimensionSpaceEval, pointOnReference, transformedPlane, forcePaperSpace))
            {
                hasCircles = derived1 is IDerivedCircleGeometry;
                if (hasCircles)
                    break;
            }
            foreach (IDerivedProjectedTrimmedCurve derived in WalkAllProjectedGeometries(dimensionSpaceEval, pointOnReference, transformedPlane, forcePaperSpace))
            {
                // Axis geometries are filtered only when the first pass found a circle.
                if (hasCircles && (derived is IDerivedAxisGeometry))
                    continue;
                DerivedGeometryPickResult newResult = new DerivedGeometryPickResult(null, derived, dimensionSpaceRootModel, dimensionSpaceEval,
                    dimensionSpaceEval.Context, displayEval, view);
                result.Add(newResult);
            }
            return result.List;
        }

        /// <summary>
        /// A derived geometry counts as projectable when asking for its projected geometry on the
        /// plane gives a non-null result. A null input is reported as not projectable instead of
        /// being asked.
        /// </summary>
        public static bool CanProjectDerivedGeometry(IDerivedProjectedTrimmedCurve projectDerived, IEvalContext context, IPlane plane, bool forcePaperSpace)
        {
            if (projectDerived == null)
                return false;

            // The projected geometry is only tested against null and then dropped; callers that
            // need it ask for it again.
            return projectDerived.GetProjectedGeometry(context, plane, true, forcePaperSpace) != null;
        }

        /// <summary>
        /// Get list of all models and if/what type of projected curves may be found there
        /// Used to find out what's on the dimension/projected pick thus filling out the data in membership pool
        /// </summary>
        /// <param name="evaluation"> NOTE: this is the underlying model evaluation for the current evaluation </param>
        /// <param name="plane">The drawing plane are we </param>
        /// <param name="pointOnReference">point on reference plane we want to be undergone. Point is located in dimension space! </param>
        public static IEnumerable<IDerivedProjectedTrimmedCurve> WalkAllProjectedGeometries(IEvaluation evaluation, Point3D pointOnReference, IPlane plane, bool forcePaperSpace)
        {
            // Being an iterator, none of these checks runs until enumeration starts. A null
            // evaluation, a null plane or an evaluation that is not IGeometric yields nothing.
            if (evaluation != null)
            {
                if (plane == null)
                    yield break;

                IDerivedProjectedTrimmedCurve curve = null;
                IGeometric geometric = evaluation as IGeometric;
                if (geometric == null)
                    yield break;
                // Each factory is tried in turn, and several may yield for the same evaluation.
                // The fixed order here sets the order of the candidates in the results built from
                // this walk.
                curve = PointOnEdge.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                    yield return curve;

                curve = PlaneOfGeometric.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                    yield return curve;

                curve = CircleOfCircle.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                    yield return curve;

                curve = CircleOfCylinder.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                {
                    // With a set reference point, a cylinder circle is yielded only if its
                    // cylinder contains that point. With an unset point, every projectable
                    // cylinder circle passes.
                    if (pointOnReference.IsSet)
                    {
                        // The cast assumes CircleOfCylinder.TryCreate produced a CircleOfCylinder,
                        // so the cylinder can be read in the evaluation's context.
                        if (((curve as CircleOfCylinder).GetCylinder(evaluation.Context)).ContainsPoint(pointOnReference))
                            yield return curve;
                    }
                    else
                        yield return curve;
                }

                // For an edge, each adjacent face on a cylinder offers its own circle. These face
                // circles are not filtered by pointOnReference.
                INominalEdge nominalEdge = evaluation as INominalEdge;
                if (nominalEdge != null)
                {
                    foreach (INominalFace nf in nominalEdge.Faces)
                    {
                        if (nf.GetGeometry<ICylinder>() != null)
                        {
                            IDerivedProjectedTrimmedCurve cof = CircleOfCylinder.TryCreate(nf);
                            if ((cof != null) && CanProjectDerivedGeometry(cof, evaluation.Context, plane, forcePaperSpace))
                                yield return cof;
                        }
                    }
                }

                curve = CircleOfSphere.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                    yield return curve;

                curve = CurveOfSegment.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                    yield return curve;

                curve = AxisOfGeometric.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                    yield return curve;

                curve = SketchCurvePoint.TryCreate(geometric);
                if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                    yield return curve;

                // Datum point geometry is offered only when the license flag
                // IsSuperSketcherEnabled is on.
                if (License.Instance.IsSuperSketcherEnabled)
                {
                    curve = PointOfDatumPoint.TryCreate(geometric);
                    if ((curve != null) && CanProjectDerivedGeometry(curve, evaluation.Context, plane, forcePaperSpace))
                        yield return curve;
                }
            }
        }

        /// <summary>
        /// Two picks can be paired only if both their derived-curve contexts and their root models
        /// compare equal. Either mismatch alone rejects the pair.
        /// </summary>
        public static bool InSharedContexts(DerivedGeometryPickResult first, DerivedGeometryPickResult second)
        {
            // Both should come from same model space evaluation context
            if (first.DimensionSpaceDerivedCurveContext != second.DimensionSpaceDerivedCurveContext)
                return false;
            if (first.DimensionSpaceRootModel != second.DimensionSpaceRootModel)
                return false;
            return true;
        }

        /// <summary>
        /// Takes the linear pairs of the pool in order (every pair when the dimension being built
        /// is not linear itself) and returns the first whose picks share their contexts and give a
        /// valid planar linear dimension geometry. An alignment gives the text direction
        /// (horizontal true, vertical false, otherwise null, aligned), which is also given out; an
        /// override resolution instruction is set on its pick's curve before the geometry is made.
        /// </summary>
        public static bool TryGetLinearDimensionPair(bool planarDimension, bool nonLinearDimension, DimensionUIContext inputContext,
            IFramedEvaluation presentationParent, ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool,
            IPlane plane, Point3D textPosition, ResolutionInstruction? overrideResolutionInstruction0, ResolutionInstruction? overrideResolutionInstruction1,
            AlignmentDirection? alignment, bool forcePaperSpace,
            out ITrimmedCurve[] trimmedCurves, out DerivedGeometryPickResult pickA, out DerivedGeometryPickResult pickB, out bool? horizontal,
            out ILinearDimensionGeometry geometry)
        {
            // The out values are reset so that a false result with an empty pool leaves defaults
            // behind.
            trimmedCurves = null;
            pickA = default(DerivedGeometryPickResult);
            pickB = default(DerivedGeometryPickResult);
            geometry = null;
            // Maps the alignment to horizontal: Horizontal gives true, Vertical gives false, and
            // any other value or null gives null, meaning aligned.
            horizontal = alignment == AlignmentDirection.Horizontal ? true : alignment == AlignmentDirection.Vertical ? (bool?) false : null;

            // When the dimension is non-linear, every pair in the pool is tried; otherwise only
            // pairs typed Linear are tried, in pool order.
            foreach (var pair in nonLinearDimension ? pool : GetPairsByDimensionType(pool, DimType.Linear))
            {
                DerivedGeometryPickResult first = pair.Second.First;
                DerivedGeometryPickResult second = pair.Second.Second;
                // Pairs whose picks come from different contexts or root models are skipped before
                // any geometry is built.
                if (!InSharedContexts(first, second))
                    continue;

                // The override is written into the derived curve object itself, so it stays in
                // place even when this pair is then rejected. It is applied again to every pair
                // tried.
                if (overrideResolutionInstruction0 != null && first.DimensionSpaceDerivedCurve is IHasResolutionInstruction firstInstruction)
                    firstInstruction.ResolutionInstruction = overrideResolutionInstruction0;
                if (overrideResolutionInstruction1 != null && second.DimensionSpaceDerivedCurve is IHasResolutionInstruction secondInstruction)
                    secondInstruction.ResolutionInstruction = overrideResolutionInstruction1;

                // The geometry is built with identity transforms and the first pick's context. The
                // trimmed curves it produces are kept only if the candidate is accepted.
                ILinearDimensionGeometry candidate = CreatePlanarMainLinearDimensionGeometry(first.DimensionSpaceDerivedCurve, second.DimensionSpaceDerivedCurve,
                    Matrix.Identity, Matrix.Identity, null, null, false, false, plane, horizontal, null, first.DimensionSpaceDerivedCurveContext,
                    BuildVersion.CurrentMajor, forcePaperSpace, false, false, out ITrimmedCurve[] candidateCurves);
                // The first valid candidate wins; later pairs are never tried.
                if (candidate != null && candidate.IsValid)
                {
                    trimmedCurves = candidateCurves;
                    pickA = first;
                    pickB = second;
                    geometry = candidate;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An angular pair whose picks both belong to the same view
        /// </summary>
        public static bool TryGetVirtualSharpPair(ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool,
            IPlane plane,
            Point3D firstPickPoint, Point3D secondPickPoint,
            bool fixTextPos, Point3D cursorPosition,
            bool forcePaperSpace,
            out DerivedGeometryPickResult pickA, out DerivedGeometryPickResult pickB, out bool bitA, out bool bitB, out bool flip, out Point3D textPos)
        {
            // && short-circuits, so the views are compared only when an angular pair was found. A
            // found pair in different views still gives false, but its picks and data remain in
            // the out parameters.
            bool result =
                TryGetAngularDimensionPair(pool, plane, firstPickPoint, secondPickPoint, fixTextPos, cursorPosition, forcePaperSpace, out pickA, out pickB, out bitA, out bitB, out flip, out textPos)
                && (pickA.View == pickB.View);

            return result;
        }

        /// <summary>
        /// We have a multiples of pools,
        /// What we want is to get through all the types of pools linear and angular
        /// For each pool pull out all the pairs that match a DimType we learned
        /// </summary>
        public static bool TryGetAngularDimensionPair(ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool,
            IPlane plane,
            Point3D firstPickPoint, Point3D secondPickPoint,
            bool fixTextPos, Point3D cursorPosition,
            bool forcePaperSpace,
            out DerivedGeometryPickResult pickA, out DerivedGeometryPickResult pickB, out bool bitA, out bool bitB, out bool flip, out Point3D textPos)
        {
            // The defaults hold only until the first pair is tried. Later attempts overwrite flip,
            // the bit values and textPos even when they end in continue, so on a false result the
            // out values are those of the last attempt.
            pickA = default(DerivedGeometryPickResult);
            pickB = default(DerivedGeometryPickResult);
            bitA = false;
            bitB = false;
            flip = false;
            textPos = Point3D.Origin;

            // Only pairs typed Angular are considered, in pool order.
            foreach (var pair in GetPairsByDimensionType(pool, DimType.Angular))
            {
                DerivedGeometryPickResult first = pair.Second.First;
                DerivedGeometryPickResult second = pair.Second.Second;

                // PE1186052/PE1186056/PE1186061/PE1186067 :dim direction invalid in case of line
                if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null))
                {
                    // While super-sketching, a pair is skipped if either pick's evaluation has a
                    // curve proxy whose trimmed curve is not a line. Picks without a proxy pass
                    // this check.
                    var isProxyLine1 = first.DimensionSpaceEval as IHasCurveProxy;
                    var isProxyLine2 = second.DimensionSpaceEval as IHasCurveProxy;

                    if ((isProxyLine1 != null && isProxyLine1.ProxyTrimmedCurve.GetGeometry<ILine>() == null) || (isProxyLine2 != null && isProxyLine2.ProxyTrimmedCurve.GetGeometry<ILine>() == null))
                        continue;
                }

                // Both picks must share contexts; otherwise the pair is passed over with no
                // further work.
                if (InSharedContexts(first, second))
                {
                    ITrimmedCurve firstCurve = first.DimensionSpaceDerivedCurve.GetBoundedGeometry(
                        first.DimensionSpaceDerivedCurveContext, plane, true, forcePaperSpace) as ITrimmedCurve;
                    if (firstCurve != null)
                    {
                        ITrimmedCurve secondCurve = second.DimensionSpaceDerivedCurve.GetBoundedGeometry(
                            first.DimensionSpaceDerivedCurveContext, plane, true, forcePaperSpace) as ITrimmedCurve;
                        if (secondCurve != null)
                        {
                            Point3D candidateTextPos;
                            // Works out from the pick points, both curves and the cursor which
                            // curve comes first (flip), the two bit values and a text position. A
                            // false result moves on to the next pair.
                            if (DetermineAngularDimensionData(plane, firstPickPoint, secondPickPoint, firstCurve, secondCurve, fixTextPos, cursorPosition, out flip, out bitA, out bitB, out candidateTextPos))
                            {
                                textPos = candidateTextPos;
                                // Order yourself per the flip
                                {
                                    IDerivedBoundedGeometry _1go = first.DimensionSpaceDerivedCurve;
                                    IDerivedBoundedGeometry _2go = second.DimensionSpaceDerivedCurve;
                                    var context = first.DimensionSpaceDerivedCurveContext;
                                    // A flip swaps the two derived curves and takes the context
                                    // from the second pick, so the first curve passed on is always
                                    // paired with its own context.
                                    if (flip)
                                    {
                                        Variables.Swap(ref _1go, ref _2go);
                                        context = second.DimensionSpaceDerivedCurveContext;
                                    }
                                    IDerivedProjectedTrimmedCurve _1 = _1go as IDerivedProjectedTrimmedCurve;
                                    IDerivedProjectedTrimmedCurve _2 = _2go as IDerivedProjectedTrimmedCurve;

                                    // Verify that the candidates are working together
                                    if ((_1 != null) && (_2 != null) &&
                                            (CreatePlanarAngularDimensionGeometry(_1, _2, null, null, true, true, bitA, bitB, Matrix.Identity, Matrix.Identity, plane, context, BuildVersion.CurrentMajor, forcePaperSpace)
                                            .IsValid))
                                    {
                                        // Only the first pick's flag is checked. When its
                                        // presentation is in another space, the angle data is
                                        // recomputed from curves projected through the
                                        // view-to-view transforms.
                                        if (first.IsPresentationInDifferentSpace)
                                        {
                                            IAnnotationView view1 = first.View;
                                            IAnnotationView view2 = second.View;

                                            Matrix view1ToView2Xform = Matrix.Identity;
                                            Matrix view2ToView1Xform = Matrix.Identity;

                                            // Both transforms start as identity and are filled
                                            // from the two views' annotation frames, using the
                                            // first view's orientation.
                                            Dimension.TryApplyViewAnnotationFrameTransforms(view1, view2, view1.OrientationTransformation,
                                                ref view1ToView2Xform, ref view2ToView1Xform);

                                            ITrimmedCurve[] _projectedCurves;
                                            if (!TryGetProjectedTrimmedCurves(_1, _2, view1ToView2Xform, view2ToView1Xform, plane, context, forcePaperSpace, out _projectedCurves))
                                                continue;

                                            // Needs at least two non-null projected curves. The
                                            // angle data is then derived again from them,
                                            // replacing flip and the bit values from the
                                            // unprojected pass.
                                            if ((_projectedCurves == null) || (_projectedCurves.Length < 2) ||
                                                ((_projectedCurves[0] == null) || (_projectedCurves[1] == null)) || // ref: PE748370
                                                !DetermineAngularDimensionData(plane, firstPickPoint, secondPickPoint, _projectedCurves[0], _projectedCurves[1], fixTextPos, cursorPosition, out flip, out bitA, out bitB, out candidateTextPos))
                                                continue;

                                            // The swap restarts from the picks' original order, so
                                            // the new flip is applied once and not on top of the
                                            // earlier swap.
                                            _1go = first.DimensionSpaceDerivedCurve;
                                            _2go = second.DimensionSpaceDerivedCurve;
                                            context = first.DimensionSpaceDerivedCurveContext;
                                            if (flip)
                                            {
                                                Variables.Swap(ref _1go, ref _2go);
                                                // The views swap with the curves so that each view
                                                // argument stays with its own curve.
                                                Variables.Swap(ref view1, ref view2);
                                                context = second.DimensionSpaceDerivedCurveContext;
                                            }
                                            _1 = _1go as IDerivedProjectedTrimmedCurve;
                                            _2 = _2go as IDerivedProjectedTrimmedCurve;

                                            // ref: OLTU7299 - Note: Arguments correspond to each other not the views!
                                            if ((_1 == null) || (_2 == null) ||
                                                    !CreatePlanarAngularDimensionGeometry(_1, _2, view1, view2, true, true, bitA, bitB, view1ToView2Xform, view2ToView1Xform, plane, context,
                                                         BuildVersion.CurrentMajor, forcePaperSpace).IsValid)
                                                continue;

                                            // Projected again with the reordered curves, so the
                                            // final angle data matches the order the geometry was
                                            // built in.
                                            if (!TryGetProjectedTrimmedCurves(_1, _2, view1ToView2Xform, view2ToView1Xform, plane, context, forcePaperSpace, out _projectedCurves))
                                                continue;

                                            if ((_projectedCurves == null) || (_projectedCurves.Length < 2) ||
                                                ((_projectedCurves[0] == null) || (_projectedCurves[1] == null)) || // ref: PE748370
                                                !DetermineAngularDimensionData(plane, firstPickPoint, secondPickPoint, _projectedCurves[0], _projectedCurves[1], fixTextPos, cursorPosition, out flip, out bitA, out bitB, out textPos))
                                                continue;
                                        }

                                        // OK
                                        if (flip)
                                        {
                                            pickA = second;
                                            pickB = first;
                                        }
                                        else
                                        {
                                            pickA = first;
                                            pickB = second;
                                        }

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no angular pair survives every check.
            return false;
        }

        /// <summary>
        /// Note: we need boob, these will specify what's suitable to pair as a start, end
        /// </summary>
        public static ICollection<Pair<DimType, DerivedGeometryPickResult>> GetPairsByDimensionType(ICollection<Pair<DimType, DerivedGeometryPickResult>> pool, DimType dimType)
        {
            // Keeps, in their original order, the entries whose dimension type equals dimType. An
            // empty pool or no match gives an empty result.
            LazyList<Pair<DimType, DerivedGeometryPickResult>> result = new LazyList<Pair<DimType, DerivedGeometryPickResult>>();
            foreach (Pair<DimType, DerivedGeometryPickResult> pair in pool)
            {
                if (pair.First == dimType)
                    result.Add(pair);
            }
            return result.List;
        }

        /// <summary>
        /// Same filter for entries that hold a pair of pick results. Order is kept, so the TryGet
        /// methods try pairs in the pool's order.
        /// </summary>
        public static ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> GetPairsByDimensionType(
            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool, DimType dimType)
        {
            LazyList<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> result = new LazyList<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>>();
            foreach (Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>> pair in pool)
            {
                if (pair.First == dimType)
                    result.Add(pair);
            }

            return result.List;
        }

        /// <summary>
        /// Look at each one , if 3d pick is nothing but a circles then we in PMI 18 can only do
        /// angle dims, re - think everything else should be linear.
        /// </summary>
        public static ICollection<DimType> DetermineDimensionTypeCandidates(DerivedGeometryPickResult first, DerivedGeometryPickResult second, IPlane plane)
        {
            // If either pick is a circle of a pattern member, only an angular dimension is
            // offered.
            if (first.DimensionSpaceDerivedCurve is CircleOfPatternMember ||
                second.DimensionSpaceDerivedCurve is CircleOfPatternMember)
                return CollectionHelper.Create<DimType>(
                    new DimType[] { DimType.Angular });

            // Otherwise both types are offered, linear first and then angular, in that order.
            return CollectionHelper.Create<DimType>(new DimType[] { DimType.Linear, DimType.Angular });
        }

        /// <summary>
        /// Unwraps the two picks into their derived curves and views and builds the dimension and
        /// its presentation through the overload. It then applies the text position, when given,
        /// and creates the angular dimension text using hitRadius.
        /// </summary>
        public static void CreatePlanarAngularDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult itemA, DerivedGeometryPickResult itemB, Point3D? textPos,
            bool bitOne, bool bitTwo, double? hitRadius, IFramedEvaluation dimensionParent, out IAngularDimension dim, out IDimensionPresentation dimPresentation)
        {
            IDerivedGeometry dimensionSpaceDerivedCurveA = itemA.DimensionSpaceDerivedCurve;
            IDerivedGeometry dimensionSpaceDerivedCurveB = itemB.DimensionSpaceDerivedCurve;

            // The views go in pick order, matching the curves, so itemA's view pairs with curve A.
            CreatePlanarAngularDimension(dimensionParent, dimensionSpaceDerivedCurveA, dimensionSpaceDerivedCurveB, itemA.View,
                itemB.View, presentationParent, textPos, bitOne, bitTwo, out dim, out dimPresentation);
            // The text position is set on the presentation after creation even though the overload
            // also received it. A null textPos leaves the position the overload chose.
            if (textPos != null)
                dimPresentation.TextPosition = textPos.Value;

            // Text is created last, once the presentation and its position exist.
            DimensionCreationHelper.CreateAngularDimensionText(textPos, dimPresentation, hitRadius);
        }
    }
}
