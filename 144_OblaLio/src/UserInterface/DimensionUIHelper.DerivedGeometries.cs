/*
 * Collects the derived geometries a dimension can attach to when an element is picked in a
 * drawing, and moves them into the view annotation frame. GetAllDerivedGeometriesCore maps the
 * picked display evaluation into dimension space and then tries a fixed chain of specialised
 * matchers. It returns the first single hit, or else the generic model-space results placed after
 * any center-line results. GetAllDerivedGeometries passes non-empty results to
 * ConvertAllDerivedGeometries, which may add results for a virtual sharp side line before
 * converting every result that has a view. The torus methods pick one circle of a torus from where
 * the pick point falls, and the cross, grid and tic-tac-toe helpers place a cursor relative to
 * lines built from a plane or a rectangle.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provides helper methods for creating dimensions from the OblaLio user interface.
    /// </summary>
    public partial class DimensionUIHelper
    {
        //handles section cuts
        #region Methods

        private static bool TryGetSectionBodyPickResult(
            IEvaluation displayEval,
            IEvaluation dimensionSpaceEval,
            IEvaluation displayRootModel,
            IEvaluation dimensionSpaceRootModel,
            Matrix dimensionToDisplayTransform,
            Point3D cursorPosition,
            IPlane plane,
            IDrawingView view,
            out DerivedGeometryPickResult result)
        {
            // Every failure path returns false with result left at default, so callers must check
            // the return value before reading result.
            result = default;
            // Only a cross-section body intersection qualifies, and any other dimension-space
            // evaluation falls through to the next matcher in GetAllDerivedGeometriesCore.
            ICrossSectionBodyIntersection? hole = dimensionSpaceEval as ICrossSectionBodyIntersection;
            if (hole is null)
            {
                return false;
            }

            // The chain from intersection to section to drawing view must be complete, and each
            // missing link rejects the pick.
            IViewCrossSectionInfo? section = hole.Parent;
            if (section is null)
            {
                return false;
            }

            IDrawingView? dview = section.Parent;
            if (dview is null)
            {
                return false;
            }

            // A section needs a subject, and an aligned composite cross section as subject rejects
            // the pick so that it falls through to the remaining matchers.
            if (section.Subject is null)
            {
                return false;
            }
            if (section.Subject is ICompositeCrossSection { IsAligned: true })
            {
                return false;
            }

            // TryCreate returns null when no section geometry can be derived for this body in this
            // view, and that ends the match with false.
            BodySectionDerivedGeometry? derived = BodySectionDerivedGeometry.TryCreate(dview, section.Subject, hole.NomBody);
            if (derived is not null)
            {
                // The nominal body's occurrence in the section's view is converted into dimension
                // space again, which overwrites the dimension-space evaluation, root model,
                // transform and view parameters. The result is therefore built from that
                // occurrence rather than from the picked intersection. A failed conversion rejects
                // the pick even though derived geometry exists.
                if (!DrawingViewHelper.TryConvertToDimensionSpace(dview.GetOccurrence(hole.NomBody), displayRootModel, out dimensionSpaceEval, out dimensionSpaceRootModel, out dimensionToDisplayTransform, out view))
                {
                    return false;
                }
                // The first argument is null and the newly converted evaluation supplies the
                // context. The section's view is recorded as the result's view, not the view that
                // was passed in.
                result = new DerivedGeometryPickResult(null, derived, dimensionSpaceRootModel, dimensionSpaceEval, dimensionSpaceEval.Context, hole.NomBody, dview);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets all derived geometries core.
        /// </summary>
        /// <param name="displayEval">The display eval.</param>
        /// <param name="displayRootModel">The display root model.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="cursorPosition">The cursor position.</param>
        /// <returns>
        /// The <see cref="ICollection{DerivedGeometryPickResult}"/>.
        /// </returns>
        internal static ICollection<DerivedGeometryPickResult> GetAllDerivedGeometriesCore(IEvaluation displayEval, IEvaluation displayRootModel, IPlane plane, Point3D cursorPosition)
        {

            // Both evaluations must share one context, and this is checked only in debug builds.
            Debug.Assert(displayEval.Context == displayRootModel.Context);

            // The center-line cast is taken before TryReplaceCenterLineReference may swap
            // displayEval, so the center line's own pick results can still be gathered afterwards.
            ICenterLine? maybeCenterLine = displayEval as ICenterLine;
            displayEval = TryReplaceCenterLineReference(displayEval);

            IEvaluation dimensionSpaceEval;
            IEvaluation dimensionSpaceRootModel;
            IDrawingView? view;
            Matrix transformToDimensionSpace;

            // This stays null when the pick is not a center line or when
            // TryGetPickResultFromCenterLine yields nothing. Its results are used only in the
            // generic fallback at the end.
            DerivedGeometryPickResult[]? centerLine = null;
            if (maybeCenterLine is not null)
            {
                TryGetPickResultFromCenterLine(maybeCenterLine, displayRootModel, cursorPosition, out centerLine);
            }

            // A pick that cannot be mapped into dimension space yields an empty collection, and
            // any center-line results gathered above are dropped.
            if (!DrawingViewHelper.TryConvertToDimensionSpace(displayEval, displayRootModel, out dimensionSpaceEval, out dimensionSpaceRootModel, out transformToDimensionSpace, out view))
            {
                return EmptyCollection<DerivedGeometryPickResult>.Default;
            }

            DerivedGeometryPickResult derived;

            // The matchers run in a fixed order, and the first that succeeds returns a one-element
            // array. Earlier matchers therefore win when a pick qualifies for several, and
            // reordering them changes which geometry a pick attaches to. Any success here also
            // discards the center-line results.
            if (TryGetPickResultFromVirtualSharpSideLineHandle(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultFromVirtualSharp(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultFromDatumTarget(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultFromDatumTargetPresentationRectangleSide(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultFromDatumTargetCirclePoint(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultFromDatumTargetLinePoint(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultsFromDimensionExtensionLines(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            // From here on some matchers also use the view, root model or transform produced by
            // the dimension-space conversion above.
            if (TryGetPickResultsFromImplicitAxisReference(displayEval, view, dimensionSpaceRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetSurfacePickResult(displayEval, dimensionSpaceEval, dimensionSpaceRootModel, transformToDimensionSpace, cursorPosition, plane, view, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetNominalBodyAsBoundedGeometricPickResult(displayEval, dimensionSpaceEval, dimensionSpaceRootModel, transformToDimensionSpace, cursorPosition, plane, view, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            // displayRootModel is passed as well, because this matcher converts the nominal body's
            // occurrence itself.
            if (TryGetSectionBodyPickResult(displayEval, dimensionSpaceEval, displayRootModel, dimensionSpaceRootModel, transformToDimensionSpace, cursorPosition, plane, view, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultFromBoltCircle(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return new DerivedGeometryPickResult[] { derived };
            }

            if (TryGetPickResultFromCarGridLine(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return [derived];
            }

            if (TryGetPickResultFromNominalHole(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return [derived];
            }

            if (TryGetPickResultFromRadialJogPoint(displayEval, displayRootModel, dimensionSpaceEval, out derived))
            {
                return [derived];
            }

            // Bolt circle members are the only matcher here that yields an array of results, and
            // that array is returned unchanged.
            if (TryGetPickResultFromBoltCircleMember(displayEval, displayRootModel, dimensionSpaceEval, out DerivedGeometryPickResult[] pickResults))
            {
                return pickResults;
            }
            // In the generic fallback, derived geometries come from model-space database
            // references, with the final flag set to true.
            ICollection<DerivedGeometryPickResult> result = DimensionCreationHelper.GetDerivedGeometriesForModelSpaceDatabaseReferences(displayEval, plane, dimensionSpaceEval, dimensionSpaceRootModel, view, transformToDimensionSpace, true);
            if (centerLine is not null)
            {
                // Center-line results go first and fallback results after them in a new array. For
                // example, 2 center-line results and 3 fallback results give 5 entries, with
                // indices 0 to 1 from the center line and 2 to 4 from the fallback.
                pickResults = new DerivedGeometryPickResult[centerLine.Length + result.Count];
                int index = 0;
                foreach (DerivedGeometryPickResult pickResult in centerLine)
                {
                    pickResults[index++] = pickResult;
                }

                foreach (DerivedGeometryPickResult pickResult in result)
                {
                    pickResults[index++] = pickResult;
                }
                result = pickResults;
            }

            return result;
        }

        /// <summary>
        /// Gets all derived geometries.
        /// </summary>
        /// <param name="presentationParent">The presentation parent.</param>
        /// <param name="displayEval">The display eval.</param>
        /// <param name="displayRootModel">The display root model.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="cursorPosition">The cursor position.</param>
        /// <returns>
        /// The <see cref="ICollection{DerivedGeometryPickResult}"/>.
        /// </returns>
        internal static ICollection<DerivedGeometryPickResult> GetAllDerivedGeometries(IFramedEvaluation presentationParent, IEvaluation displayEval, IEvaluation displayRootModel, IPlane plane, Point3D cursorPosition)
        {
            // The results keep the order in which the core method built them.
            ICollection<DerivedGeometryPickResult> result1 = GetAllDerivedGeometriesCore(displayEval, displayRootModel, plane, cursorPosition);

            // An empty result skips conversion entirely, so no side-line lookup is made either.
            if (result1.Count == 0)
            {
                return result1;
            }

            return ConvertAllDerivedGeometries(result1, presentationParent, displayEval, displayRootModel, plane, cursorPosition);
        }

        /// <summary>
        /// Converts all derived geometries.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="presentationParent">The presentation parent.</param>
        /// <param name="displayEval">The display eval.</param>
        /// <param name="displayRootModel">The display root model.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="cursorPosition">The cursor position.</param>
        /// <returns>
        /// The <see cref="ICollection{DerivedGeometryPickResult}"/>.
        /// </returns>
        internal static ICollection<DerivedGeometryPickResult> ConvertAllDerivedGeometries(ICollection<DerivedGeometryPickResult> result, IFramedEvaluation presentationParent, IEvaluation displayEval, IEvaluation displayRootModel, IPlane plane, Point3D cursorPosition)
        {
            // A new list is built, so the incoming collection is not modified, and side-line
            // results are appended after the original ones.
            List<DerivedGeometryPickResult> allResults = new List<DerivedGeometryPickResult>();
            allResults.AddRange(result);

            IEvaluation sharpSideLineEval;
            // When the pick can be replaced by a virtual sharp side line, the core method runs
            // again on that evaluation with the same plane and cursor, and its results are
            // appended. A failed replacement adds nothing.
            if (TryReplaceVirtualSharpSideLineReference(displayEval, out sharpSideLineEval))
            {
                ICollection<DerivedGeometryPickResult> sideLineResult = GetAllDerivedGeometriesCore(sharpSideLineEval, displayRootModel, plane, cursorPosition);
                allResults.AddRange(sideLineResult);
            }

            // Conversion runs over the combined list, so side-line results reach the frame space
            // too.
            return TryConvertToViewAnnotationFrameSpace(presentationParent, allResults);
        }

        /// <summary>
        /// Tries to equalize resolution instructions.
        /// </summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        private static void TryEqualizeResolutionInstructions(IDerivedBoundedGeometry from, IDerivedBoundedGeometry to)
        {
            // Both geometries must carry resolution instructions; if either does not, the target
            // is left unchanged.
            IHasResolutionInstruction? fromHR = from as IHasResolutionInstruction;
            IHasResolutionInstruction? toHR = to as IHasResolutionInstruction;

            if (fromHR is null || toHR is null)
            {
                return;
            }

            // The source's instruction replaces whatever instruction the target held.
            toHR.ResolutionInstruction = fromHR.ResolutionInstruction;
        }

        /// <summary>
        /// Tries to convert to view annotation frame space.
        /// </summary>
        /// <param name="presentationParent">The presentation parent.</param>
        /// <param name="input">The input.</param>
        /// <returns>
        /// The <see cref="ICollection{DerivedGeometryPickResult}"/>.
        /// </returns>
        internal static ICollection<DerivedGeometryPickResult> TryConvertToViewAnnotationFrameSpace(IFramedEvaluation presentationParent, ICollection<DerivedGeometryPickResult> input)
        {
            // Output keeps the input order up to the point where conversion stops.
            List<DerivedGeometryPickResult> result = new List<DerivedGeometryPickResult>();
            foreach (DerivedGeometryPickResult derivedGeometryPickResult in input)
            {
                // A result without a view needs no frame conversion. It is added with Original set
                // to its own dimension-space curve.
                if (derivedGeometryPickResult.View == null)
                {
                    DerivedGeometryPickResult unconverted = derivedGeometryPickResult;
                    unconverted.Original = derivedGeometryPickResult.DimensionSpaceDerivedCurve;
                    result.Add(unconverted);
                    continue;
                }

                // Conversion goes through TryGetConvertedPickResult, with RemapDerivedGeometry as
                // the remapping step.
                if (!TryGetConvertedPickResult(derivedGeometryPickResult, presentationParent, RemapDerivedGeometry, out DerivedGeometryPickResult converted))
                {
                    // The first failed conversion ends the loop. Results already added are
                    // returned, and all later inputs are left out whether or not they have a view.
                    break;
                }

                result.Add(converted);
            }

            return result;
        }

        /// <summary>
        /// Converts Produce Circle of Torus.
        /// </summary>
        /// <param name="torus">The torus.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="transform">The transform.</param>
        /// <param name="pickPoint">The pick point.</param>
        /// <param name="side">The side.</param>
        /// <returns>
        /// The <see cref="bool"/> result, projection direction.
        /// </returns>
        private static bool ProduceCircleOfTorus(ITorus torus, IPlane plane, Matrix transform, Point3D pickPoint, out TorusProjectionSide side)
        {
            // Left is the default side, and it stays in place when the pick offset is zero in the
            // oblique case.
            side = TorusProjectionSide.Left;
            // Plane and torus are moved by the same transform so that the axis and the normal are
            // compared in one space. The pick point is used as given, so it must already be in
            // that space.
            IPlane _plane = plane.CreateTransformedCopy(transform);
            ITorus _torus = torus.CreateTransformedCopy(transform);

            Direction vectorTorus = _torus.Axis.Direction;
            Direction planeNormal = _plane.DirZ;

            // The cross product of axis and normal is perpendicular to both, so it lies in the
            // plane across the projected axis and separates the two sides of it.
            Direction cross = Vector.Cross(vectorTorus, planeNormal).Direction;
            // The center is the foot of the pick point on a line along the torus axis through the
            // torus origin projected onto the plane, and vectorc runs from that foot to the pick
            // point.
            Point3D center = new Line(_plane.ProjectPoint(_torus.Origin).Point, _torus.Axis.Direction).ProjectPoint(pickPoint).Point;
            Vector vectorc = (pickPoint - center);
            Direction direction = vectorc.Direction;

            // When the axis is not parallel to the normal, an offset opposite the cross direction
            // gives Left and any other non-zero offset gives Right. A zero offset, with the pick
            // on the axis line, gives Left.
            if (!_torus.Axis.Direction.IsParallelTo(_plane.DirZ))
            {
                if (direction.IsZero)
                {
                    side = TorusProjectionSide.Left;
                }
                else
                {
                    if (cross.IsOppositeTo(direction))
                    {
                        side = TorusProjectionSide.Left;
                    }
                    else
                    {
                        side = TorusProjectionSide.Right;
                    }
                }
            }
            else
            {
                // When the axis is parallel to the normal, the side follows the pick's distance
                // from the center. The tube diameter 2r is split into three bands of width unit =
                // 2r/3, measured outward from great = R − r, the inner edge of the tube.
                double mag = vectorc.Magnitude;
                double R = _torus.MajorRadius;
                double r = _torus.MinorRadius;
                double unit = (r * 2) / 3;
                double great = R - r;

                // Here R equals r within tolerance, so great is about zero. With R = r = 3, unit
                // is 2, so distances below 4 give Top and all others give Outside.
                if (Accuracy.EqualLengths(R, r))
                {
                    if (mag < (great + (2 * unit)))
                    {
                        side = TorusProjectionSide.Top;
                    }
                    else
                    {
                        side = TorusProjectionSide.Outside;
                    }
                }
                else if (R > r && Accuracy.LengthIsPositive(R))
                {
                    //donut
                    if (mag < (great + unit))
                    {
                        // For a donut with R = 10 and r = 3, unit is 2 and great is 7. Distances
                        // below 9 give Hole, 9 to 11 inclusive give Top, and anything above 11
                        // gives Outside.
                        side = TorusProjectionSide.Hole;
                    }
                    else
                    {
                        if (mag >= (great + unit) && mag <= (great + (2 * unit)))
                        {
                            side = TorusProjectionSide.Top;
                        }
                        else
                        {
                            side = TorusProjectionSide.Outside;
                        }
                    }
                }
                else if (Accuracy.LengthIsNegative(R))
                {
                    // A negative major radius gives Outside whatever the distance.
                    side = TorusProjectionSide.Outside;
                }
                else
                {
                    // Any other radius combination, such as R clearly smaller than r, produces no
                    // side and returns false, and the caller then skips that torus.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tries to get torus diameter dimension derived geometry.
        /// </summary>
        /// <param name="pool">The pool.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="radial">If true, radial.</param>
        /// <param name="geometry">The geometry.</param>
        /// <param name="pickResult">The pick result.</param>
        /// <returns>
        /// The <see cref="bool"/> result.
        /// </returns>
        public static bool TryGetTorusDiameterDimensionDerivedGeometry(ICollection<Pair<DimType, DerivedGeometryPickResult>> pool, IPlane plane, bool radial, Point3D cursorPosition, Point3D pickPoint, out IDiaRadDimensionGeometry? geometry, out DerivedGeometryPickResult pickResult)
        {
            // Out values start empty. The first pool member that produces a valid geometry ends
            // the search.
            geometry = null;
            pickResult = default;

            foreach (Pair<DimType, DerivedGeometryPickResult> member in pool)
            {
                DerivedGeometryPickResult derived = member.Second;

                // Only projected trimmed curves are considered, since they lead back to the torus
                // through their determinants.
                if (derived.DimensionSpaceDerivedCurve is not IDerivedProjectedTrimmedCurve tTarget)
                {
                    continue;
                }

                // Each member carries its own presentation and dimension-space transforms, so the
                // plane and axis are moved per member.
                Matrix transformToPresentation = member.Second.TransformToPresentationSpace;
                Matrix transformToDimensionSpace = member.Second.TransformToDimensionSpace;
                // This plane copy is moved by the dimension-space transform and is the plane
                // handed to ProduceCircleOfTorus.
                IPlane planeAsPresentation = plane.CreateTransformedCopy(transformToDimensionSpace);
                IEvaluation? source = null;
                // Only the first determinant in the curve's context is used. With none, source
                // stays null and the member is skipped.
                ICollection<IEvaluation> projectionSource = tTarget.Determinants(member.Second.DimensionSpaceDerivedCurveContext);
                if (projectionSource.Count > 0)
                {
                    source = projectionSource.GetFirstMember();
                }

                if (source is not IGeometric geom)
                {
                    continue;
                }

                // Members whose source has no torus geometry are skipped.
                ITorus? torus = geom.GetGeometry<ITorus>() as ITorus;

                if (torus is null)
                {
                    continue;
                }

                // When the presentation is in a different space, the torus is read again from the
                // occurrence's Original. The source must be an occurrence whose Original is
                // geometric and holds a torus; otherwise the member is skipped.
                if (member.Second.IsPresentationInDifferentSpace)
                {
                    //Have to manipulate it using getting the original (nominal reference).
                    // "source" may be a derived body? so get original to get actual torus geometry
                    if (source is not IOccurrence occ)
                    {
                        continue;
                    }

                    IGeometric? origGeo = occ.Original as IGeometric;
                    if (origGeo is null) { continue; }
                    torus = origGeo.GetGeometry<ITorus>() as ITorus;
                    if (torus is null) { continue; }
                }

                // This initial value is what reaches geometry when the axis is oblique and the
                // presentation is not in a different space.
                IDiaRadDimensionGeometry? geometryInModel = DiameterDimensionGeometry.Invalid ;
                ILine axisTransformed = torus.Axis.CreateTransformedCopy(transformToPresentation);
                // The axis is tested in presentation space. Perpendicular to the normal means it
                // lies in the plane, and parallel means it points out of it, which are the two
                // cases ProduceCircleOfTorus tells apart.
                bool noTransformNecessary = axisTransformed.Direction.IsPerpendicularTo(plane.DirZ) || axisTransformed.Direction.IsParallelTo(plane.DirZ);

                if (noTransformNecessary)
                {
                    // The side chooses which circle of the torus is taken, and when no side is
                    // found the member is skipped.
                    if (!ProduceCircleOfTorus(torus, planeAsPresentation, transformToPresentation, pickPoint, out TorusProjectionSide side))
                    {
                        continue;
                    }

                    CircleOfTorus? newCurve = CircleOfTorus.TryCreate(geom, side);
                    if (newCurve is null)
                    {
                        continue;
                    }

                    // The geometry is built with identity transforms in the plane as given. The
                    // derived result's curve is replaced by the new circle before validity is
                    // checked.
                    geometryInModel = DimensionCreationHelper.CreatePlanarDiameterDimensionGeometry(newCurve, Matrix.Identity, Matrix.Identity, plane, member.Second.DimensionSpaceDerivedCurveContext, true); 
                    derived.DimensionSpaceDerivedCurve = newCurve;
                    if (geometryInModel is null || !geometryInModel.IsValid)
                    {
                        continue;
                    }
                }

                // For a different presentation space, the circle is built again. The geometry then
                // uses a presentation-to-frame transform that starts at identity and is updated by
                // reference from the view's orientation and annotation frame.
                if (member.Second.IsPresentationInDifferentSpace)
                {
                    if (noTransformNecessary)
                    {
                        Matrix transformFromPresentationToFrameSpace = Matrix.Identity;
                        Dimension.TryApplyViewAnnotationFrameTransforms(member.Second.View, member.Second.View.OrientationTransformation, ref transformFromPresentationToFrameSpace);
                        if (!ProduceCircleOfTorus(torus, planeAsPresentation, transformToPresentation, pickPoint, out TorusProjectionSide side))
                        {
                            continue;
                        }

                        CircleOfTorus? newCurve = CircleOfTorus.TryCreate(geom, side);
                        if (newCurve is null)
                        {
                            continue;
                        }
                        if (newCurve is not null)
                        {
                            geometry = DimensionCreationHelper.CreatePlanarDiameterDimensionGeometry(newCurve, transformFromPresentationToFrameSpace, transformFromPresentationToFrameSpace, plane, member.Second.DimensionSpaceDerivedCurveContext, true);
                            derived.DimensionSpaceDerivedCurve = newCurve;
                        }
                    }
                }
                else
                {
                    // In the same space, the model-space geometry is the answer.
                    geometry = geometryInModel;
                }

                // On success, the returned pick result carries the circle of the torus as its
                // dimension-space curve.
                if (geometry is not null && geometry.IsValid)
                {
                    pickResult = derived;
                    return true;
                }
            }

            // The method returns false when no member yields a valid geometry, which includes an
            // empty pool.
            return false;
        }

        /// <summary>
        /// Determines point location in cross.
        /// </summary>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="cursorPosition">The cursor position.</param>
        /// <param name="isHorizontal">The is horizontal.</param>
        private static void DeterminePointLocationInCross(Point3D centerPoint, IPlane plane, Point3D cursorPosition, out bool isHorizontal)
        {
            isHorizontal = false;
            // The two lines run along the plane's diagonals, DirX + DirY and DirX − DirY, through
            // the center, and so split the plane into four wedges.
            ILine horLine = new Line(centerPoint, (plane.DirX + plane.DirY).Direction);
            Line verLine = new Line(centerPoint, (plane.DirX - plane.DirY).Direction);
            ICurveEvaluation parallelPoint = horLine.ProjectPoint(cursorPosition);
            ICurveEvaluation perpendicularPoint = verLine.ProjectPoint(cursorPosition);
            // The parameters grow along each line's direction from the center. With the cursor at
            // center + DirX both are positive, giving false. With the cursor at center + DirY the
            // first is positive and the second negative, giving true. Matching signs therefore
            // mark the wedges around X, and mixed signs the wedges around Y.
            double parallelParam = parallelPoint.Param;
            double perpendicularParam = perpendicularPoint.Param;
            if ((parallelParam > 0 && perpendicularParam > 0) || (parallelParam <= 0 && perpendicularParam <= 0))
            {
                isHorizontal = false;
            }
            else
            {
                isHorizontal = true;
            }
        }

        /// <summary>
        /// Determines point location in grid.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="horizontal0">The first horizontal line.</param>
        /// <param name="horizontal1">The second horizontal line.</param>
        /// <param name="vertical0">The first vertical line.</param>
        /// <param name="vertical1">The second vertical line.</param>
        /// <param name="insideHorizontalRange">The inside horizontal range.</param>
        /// <param name="insideVerticalRange">The inside vertical range.</param>
        private static void DeterminePointLocationInGrid(Point3D point, ILine horizontal0, ILine horizontal1, ILine vertical0, ILine vertical1, out bool insideHorizontalRange, out bool insideVerticalRange)
        {
            insideHorizontalRange = false;
            insideVerticalRange = false;
            // Each projection gives the foot of the perpendicular from the point. The directions
            // to the two feet are opposite when the point lies strictly between the two lines.
            ICurveEvaluation horizontal0Point = horizontal0.ProjectPoint(point);
            ICurveEvaluation horizontal1Point = horizontal1.ProjectPoint(point);
            ICurveEvaluation vertical0Point = vertical0.ProjectPoint(point);
            ICurveEvaluation vertical1Point = vertical1.ProjectPoint(point);
            Direction vTo0 = (vertical0Point.Point - point).Direction;
            Direction vTo1 = (vertical1Point.Point - point).Direction;
            Direction hTo0 = (horizontal0Point.Point - point).Direction;
            Direction hTo1 = (horizontal1Point.Point - point).Direction;

            // Lying between the vertical lines sets insideHorizontalRange, and lying between the
            // horizontal lines sets insideVerticalRange. Each flag otherwise stays false.
            if (vTo0.IsOppositeTo(vTo1))
            {
                insideHorizontalRange = true;
            }

            if (hTo0.IsOppositeTo(hTo1))
            {
                insideVerticalRange = true;
            }
        }

        /// <summary>
        /// Gets cylinder tic tac toe.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="point">The point.</param>
        /// <param name="cylinderDirection">The cylinder direction.</param>
        /// <returns>
        /// The <see cref="CursorCylinderPosition"/>.
        /// </returns>
        private static CursorCylinderPosition GetCylinderTicTacToe(Point3D[] rectangle, Point3D point, Direction cylinderDirection)
        {
            // The rectangle needs at least four corners, ordered so that 0 to 1 is the top edge
            // and 3 to 2 is the bottom edge.
            CursorCylinderPosition result = CursorCylinderPosition.Below;
            Line horizontal0 = new Line(rectangle[0], (rectangle[1] - rectangle[0]).Direction); //top
            ILine horizontal1 = new Line(rectangle[3], (rectangle[2] - rectangle[3]).Direction); //bottom
            Line _ = new Line(rectangle[0], (rectangle[3] - rectangle[0]).Direction); //left
            Line __ = new Line(rectangle[2], (rectangle[2] - rectangle[1]).Direction); //right

            // Between the top and bottom edges the cursor is Middle. Outside them, the direction
            // to the top edge is compared with the cylinder direction: opposite gives Below, and
            // anything else gives Above.
            ICurveEvaluation horizontal0Point = horizontal0.ProjectPoint(point);
            ICurveEvaluation horizontal1Point = horizontal1.ProjectPoint(point);
            Direction h0To = (horizontal0Point.Point - point).Direction;
            Direction h1To = (horizontal1Point.Point - point).Direction;

            if (h0To.IsOppositeTo(h1To))
            {
                result = CursorCylinderPosition.Middle;
            }
            else
            {
                if (h0To.IsOppositeTo(cylinderDirection))
                {
                    result = CursorCylinderPosition.Below;
                }
                else
                {
                    result = CursorCylinderPosition.Above;
                }
            }

            return result;
        }

        #endregion Methods
    }
}
