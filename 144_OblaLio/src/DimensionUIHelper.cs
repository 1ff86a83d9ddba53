/*
 * Static helpers for dimension annotations: turning foreshortening on and off and filtering a
 * selection down to dimensions that support it, snapping a dimension being placed onto
 * neighbouring linear or angular dimensions, flipping arrow terminators, creating each kind of
 * dimension, and remapping references between a view annotation frame and its source part. Each
 * creation method resolves a dimension parent, hands construction to DimensionCreationHelper, then
 * walks the new dimension's references and asserts in debug builds if one does not lead back to a
 * view frame. The remapping methods come in pairs: RemapDerivedGeometry maps source-part
 * references to occurrences in the frame, and InvertRemapDerivedGeometry maps occurrences back to
 * their originals. Snapping keeps no state and rebuilds the displays of the dimension and its
 * siblings on every call.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio
{
    namespace UserInterface
    {
        public partial class DimensionUIHelper
        {
            #region Foreshorten Annotations

            /// <summary>
            /// Sets up initial jog locations from the preselection point before raising the
            /// Foreshortened flag, so the flag is only set after the jog setup has run. Returns
            /// false only for a null presentation.
            /// </summary>
            public static bool ForeshortenDimension(IDimensionPresentation present, Point3D preselectionPoint)
            {
                if (present == null)
                    return false;

                TryCreateInitialJogLocationsForForeshortenedRadialDim(preselectionPoint, present);
                present.Foreshortened = true;
                return true;
            }

            /// <summary>
            /// Clears the flag and drops both start and end foreshorten presentations, so
            /// re-foreshortening later starts from fresh jog locations. Returns false only for a
            /// null presentation.
            /// </summary>
            public static bool UnForeshortenDimension(IDimensionPresentation present)
            {
                if (present == null)
                    return false;

                present.Foreshortened = false;
                present.StartForeshortenPresentation = null;
                present.EndForeshortenPresentation = null;

                return true;
            }

            /// <summary>
            /// Out paramater of present can be valid even if this function returns false
            /// </summary>
            public static bool TryGetForeshortenDimPresentsFromSelection(ICollection<IEvaluation> selection, out ICollection<IDimensionPresentation> presents)
            {
                // Starts with the shared empty collection so the out value is never null, even
                // when the selection is null or empty.
                presents = EmptyCollection<IDimensionPresentation>.Default;
                if (selection == null || selection.Count < 1)
                    return false;

                // A Set is used because several selected evaluations can resolve to the same
                // parent presentation; each presentation is added once. From here on, a false
                // return still hands back this empty Set.
                presents = new Set<IDimensionPresentation>();
                foreach (IEvaluation eval in selection)
                {
                    if (eval == null)
                        continue;

                    // Selected items may be children of a presentation, such as its text or
                    // leaders, so the search walks up to the owning presentation.
                    IDimensionPresentation present = eval.GetParentOrSelf<IDimensionPresentation>();
                    if (present == null)
                        continue;

                    IDimension dim = present.Dimension;
                    if (dim == null)
                        continue;

                    // Arc-length, diameter and length dimensions are never offered for
                    // foreshortening.
                    if (dim is IArcLengthDimension || dim is IDiameterDimension || dim is ILengthDimension)
                        continue;

                    // A two-pick linear dimension qualifies only when it is already foreshortened
                    // and has at least one foreshorten presentation; it falls through to the
                    // radial test otherwise and so is dropped.
                    if (dim is ITwoPickLinearDimension && present.Foreshortened)
                    {
                        if (present.StartForeshortenPresentation != null || present.EndForeshortenPresentation != null)
                        {
                            presents.Add(present);
                            continue;
                        }
                    }

                    // Radial dimensions always qualify, whether foreshortened or not.
                    if (dim is IRadialDimension)
                        presents.Add(present);
                }

                return presents.Count > 0;
            }

            /// <summary>
            /// Returns true only when the properties helper reports a common value of true across
            /// the presentations; a null result gives false.
            /// </summary>
            public static bool GetForeshortenForSelection(ICollection<IDimensionPresentation> presents)
            {
                object commonVal = OblaLio.ViewModels.Properties.PropertiesHelper.GetCommonValue(presents, p => p.Foreshortened);
                return commonVal != null && ((bool)commonVal);
            }

            #endregion

            #region Dimension Snapping

            /// <summary>
            /// Orders snap candidates by their distance, smallest first, for use with List.Sort.
            /// </summary>
            private static int DistanceComparer(Pair<Pair<IDimensionPresentation, bool>, double> a, Pair<Pair<IDimensionPresentation, bool>, double> b)
            {
                return Comparer<double>.Default.Compare(a.Second, b.Second);
            }

            /// <summary>
            /// If no snapping points are found, the initial finalPoint is passed back out
            /// </summary>
            public static bool TrySnapToDimensions(IDimensionPresentation presentation, Point3D finalPoint, double apperture, out Point3D snapPoint)
            {
                snapPoint = finalPoint;

                IDimensionCurveDisplay currDisp = presentation.CalculateDisplay();
                // The current display must exist and have valid geometry; any failure returns
                // false with snapPoint left at finalPoint.
                if (currDisp == null || !currDisp.Geometry.IsValid)
                    return false;

                if (!(currDisp is ILinearDimensionDisplay || currDisp is IAngularDimensionDisplay))
                    return false;

                List<Pair<Pair<IDimensionPresentation, bool>, double>> presentSnapDistancePairings = new List<Pair<Pair<IDimensionPresentation, bool>, double>>();
                // Extension lines are what tie two dimensions together, so geometry without them
                // cannot snap.
                IHasExtensionGeometry currExGeom = currDisp.Geometry as IHasExtensionGeometry;
                if (currExGeom == null)
                    return false;

                ILine currExLine0 = currExGeom.GetExtensionLine(0);
                ILine currExLine1 = currExGeom.GetExtensionLine(1);

                ITrimmedCurve currCurve = currDisp.DimensionCurve;
                if (currCurve == null)
                    return false;

                // Tangents at both ends of the current dimension curve; the endpoint tests further
                // down use them to decide which way a sibling's curve meets this one.
                Direction currTanStart = currCurve.EvalProportion(0).Tangent;
                Direction currTanEnd = currCurve.EvalProportion(1).Tangent;

                // Candidates are the other dimension presentations under the same parent as this
                // one.
                foreach (IDimensionPresentation otherPres in presentation.Parent.GetChildren<IDimensionPresentation>())
                {
                    if (otherPres == presentation)
                        continue;

                    IDimensionCurveDisplay display = otherPres.CalculateDisplay();
                    if (display == null)
                        continue;

                    if (!(display is ILinearDimensionDisplay || display is IAngularDimensionDisplay))
                        continue;

                    if (!display.Geometry.IsValid)
                        continue;

                    IHasExtensionGeometry exGeom = display.Geometry as IHasExtensionGeometry;
                    if (exGeom == null)
                        continue;

                    ILine exLine0 = exGeom.GetExtensionLine(0);
                    ILine exLine1 = exGeom.GetExtensionLine(1);
                    // A sibling is considered only if at least one of its two extension lines
                    // coincides with one of the current dimension's extension lines.
                    if (!(GeometryComparisonHelper.CoincidentForms(exLine0, currExLine0) ||
                          GeometryComparisonHelper.CoincidentForms(exLine1, currExLine0) ||
                          GeometryComparisonHelper.CoincidentForms(exLine0, currExLine1) ||
                          GeometryComparisonHelper.CoincidentForms(exLine1, currExLine1)))
                        continue;

                    ITrimmedCurve otherDimCurve = display.DimensionCurve;
                    if (otherDimCurve == null)
                        continue;

                    // The current dimension's underlying curve; all four endpoints below are
                    // projected onto it so their parameters lie on one axis.
                    ICurve otherCurve = currCurve.Curve;

                    // linear on linear
                    if (currDisp is ILinearDimensionDisplay && display is ILinearDimensionDisplay)
                    {
                        double otherParam0 = otherCurve.ProjectPoint(otherDimCurve.StartPoint).Param;
                        double otherParam1 = otherCurve.ProjectPoint(otherDimCurve.EndPoint).Param;
                        double currParam0 = otherCurve.ProjectPoint(currCurve.StartPoint).Param;
                        double currParam1 = otherCurve.ProjectPoint(currCurve.EndPoint).Param;
                        Interval otherInterval = Interval.CreatePositive(currParam0, currParam1);
                        Interval currInterval = Interval.CreatePositive(otherParam0, otherParam1);

                        // The two parameter intervals must touch within length accuracy and their
                        // union must span exactly the sum of their spans, so they meet end to end
                        // without overlapping. For example [0,2] and [2,5] give union span 5 = 2 +
                        // 3 and are kept; [0,3] and [2,5] give 5 against 6 and are skipped.
                        if (Interval.Intersect(otherInterval, currInterval, Accuracy.LengthAccuracy).IsEmpty || !Accuracy.EqualLengths(Interval.Unite(otherInterval, currInterval).Span, (otherInterval.Span + currInterval.Span)))
                            continue;
                    }

                    // angular on angular
                    if (currDisp is IAngularDimensionDisplay && display is IAngularDimensionDisplay)
                    {
                        Arc thisArc = currCurve as Arc;
                        Arc otherArc = otherDimCurve as Arc;
                        // Two angular dimensions whose arcs have the same X and Y directions are
                        // skipped.
                        if (thisArc.DirX.IsSameAs(otherArc.DirX))
                        {
                            if (thisArc.DirY.IsSameAs(otherArc.DirY))
                                continue;
                        }
                    }

                    // at this point assume coincident form and try to find short distance to add a snap entry
                    if (currDisp is ILinearDimensionDisplay && display is ILinearDimensionDisplay)
                    {
                        // Linear on linear: finalPoint and the origin of the sibling's dimension
                        // line are both projected onto the sibling's first extension line, and the
                        // gap between them along that line is compared with the aperture.
                        ILine diLine = otherDimCurve.GetCurve<ILine>();

                        Point3D pr0 = exLine0.ProjectPoint(finalPoint).Point;
                        Point3D l2 = exLine0.ProjectPoint(diLine.Origin).Point;

                        double shortDistance;
                        // A hit always snaps to the sibling's start point (flag true). For
                        // example, with an aperture of 0.5 and projected points 0.3 apart, the
                        // entry records distance 0.3.
                        if ((pr0 - l2).Magnitude <= apperture)
                        {
                            shortDistance = (pr0 - l2).Magnitude;
                            presentSnapDistancePairings.Add(new Pair<Pair<IDimensionPresentation, bool>, double>(new Pair<IDimensionPresentation, bool>(otherPres, true), shortDistance));
                        }
                    }
                    else
                    {
                        // In the mixed and angular cases l1s and l1e become the current curve's
                        // endpoints moved to pass through finalPoint; they stay at finalPoint when
                        // no move is made.
                        Point3D l1s = finalPoint;
                        Point3D l1e = finalPoint;

                        // A linear dimension paired with an angular sibling is skipped when the
                        // sibling's midpoint projects inside the current line's interval; the next
                        // branch checks the reverse pairing the same way.
                        if (currDisp is ILinearDimensionDisplay)
                        {
                            ILine currDimLine = currCurve.GetCurve<ILine>();
                            if (currCurve.Interval.Contains(currCurve.ProjectPointToCurve(otherDimCurve.MidPoint).Param))
                                continue;
                        }
                        else if (display is ILinearDimensionDisplay)
                        {
                            ILine otherDimLine = (otherDimCurve).GetCurve<ILine>();
                            if (otherDimCurve.Interval.Contains(otherDimCurve.ProjectPointToCurve(currCurve.MidPoint).Param))
                                continue;
                        }

                        if (currDisp is IAngularDimensionDisplay)
                        {
                            Arc thisArc = currCurve as Arc;
                            // The arc is scaled about its centre so that it passes through
                            // finalPoint. For example, with radius 10 and finalPoint 15 from the
                            // centre the factor is 1.5 and both endpoints move out to radius 15. A
                            // factor of zero, with finalPoint at the centre, leaves both ends at
                            // finalPoint.
                            double scaleFactor = (finalPoint - thisArc.Origin).Magnitude / thisArc.Radius;
                            if (scaleFactor != 0)
                            {
                                ITrimmedCurve updatedSnapArc = TrimmedCurve.Create(currCurve, Matrix.CreateScaleAboutPoint(scaleFactor, thisArc.Origin));
                                l1s = updatedSnapArc.StartPoint;
                                l1e = updatedSnapArc.EndPoint;
                            }
                        }
                        else
                        {
                            // For a linear dimension, a line through finalPoint parallel to the
                            // current dimension line stands in for the moved dimension line, and
                            // the current endpoints are projected onto it.
                            ILine snapLine = currCurve.GetCurve<ILine>();
                            Line newLine = new Line(finalPoint, snapLine.Direction);
                            l1s = newLine.ProjectPoint(currCurve.StartPoint).Point;
                            l1e = newLine.ProjectPoint(currCurve.EndPoint).Point;
                        }

                        // Four endpoint pairings are tried in order: moved start against the
                        // sibling's start, moved start against its end, moved end against its
                        // start, then moved end against its end. The first pairing within the
                        // aperture whose tangent direction test passes adds one entry and moves on
                        // to the next sibling, so each sibling adds at most one entry.
                        double magS = (otherDimCurve.StartPoint - l1s).Magnitude;
                        if (magS <= apperture)
                        {
                            // Tangents must point opposite ways at the meeting point, so the two
                            // curves continue one another instead of doubling back; the sign of
                            // currTanStart is flipped for end-point matches in the next test.
                            if (otherDimCurve.EvalProportion(0).Tangent.IsOppositeTo(currTanStart))
                            {
                                presentSnapDistancePairings.Add(new Pair<Pair<IDimensionPresentation, bool>, double>(new Pair<IDimensionPresentation, bool>(otherPres, true), magS));
                                continue;
                            }
                        }

                        magS = (otherDimCurve.EndPoint - l1s).Magnitude;
                        if (magS <= apperture)
                        {
                            if (otherDimCurve.EvalProportion(1).Tangent.IsOppositeTo(-currTanStart))
                            {
                                // The false flag records that this match snaps to the sibling's
                                // end point instead of its start.
                                presentSnapDistancePairings.Add(new Pair<Pair<IDimensionPresentation, bool>, double>(new Pair<IDimensionPresentation, bool>(otherPres, false), magS));
                                continue;
                            }
                        }

                        double magE = (otherDimCurve.StartPoint - l1e).Magnitude;
                        if (magE <= apperture)
                        {
                            if (otherDimCurve.EvalProportion(0).Tangent.IsOppositeTo(-currTanEnd))
                            {
                                presentSnapDistancePairings.Add(new Pair<Pair<IDimensionPresentation, bool>, double>(new Pair<IDimensionPresentation, bool>(otherPres, true), magE));
                                continue;
                            }
                        }

                        magE = (otherDimCurve.EndPoint - l1e).Magnitude;
                        if (magE <= apperture)
                        {
                            if (otherDimCurve.EvalProportion(1).Tangent.IsOppositeTo(currTanEnd))
                            {
                                presentSnapDistancePairings.Add(new Pair<Pair<IDimensionPresentation, bool>, double>(new Pair<IDimensionPresentation, bool>(otherPres, false), magE));
                                continue;
                            }
                        }
                    }
                }

                if (presentSnapDistancePairings.Count > 0)
                {
                    // List.Sort is not stable, so when two candidates have equal distances either
                    // one may be chosen.
                    presentSnapDistancePairings.Sort(DistanceComparer);
                    Pair<IDimensionPresentation, bool> pair = presentSnapDistancePairings[0].First;
                    // The chosen sibling's display is recalculated here and its start or end point
                    // is taken according to the stored flag.
                    snapPoint = pair.Second ? pair.First.CalculateDisplay().DimensionCurve.StartPoint : pair.First.CalculateDisplay().DimensionCurve.EndPoint;
                    return true;
                }

                return false;
            }

            #endregion

            /// <summary>
            /// Flips the arrows once; see the overload for the conditions.
            /// </summary>
            public static bool TryFlipDimensionArrows(IInteractionWindow window, IInteractionContext context)
            {
                return TryFlipDimensionArrows(window, context, 1);
            }

            /// <summary>
            /// Acts only when the preselection is a dimension leader point. It then steps the
            /// owning dimension's leader terminator state numFlips times inside one
            /// ModifyAnnotationCommand named by Resources.FlipArrows, so all the steps run as a
            /// single command. A numFlips of zero or less still runs the command with no steps and
            /// returns true.
            /// </summary>
            public static bool TryFlipDimensionArrows(IInteractionWindow window, IInteractionContext context, int numFlips)
            {
                if (context.Preselection != null)
                {
                    IDimensionLeaderPoint dimPt = context.Preselection as IDimensionLeaderPoint;
                    if (dimPt != null)
                    {
                        IDimensionGraphics dim = dimPt.Parent;
                        ModifyAnnotationCommand.Execute(window, delegate
                        {
                            for (int i = 0; i < numFlips; ++i)
                            {
                                dim.MoveToNextLeaderTerminatorState();
                            }
                        }, Resources.FlipArrows);
                        return true;
                    }
                }
                return false;
            }

            #region Dimensions

            /// <summary>
            /// Every Create method below follows the same steps: get the dimension parent from the
            /// first pick via DemandDimensionParent, delegate to the matching
            /// DimensionCreationHelper method, then check the references of the resulting
            /// dimension.
            /// </summary>
            public static void CreatePlanarLinearDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pick0, DerivedGeometryPickResult pick1, IHasExtensionGeometry geometry, Point3D? textPos, bool? horizontal, double? hitRadius, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pick0, presentationParent);

                DimensionCreationHelper.CreatePlanarLinearDimension(presentationParent, pick0, pick1, geometry, textPos, horizontal, hitRadius, dimParent, out dim, out dimPresentation);
                TryAssertEnsureReferencesAreCorrect(dim);
            }

            public static void CreateOrdinateDimensionPair(IFramedEvaluation presentationParent, DerivedGeometryPickResult pick0, DerivedGeometryPickResult pick1, IHasExtensionGeometry geometry, Point3D? textPos, IBaseOrdinateDimension dim, out IDimensionPresentation dimPresentation)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pick0, presentationParent);

                IOffsetOrdinateDimension ord;
                // For an ordinate pair the check runs on the offset ordinate created here, not on
                // the base dimension passed in.
                DimensionCreationHelper.CreateOrdinateDimensionPair3(presentationParent, pick0, pick1, geometry, textPos, dimParent, dim, out ord, out dimPresentation);
                TryAssertEnsureReferencesAreCorrect(ord);
            }

            public static void CreateOrdinateDimensionBase(IFramedEvaluation presentationParent, DerivedGeometryPickResult pick0, IHasExtensionGeometry geometry, Point3D? textPos, out IBaseOrdinateDimension dim, out IDimensionPresentation dimPresentation)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pick0, presentationParent);

                DimensionCreationHelper.CreateOrdinateDimensionBase3(presentationParent, pick0, geometry, textPos, dimParent, out dim, out dimPresentation);
                TryAssertEnsureReferencesAreCorrect(dim);
            }

            public static void CreatePlanarLengthDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IHasExtensionGeometry geometry, Point3D? textPos, double? hitRadius, AlignmentDirection? alignDir, out IPlanarLinearDimension dim, out IDimensionPresentation dimPresentation)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pickResult, presentationParent);

                pickResult = DimensionCreationHelper.CreatePlanarLengthDimension(presentationParent, pickResult, geometry, textPos, hitRadius, dimParent, alignDir, out dim, out dimPresentation);
                TryAssertEnsureReferencesAreCorrect(dim);
            }

            public static void CreateChamferDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IDimensionGeometryData geometry, Point3D? textPos, double? hitRadius, bool flip, out IChamferDimension dim, out IDimensionPresentation dimPresentation)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pickResult, presentationParent);

                pickResult = DimensionCreationHelper.CreateChamferDimension(presentationParent, pickResult, geometry, textPos, hitRadius, dimParent, flip, out dim, out dimPresentation);
                TryAssertEnsureReferencesAreCorrect(dim);
            }

            public static void CreateDiameterDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IDiaRadDimensionGeometry geometry, Point3D textPoint, out IDiaRadDimension dimension, out IDimensionPresentation dimPresent)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pickResult, presentationParent);

                DimensionCreationHelper.CreateDiameterDimension(presentationParent, pickResult, geometry, textPoint, dimParent, out dimension, out dimPresent);
                TryAssertEnsureReferencesAreCorrect(dimension);
            }

            /// <summary>
            /// The only creation method that reports success; references are checked only when
            /// creation succeeded, because the dimension out value may not be usable otherwise.
            /// </summary>
            public static bool CreateRadialDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IDiaRadDimensionGeometry geometry, Point3D textPoint, out IDiaRadDimension dimension, out IDimensionPresentation dimPresent)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pickResult, presentationParent);

                bool success = DimensionCreationHelper.CreateRadialDimension(presentationParent, pickResult, geometry, textPoint, dimParent, out dimension, out dimPresent);
                if (success)
                    TryAssertEnsureReferencesAreCorrect(dimension);

                return success;
            }

            public static void CreateArcLengthDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IArcLengthDimensionGeometry geometry, Point3D textPoint, double? hitRadius, out IArcLengthDimension dimension, out IDimensionPresentation dimPresent)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pickResult, presentationParent);

                DimensionCreationHelper.CreateArcLengthDimension(presentationParent, pickResult, geometry, textPoint, dimParent, hitRadius, out dimension, out dimPresent);
                TryAssertEnsureReferencesAreCorrect(dimension);
            }

            public static void CreatePlanarLinearDiameterDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IHasExtensionGeometry geometry, Point3D? textPos, double? hitRadius, out IDiameterDimension dim, out IDimensionPresentation dimPresentation)
            {
                IFramedEvaluation dimParent = DemandDimensionParent(pickResult, presentationParent);

                DimensionCreationHelper.CreatePlanarLinearDiameterDimension(presentationParent, pickResult, geometry, textPos, hitRadius, dimParent, out dim, out dimPresentation);
                TryAssertEnsureReferencesAreCorrect(dim);
            }

            #endregion
            #region Internal Ref Remapping

            /// <summary>
            /// Maps a reference into the frame's space: evaluations already owned by a drawing are
            /// returned as they are, and all others are replaced by their occurrence in the target.
            /// Null for either argument gives null.
            /// </summary>
            public static IEvaluation ConvertDimensionReferenceToTargetSpace(IViewAnnotationFrameNew target, IEvaluation input)
            {
                if (input == null || target == null)
                    return null;

                if (input.GetParent<IDrawing>() != null)
                    return input;
                else
                    return target.GetOccurrence<IEvaluation>(input);
            }

            /// <summary>
            /// Unlike the plain conversion, this returns the reference unchanged when either
            /// argument is null or the parent is not a view annotation frame.
            /// </summary>
            public static IEvaluation TryConvertDimensionReferenceFromTargetSpace(IEvaluation dimParent, IEvaluation dimReference)
            {
                if (dimParent == null || dimReference == null)
                    return dimReference;

                if (!CanRemapTargetDimensionReference(dimParent))
                    return dimReference;

                return ConvertDimensionReferenceFromTargetSpace(dimReference);
            }

            /// <summary>
            /// Inverse of ConvertDimensionReferenceToTargetSpace: drawing-owned evaluations pass
            /// through, occurrences give their Original, and any other evaluation gives null.
            /// </summary>
            public static IEvaluation ConvertDimensionReferenceFromTargetSpace(IEvaluation input)
            {
                if (input == null)
                    return null;

                if (input.GetParent<IDrawing>() != null)
                    return input;
                else
                {
                    IOccurrence inputOccurrence = input as IOccurrence;
                    if (inputOccurrence == null)
                        return null;
                    else
                        return inputOccurrence.Original;
                }
            }

            /// <summary>
            /// Copies derived geometry from the source part's context into the frame's context,
            /// converting each referenced evaluation to its occurrence in the frame. Every failure
            /// path, including a failed copy, returns the input geometry itself, so callers always
            /// get a usable value.
            /// </summary>
            public static IDerivedGeometry RemapDerivedGeometry(IEvaluation dimParent, IDerivedGeometry inputGeom)
            {
                if (dimParent == null || inputGeom == null)
                    return inputGeom;

                if (!CanRemapTargetDimensionReference(dimParent))
                    return inputGeom;

                IViewAnnotationFrameNew target = dimParent as IViewAnnotationFrameNew;
                if (target == null)
                    return inputGeom;

                IPart source = target.Source;
                if (source == null)
                    return inputGeom;

                IDerivedGeometry copy;
                bool success = inputGeom.TryCreateRemappedCopy(
                   source.Context,
                   dimParent.Context,
                   delegate(IEvaluation input)
                   {
                       return DimensionUIHelper.ConvertDimensionReferenceToTargetSpace(target, input);
                   },
                   out copy);

                if (success)
                    return copy;
                else
                    return inputGeom;
            }

            public static bool CanRemapTargetDimensionReference(IEvaluation dimParent)
            {
                return dimParent is IViewAnnotationFrameNew;
            }

            /// <summary>
            /// Converts geometry already in the frame back to source references; both contexts are
            /// the frame's own, and only the references are swapped for their originals. As with
            /// the forward remap, any failure returns the input.
            /// </summary>
            public static IDerivedGeometry InvertRemapDerivedGeometry(IEvaluation dimParent, IDerivedGeometry inputGeom)
            {
                if (dimParent == null || inputGeom == null)
                    return inputGeom;

                if (!CanRemapTargetDimensionReference(dimParent))
                    return inputGeom;

                if (!(dimParent is IViewAnnotationFrameNew))
                    return inputGeom;

                IDerivedGeometry copy;
                bool success = inputGeom.TryCreateRemappedCopy(
                   dimParent.Context,
                   dimParent.Context,
                   delegate(IEvaluation input)
                   {
                       return ConvertDimensionReferenceFromTargetSpace(input);
                   },
                   out copy);

                if (success)
                    return copy;
                else
                    return inputGeom;
            }

            #endregion
            #region Asserts
            /// <summary>
            /// Walks every reference of the given geometry using TryCreateRemappedCopy only to
            /// visit each referenced evaluation; the copy is discarded and each reference is
            /// returned unchanged. The walk runs only when the parent is a view annotation frame
            /// with a source.
            /// </summary>
            public static void TryAssertEnsureReferencesAreCorrect(IEvaluation parent, ICollection<IDerivedGeometry> references)
            {
                if (parent == null || references == null || references.Count < 1)
                    return;

                IViewAnnotationFrameNewBase vc = parent as IViewAnnotationFrameNewBase;
                if (vc == null)
                    return;

                if (vc.Source == null)
                    return;

                foreach (var reference in references)
                {
                    IDerivedGeometry res;
                    reference.TryCreateRemappedCopy(
                       parent.Context,
                       parent.Context,
                       delegate(IEvaluation input)
                       {
                           if (input == null)
                               return null;

                           // References owned by a drawing and references that are not occurrences
                           // are accepted without further checks.
                           if (input.GetParent<IDrawing>() != null)
                               return input;

                           IOccurrence occ = input as IOccurrence;
                           if (occ == null)
                               return input;

                           // Follows the Original chain of the occurrence; the reference is
                           // accepted as soon as an occurrence in the chain has a view annotation
                           // frame as its root instance.
                           IInstance parentInstance = occ.RootInstance;
                           occ = occ.Original as IOccurrence;
                           while (occ != null)
                           {
                               parentInstance = occ.RootInstance;

                               if (parentInstance as IViewAnnotationFrameNewBase != null)
                                   return input;

                               occ = occ.Original as IOccurrence;
                           }

                           // Reached only when no occurrence in the chain passed; Debug.Assert
                           // reports this in debug builds and does nothing in release builds.
                           Debug.Assert(false, "dimension is referencing geonetry outside the source drawing view!");
                           return input;
                       },
                       out res);
                }
            }

            /// <summary>
            /// For an offset ordinate dimension only ItemA is checked; every other dimension has
            /// all of its Items checked against its parent.
            /// </summary>
            public static void TryAssertEnsureReferencesAreCorrect(IDimension dimension)
            {
                if (dimension == null)
                    return;

                IEvaluation parent = dimension.Parent;
                ICollection<IDerivedGeometry> items = EmptyCollection<IDerivedGeometry>.Default;

                IOffsetOrdinateDimension offDim = dimension as IOffsetOrdinateDimension;
                if (offDim != null)
                    items = new IDerivedGeometry[] { offDim.ItemA };
                else
                    items = dimension.Items;

                UserInterface.DimensionUIHelper.TryAssertEnsureReferencesAreCorrect(parent, items);
            }

            /// <summary>
            /// Checks both items of a virtual sharp against its parent.
            /// </summary>
            public static void TryAssertEnsureReferencesAreCorrect(IVirtualSharp vs)
            {
                if (vs == null)
                    return;

                IEvaluation parent = vs.Parent;
                ICollection<IDerivedGeometry> items = new IDerivedGeometry[] { vs.ItemA, vs.ItemB };
                UserInterface.DimensionUIHelper.TryAssertEnsureReferencesAreCorrect(parent, items);
            }

            #endregion
        }
    }
}
