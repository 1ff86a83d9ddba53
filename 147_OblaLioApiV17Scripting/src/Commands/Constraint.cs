/*
 * Turns script selections into sketch constraints and runs each through a
 * DCMCreateConstraintCommandInitializer built from the active interaction window's root context
 * and active interaction context. Most public methods follow the same path: they check the count
 * of evaluations in each selection, pass the evaluations to a private validator that throws
 * ArgumentException on a wrong geometry mix, pick a datum from the selections' parents, and
 * convert each evaluation into a SketchSelection with
 * DCMSketchCurveProxyHelper.GetSketchSelectionData. Some methods also turn optional curve
 * parameters into points before executing the command. CreateFixed, CreateVertical and
 * CreateHorizontal report failure through a false SketchCurveResult, while the other public
 * methods throw ArgumentException when the command fails. All members are static and share no
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.Api.V17.Scripting.Selection.SelectionPoint;
using UserInterfaceSelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    /// <summary>
    /// Static class containing methods for creating sketch constraints
    /// </summary>
    public class Constraint
    {
        /// <summary>
        /// A private constructor keeps code outside the class from making instances, since every
        /// member is static.
        /// </summary>
        private Constraint()
        {
        }

        #region Helper methods

        /// <summary>
        /// Validated the selection for circular objects
        /// </summary>
        private static bool ValidateConcentricSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // Returns true when the pair may take a concentric constraint and false when the
            // second selection does not fit. It throws only when the first selection is neither a
            // curve point nor a circle, ellipse or point-geometry curve. The work splits on the
            // first selection: either it is a curve of interest, or it is a curve point.
            var selectPoint = firstSelection is ICurvePoint;
            var firstCurve = firstSelection as ISketchCurve;
            var selectCircleOrEllipse = false;
            if (firstCurve != null)
            {
                // The flag is named for circles and ellipses, but a point-geometry curve also sets
                // it, so a standalone point takes the curve branch below.
                selectCircleOrEllipse = firstCurve.IsGeometry<ICircle>() ||
                                        firstCurve.IsGeometry<IEllipse>() ||
                                        firstCurve.IsGeometry<PointGeometryCurve>();
            }

            // Only a bad first selection throws here. A second selection that does not fit returns
            // false, and CreateConcentric turns that into its own "Invalid second selection"
            // error.
            if (!selectPoint && !selectCircleOrEllipse)
            {
                throw new ArgumentException("Invalid first selection specified");
            }

            if (selectCircleOrEllipse)
            {
                // Both flags are true only when one evaluation is both an ICurvePoint and a
                // circle-like ISketchCurve. Such a selection is accepted without looking at the
                // second selection.
                if (selectPoint)
                {
                    return true;
                }

                // In the curve branch the second selection must also be a sketch curve, so a curve
                // point as the second selection returns false here.
                if (!(secondSelection is ISketchCurve secondCurve))
                {
                    return false;
                }

                // The sketch that owns the second curve must report IsDCubedSketch, or the pair is
                // rejected.
                if (!secondCurve.Parent.IsDCubedSketch)
                {
                    return false;
                }

                // Because && binds tighter than ||, !firstIsPoint limits only the point-geometry
                // term. For example, a point-geometry first with a circle second passes, but two
                // point-geometry curves give false.
                var firstIsPoint = firstCurve.IsGeometry<PointGeometryCurve>();
                var secondInterest = secondCurve.IsGeometry<ICircle>() ||
                                     secondCurve.IsGeometry<IEllipse>() ||
                                     secondCurve.IsGeometry<PointGeometryCurve>() && !firstIsPoint;

                // Generated curves are rejected even when their geometry is a circle, an ellipse
                // or a point.
                return !secondCurve.IsGeneratedCurve && secondInterest;
            }

            // From here the first selection is a curve point that is not itself a circle-like
            // curve, so the cast succeeds.
            var firstPoint = firstSelection as ICurvePoint;

            // A curve point paired with a sketch curve needs a circle or ellipse second curve.
            // Unlike the first branch, a point-geometry second curve is not accepted here.
            if (secondSelection is ISketchCurve secondSketchCurve)
            {
                if (!secondSketchCurve.Parent.IsDCubedSketch)
                {
                    return false;
                }

                var secondOfInterest = secondSketchCurve.IsGeometry<ICircle>() ||
                                       secondSketchCurve.IsGeometry<IEllipse>();

                return !secondSketchCurve.IsGeneratedCurve && secondOfInterest;
            }

            // When the second selection is not a sketch curve, the check moves to the curve that
            // owns the first point. Here firstCurve is reused to hold that owning curve.
            firstCurve = firstPoint.Parent;

            var firstOfInterest = firstCurve.IsGeometry<ICircle>() ||
                                  firstCurve.IsGeometry<IEllipse>() ||
                                  firstCurve.IsGeometry<PointGeometryCurve>();

            // A non-generated owning curve of circle, ellipse or point geometry accepts the pair
            // without inspecting the second selection at all.
            if (!firstCurve.IsGeneratedCurve && firstOfInterest)
            {
                return true;
            }

            // As a last resort the second selection may be a curve point. Its owning curve must
            // sit in an IsDCubedSketch sketch, must not be generated, and must be a circle,
            // ellipse or point-geometry curve.
            if (secondSelection is ICurvePoint secondPoint)
            {
                var secondPointCurve = secondPoint.Parent;
                if (!secondPointCurve.Parent.IsDCubedSketch)
                {
                    return false;
                }

                var selectionOfInterest = secondPointCurve.IsGeometry<ICircle>() ||
                                          secondPointCurve.IsGeometry<IEllipse>() ||
                                          secondPointCurve.IsGeometry<PointGeometryCurve>();

                if (!secondPointCurve.IsGeneratedCurve && selectionOfInterest)
                {
                    return true;
                }
            }

            // Any other pairing, such as a second selection that is neither a curve nor a curve
            // point, is reported as not valid.
            return false;
        }

        /// <summary>
        /// Validated the selection for vertical and horizontal selections
        /// </summary>
        private static void ValidateHorizontalVerticalSelections(IEvaluation selection)
        {
            // Throws unless the evaluation is a sketch curve with line geometry. The type test
            // runs before curve is used, so the cast result is never null when IsGeometry is
            // called.
            var curve = selection as ISketchCurve;
            if (!(selection is ISketchCurve))
            {
                throw new ArgumentException("Selections must be curves");
            }

            if (!curve.IsGeometry<ILine>())
            {
                throw new ArgumentException("Selections must be lines");
            }
        }

        /// <summary>
        /// Validated the selection for coincident constraints
        /// </summary>
        private static void ValidateCoincidentSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // Accepts the pair at once when either side is a curve point. The first selection is
            // checked before the second, so a curve point first skips every check on the second
            // selection.
            if (firstSelection is ICurvePoint)
            {
                return;
            }

            // A first selection that is neither a curve point nor a sketch curve is an error.
            var firstCurve = firstSelection as ISketchCurve;
            if (firstCurve == null)
            {
                throw new ArgumentException("Invalid first curve selected");
            }

            // A sketch curve first with a curve point second is accepted whatever the curve's
            // geometry is.
            if (secondSelection is ICurvePoint)
            {
                return;
            }

            // Past this point both selections are sketch curves.
            var secondCurve = secondSelection as ISketchCurve;
            if (secondCurve == null)
            {
                throw new ArgumentException("Invalid second curve selected");
            }

            // A point-geometry first curve accepts any second curve.
            if (firstCurve.IsGeometry<PointGeometryCurve>())
            {
                return;
            }

            // Lines, circles and ellipses must be matched by a second curve of the same kind. For
            // example, a circle first with a line second throws, while a first curve of any other
            // geometry passes every check.
            if (firstCurve.IsGeometry<ILine>() && !secondCurve.IsGeometry<ILine>())
            {
                throw new ArgumentException(
                    "If a line is the first selection, the second selected curve must be a line");
            }

            if (firstCurve.IsGeometry<ICircle>() && !secondCurve.IsGeometry<ICircle>())
            {
                throw new ArgumentException(
                    "If a circle is the first selection, the second selected curve must be a circle");
            }

            if (firstCurve.IsGeometry<IEllipse>() && !secondCurve.IsGeometry<IEllipse>())
            {
                throw new ArgumentException(
                    "If an elipse is the first selection, the second selected curve must be an ellipse");
            }
        }

        /// <summary>
        /// Validated the selection for equal radius constraints
        /// </summary>
        private static void ValidateEqualRadiusSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // Both selections must be sketch curves with circle geometry. The base selection is
            // checked first, so its message wins when both are wrong.
            if (!(firstSelection is ISketchCurve baseCurve))
            {
                throw new ArgumentException("Base selection is not valid");
            }

            if (!(secondSelection is ISketchCurve targetCurve))
            {
                throw new ArgumentException("Target selection is not valid");
            }

            // A circle paired with a non-circle fails here with one shared message, whichever side
            // is wrong.
            if (!baseCurve.IsGeometry<ICircle>() || !targetCurve.IsGeometry<ICircle>())
            {
                throw new ArgumentException("Selections must be circles");
            }
        }

        /// <summary>
        /// Validated the selection for parallel constraints
        /// </summary>
        private static void ValidateParallelSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // Each selection must be a sketch curve whose geometry is a line or an ellipse. Mixed
            // pairs, such as a line with an ellipse, pass.
            var firstCurve = firstSelection as ISketchCurve;

            if (firstCurve == null)
            {
                throw new ArgumentException("First selection must be a curve");
            }

            // The first selection is checked fully before the second is cast, so a bad first
            // selection always gives its own error first.
            if (!firstCurve.IsGeometry<ILine>() && !firstCurve.IsGeometry<IEllipse>())
            {
                throw new ArgumentException("First selection must be a line or an ellipse");
            }

            var secondCurve = secondSelection as ISketchCurve;

            if (secondCurve == null)
            {
                throw new ArgumentException("Second selection must be a curve");
            }

            if (!secondCurve.IsGeometry<ILine>() && !secondCurve.IsGeometry<IEllipse>())
            {
                throw new ArgumentException("Second selection must be a line or an ellipse");
            }
        }

        /// <summary>
        /// Validated the selection for perpendicular constraints
        /// </summary>
        private static void ValidatePerpendicularSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // The curve-point tests come first so that a point gets its specific message rather
            // than the generic "must be a curve".
            if (firstSelection is ICurvePoint)
            {
                throw new ArgumentException("First selection cannot be a curvePoint");
            }

            if (secondSelection is ICurvePoint)
            {
                throw new ArgumentException("Second selection cannot be a curvePoint");
            }

            // Both casts happen together, but the null checks below still report the first
            // selection before the second.
            var firstCurve = firstSelection as ISketchCurve;
            var secondCurve = secondSelection as ISketchCurve;

            if (firstCurve == null)
            {
                throw new ArgumentException("First selection must be a curve");
            }

            if (secondCurve == null)
            {
                throw new ArgumentException("Second selection must be a curve");
            }

            // Standalone point curves are refused. Any other curve geometry, including two lines
            // or two circles, passes this validator.
            if (firstCurve.IsGeometry<PointGeometryCurve>())
            {
                throw new ArgumentException("First selection cannot be a standalone point");
            }

            if (secondCurve.IsGeometry<PointGeometryCurve>())
            {
                throw new ArgumentException("Second selection cannot be a standalone point");
            }
        }

        /// <summary>
        /// Validated the selection for tangent constraints
        /// </summary>
        private static void ValidateTangentSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // Uses the same checks as the perpendicular validator and, in addition, rejects a pair
            // made of two lines. For example, a line with a circle passes, but a line with a line
            // throws at the last check.
            if (firstSelection is ICurvePoint)
            {
                throw new ArgumentException("First selection cannot be a curvePoint");
            }

            if (secondSelection is ICurvePoint)
            {
                throw new ArgumentException("Second selection cannot be a curvePoint");
            }

            var firstCurve = firstSelection as ISketchCurve;
            var secondCurve = secondSelection as ISketchCurve;

            if (firstCurve == null)
            {
                throw new ArgumentException("First selection must be a curve");
            }

            if (secondCurve == null)
            {
                throw new ArgumentException("Second selection must be a curve");
            }

            // The point-geometry checks run before the two-lines check, so a standalone point is
            // reported even when the other selection is a line.
            if (firstCurve.IsGeometry<PointGeometryCurve>())
            {
                throw new ArgumentException("First selection cannot be a standalone point");
            }

            if (secondCurve.IsGeometry<PointGeometryCurve>())
            {
                throw new ArgumentException("Second selection cannot be a standalone point");
            }

            // Only the line-with-line pair is refused here. Circle-with-circle or
            // line-with-ellipse pairs pass this validator.
            if (firstCurve.IsGeometry<ILine>() && secondCurve.IsGeometry<ILine>())
            {
                throw new ArgumentException("Both selections cannot be lines");
            }
        }

        /// <summary>
        /// Validated the selection for midpoint constraints
        /// </summary>
        private static void ValidateMidpointSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // Exactly one of the two selections must be a sketch curve, and that curve must be a
            // line or a circle whose trimmed curve is not closed, which is an arc. The other
            // selection is not type-checked beyond not being a sketch curve.
            var firstCurve = firstSelection as ISketchCurve;

            var foundCurve = false;
            if (firstCurve != null)
            {
                if (firstCurve.IsGeometry<PointGeometryCurve>())
                {
                    throw new ArgumentException("First selection cannot be a standalone point");
                }

                // A non-line first curve is accepted only when it is a circle and
                // TrimmedCurve.IsClosed returns false. An ellipse, or a full circle, throws.
                if (!firstCurve.IsGeometry<ILine>())
                {
                    if (!firstCurve.IsGeometry<ICircle>() ||
                        TrimmedCurve.IsClosed(firstCurve.TrimmedCurve))
                    {
                        throw new ArgumentException("First selection has invalid curve");
                    }
                }

                // A first curve that gets this far marks that the curve role is taken, so the
                // second selection must not also be a curve.
                foundCurve = true;
            }

            var secondCurve = secondSelection as ISketchCurve;

            // For example, a line first with a line second throws here, while a line first with a
            // curve point second passes.
            if (foundCurve && secondCurve != null)
            {
                throw new ArgumentException("Both selections can't be curves");
            }

            // When the first selection was not a sketch curve, the second must be the line or arc.
            // For example, a curve point first with a full circle second throws "Second selection
            // has invalid curve".
            if (!foundCurve)
            {
                if (secondCurve == null)
                {
                    throw new ArgumentException("Second selection must be a curve");
                }

                if (secondCurve.IsGeometry<PointGeometryCurve>())
                {
                    throw new ArgumentException("Second selection cannot be a standalone point");
                }

                if (!secondCurve.IsGeometry<ILine>())
                {
                    if (!secondCurve.IsGeometry<ICircle>() ||
                        TrimmedCurve.IsClosed(secondCurve.TrimmedCurve))
                    {
                        throw new ArgumentException("Second selection has invalid curve");
                    }
                }
            }
        }

        /// <summary>
        /// Validated the selection for equal distance constraints
        /// </summary>
        private static void ValidateEqualDistanceSelections(IEvaluation firstSelection,
                                                            IEvaluation secondSelection,
                                                            IEvaluation thirdSelection,
                                                            IEvaluation fourthSelection)
        {
            // Each of the four selections must be a curve point or a sketch curve with line
            // geometry. All line flags are computed first, so the checks below report the earliest
            // failing selection in the order first, second, third, fourth.
            var selectionOneLine = false;
            var selectionTwoLine = false;
            var selectionThreeLine = false;
            var selectionFourLine = false;

            if (firstSelection is ISketchCurve curveOne)
            {
                selectionOneLine = curveOne.IsGeometry<ILine>();
            }

            if (secondSelection is ISketchCurve curveTwo)
            {
                selectionTwoLine = curveTwo.IsGeometry<ILine>();
            }

            if (thirdSelection is ISketchCurve curveThree)
            {
                selectionThreeLine = curveThree.IsGeometry<ILine>();
            }

            if (fourthSelection is ISketchCurve curveFour)
            {
                selectionFourLine = curveFour.IsGeometry<ILine>();
            }

            // A sketch curve that is not a line leaves its flag false and so fails here unless the
            // evaluation is also a curve point.
            if (!(firstSelection is ICurvePoint || selectionOneLine))
            {
                throw new ArgumentException("First selection must be either a line or a point");
            }

            if (!(secondSelection is ICurvePoint || selectionTwoLine))
            {
                throw new ArgumentException("Second selection must be either a line or a point");
            }

            if (!(thirdSelection is ICurvePoint || selectionThreeLine))
            {
                throw new ArgumentException("Third selection must be either a line or a point");
            }

            if (!(fourthSelection is ICurvePoint || selectionFourLine))
            {
                throw new ArgumentException("Fourth selection must be either a line or a point");
            }
        }

        #endregion

        /// <summary>
        /// Create a fixed constraint based on the items passed into the function
        /// </summary>
        /// <param name="selection">List of selected items</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateFixed(ISelection selection)
        {
            // Collects every evaluation that lies on a datum and converts into a SketchSelection,
            // then builds one fixed constraint over all of them.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            // Evaluations without an IDatum parent are skipped without an error, so a selection
            // where no evaluation has a datum ends with a false result.
            foreach (var evaluation in selection.GetEvaluations())
            {
                var datum = evaluation.GetParent<IDatum>();
                if (datum == null)
                {
                    continue;
                }

                // Only evaluations whose conversion reports success are kept. Each one is
                // converted against its own datum, not a shared one.
                if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum,
                                                                     new UserInterfaceSelectionPoint(evaluation),
                                                                     out var eval))
                {
                    selections.Add(eval);
                }
            }

            // No command is built or run when nothing converted.
            if (selections.Count == 0)
            {
                return new SketchCurveResult(false);
            }

            DCMConstraintCreationData data;
            // A single selection uses the single-selection factory. With more selections the first
            // becomes the base and the rest are passed as the other selections.
            if (selections.Count == 1)
            {
                data = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(selections[0],
                                                                                       ConstraintType.Fixed, null,
                                                                                       true, false);
            }
            else
            {
                var baseSelection = selections[0];
                // The base is removed from the list so it is not passed a second time among the
                // other selections. For example, three converted items become one base plus a list
                // of two.
                selections.RemoveAt(0);
                data = DCMConstraintCreationData.CreateConstraintCreationData(baseSelection,
                                                                              selections,
                                                                              ConstraintType.Fixed, null, true, false);
            }

            // The command takes the active window's root context and its active
            // IInteractionContext, so an active interaction window must exist when this runs.
            var command =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                          InteractionWindow.ActiveWindow
                                                                            .GetActiveContext<IInteractionContext>(),
                                                          data);

            // A failed Execute is returned as a false result rather than thrown.
            return new SketchCurveResult(command.Execute());
        }


        /// <summary>
        /// Takes a point selection and a sketch curve. Creates a
        /// coincident constraint on the selections.
        /// </summary>
        /// <param name="baseSel">base selection</param>
        /// <param name="targetSel">selection to compare to</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateCoincident(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            // Each argument must hold exactly one evaluation. Optional parameters on either
            // argument pick a point on that selection's curve.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            // The count check runs before GetFirstMember, so the first member is always the only
            // one.
            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            var firstSelection = CollectionHelper.GetFirstMember(baseSel.GetEvaluations());
            var secondSelection = CollectionHelper.GetFirstMember(targetSel.GetEvaluations());

            // Geometry validation runs before the datum lookup, so a wrong geometry mix is
            // reported even when neither selection is on a datum.
            ValidateCoincidentSelections(firstSelection, secondSelection);

            // The first selection's datum is preferred, and the second's is used only when the
            // first has none. Both conversions below use that one datum.
            var datum = firstSelection.GetParent<IDatum>() ?? secondSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            // The order of Add calls matters: selections[0] is the base and selections[1] is the
            // target, and the parameter lookups below rely on those indexes.
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            // When the base carries parameters, only the first is used. It is evaluated on the
            // proxy trimmed curve of the converted base selection to give a point, and a null
            // parameter becomes 0 through ?? default(double).
            if (baseSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(baseSel.GetParams()) ?? default(double);
                var point =
                    (selections[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            // The points list holds only the points that were supplied, in base-then-target order.
            // If only the target has a parameter, the list has one point and that point comes from
            // the target.
            if (targetSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(targetSel.GetParams()) ?? default(double);
                var point =
                    (selections[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            // Unlike the vertical and horizontal methods, this command gets both selections
            // together, with ConstraintType.Coincident and the points gathered above.
            var command =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                          InteractionWindow.ActiveWindow
                                                                            .GetActiveContext<IInteractionContext>(),
                                                          selections,
                                                          ConstraintType.Coincident,
                                                          points);

            // A failed command throws here, so the only value this method returns is a success
            // result.
            if (!command.Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Takes a sketch curve. Creates a vertical constraint on the selection.
        /// </summary>
        /// <param name="selection">selection(s) to create the vertical constraint on</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateVertical(ISelection selection)
        {
            // Validates each evaluation and runs one vertical constraint command per converted
            // evaluation, reusing the selections list as a one-item buffer.
            var success = false;
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            // constraints must be applied to 1 selection at a time
            foreach (var evaluation in selection.GetEvaluations())
            {
                // Validation comes before the datum check, so a non-line throws even if it would
                // later be skipped for having no datum.
                ValidateHorizontalVerticalSelections(evaluation);

                var datum = evaluation.GetParent<IDatum>();

                // Evaluations without a datum, and those whose conversion fails, are skipped
                // without changing the success flag.
                if (datum == null)
                {
                    continue;
                }

                if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum,
                                                                     new UserInterfaceSelectionPoint(evaluation),
                                                                     out var eval))
                {
                    selections.Add(eval);

                    // The success flag holds the result of the latest command, so an empty
                    // selection, or one where nothing converts, returns false.
                    success = new DCMCreateConstraintCommandInitializer(
                                     InteractionWindow.ActiveWindow.RootContext,
                                     InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                                     selections, ConstraintType.Vertical, points)
                              .Execute();

                    // The loop stops at the first failed command, and later evaluations are not
                    // tried. For example, with three lines where the second fails, the first
                    // command has run, the third is never attempted, and the result is false.
                    if (!success)
                    {
                        break;
                    }

                    // Clearing the list makes the next command see only the next curve, not the
                    // ones already constrained.
                    selections.Clear();
                }
            }

            return new SketchCurveResult(success);
        }

        /// <summary>
        /// Takes a sketch curve. Creates a horizontal constraint on the selection.
        /// </summary>
        /// <param name="selection">selection(s) to create the horizontal constraint on</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateHorizontal(ISelection selection)
        {
            // Follows the same per-curve loop as CreateVertical, but uses
            // ConstraintType.Horizontal. Each line gets its own command, and the first failed
            // command ends the loop with a false result.
            var success = false;
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            // constraints must be applied to 1 selection at a time
            foreach (var evaluation in selection.GetEvaluations())
            {
                // A non-line evaluation throws before any datum check, even when earlier
                // evaluations have already been constrained.
                ValidateHorizontalVerticalSelections(evaluation);

                var datum = evaluation.GetParent<IDatum>();

                if (datum == null)
                {
                    continue;
                }

                if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum,
                                                                     new UserInterfaceSelectionPoint(evaluation),
                                                                     out var eval))
                {
                    selections.Add(eval);

                    // The result of the latest command decides the return value, and no command is
                    // run when nothing converts.
                    success = new DCMCreateConstraintCommandInitializer(
                                     InteractionWindow.ActiveWindow.RootContext,
                                     InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                                     selections, ConstraintType.Horizontal, points)
                              .Execute();

                    if (!success)
                    {
                        break;
                    }

                    // Clearing the list keeps each command limited to a single curve.
                    selections.Clear();
                }
            }

            return new SketchCurveResult(success);
        }

        /// <summary>
        /// Takes two sketch curves. Creates an equal radius constraint on the selections.
        /// </summary>
        /// <param name="baseSel">first selection</param>
        /// <param name="targetSel">second selection</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateEqualRadius(ISelection baseSel, ISelection targetSel)
        {
            // Builds a ConstraintType.Radius command over two circles. No parameters are read, so
            // the points list stays empty.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            // Each argument must hold exactly one evaluation before ElementAt(0) is used.
            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            var firstSelection = baseSel.GetEvaluations().ElementAt(0);
            var secondSelection = targetSel.GetEvaluations().ElementAt(0);

            // Validation requires both evaluations to be circles before any datum lookup or
            // conversion runs.
            ValidateEqualRadiusSelections(firstSelection, secondSelection);

            // The base selection's datum is preferred, and both conversions use whichever datum is
            // found.
            var datum = firstSelection.GetParent<IDatum>() ?? secondSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            // A failed command throws rather than returning false, so callers only ever receive a
            // success result.
            if (!new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                           InteractionWindow.ActiveWindow
                                                                             .GetActiveContext<IInteractionContext>(),
                                                           selections,
                                                           ConstraintType.Radius,
                                                           points)
                   .Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Takes two curve selections. Creates a concentric constraint on the selections.
        /// </summary>
        /// <param name="baseSel">base selection</param>
        /// <param name="targetSel">selection to compare to</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateConcentric(ISelection baseSel, ISelection targetSel)
        {
            // Builds a ConstraintType.Concentric command. The validator either throws for a bad
            // first selection or returns false for a bad second one, and both cases end in
            // ArgumentException.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            // ElementAt(0) is safe here because the count check above guarantees exactly one
            // evaluation in each argument.
            var firstSelection = baseSel.GetEvaluations().ElementAt(0);
            var secondSelection = targetSel.GetEvaluations().ElementAt(0);

            // A false result from ValidateConcentricSelections always means the second selection
            // did not fit, because a bad first selection throws inside the validator.
            if (!ValidateConcentricSelections(firstSelection, secondSelection))
            {
                throw new ArgumentException("Invalid second selection");
            }

            // As in the other two-selection methods, the first selection's datum is tried before
            // the second's.
            var datum = firstSelection.GetParent<IDatum>() ?? secondSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            // No points are passed, because ISelection arguments carry no parameters here.
            if (!new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                           InteractionWindow.ActiveWindow
                                                                             .GetActiveContext<IInteractionContext>(),
                                                           selections,
                                                           ConstraintType.Concentric,
                                                           points)
                   .Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Takes two curve selections. Creates a parallel constraint on the selections.
        /// </summary>
        /// <param name="baseSel">base selection</param>
        /// <param name="targetSel">selection to compare to</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateParallel(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            // Validates a line-or-ellipse pair, converts both selections against one datum, and
            // adds points for any supplied curve parameters before running a
            // ConstraintType.Parallel command.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            var firstSelection = CollectionHelper.GetFirstMember(baseSel.GetEvaluations());
            var secondSelection = CollectionHelper.GetFirstMember(targetSel.GetEvaluations());

            // Validation throws before the datum lookup when either selection is not a line or an
            // ellipse.
            ValidateParallelSelections(firstSelection, secondSelection);

            var datum = firstSelection.GetParent<IDatum>() ?? secondSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            // The first base parameter, with null read as 0, is evaluated on selections[0]'s proxy
            // trimmed curve. Because of this, conversion must happen before this step.
            if (baseSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(baseSel.GetParams()) ?? default(double);
                var point =
                    (selections[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            // The target point comes from selections[1]. When both arguments carry parameters, the
            // list holds the base point first and the target point second.
            if (targetSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(targetSel.GetParams()) ?? default(double);
                var point =
                    (selections[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            var command =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                          InteractionWindow.ActiveWindow
                                                                            .GetActiveContext<IInteractionContext>(),
                                                          selections,
                                                          ConstraintType.Parallel,
                                                          points);

            // A failed command throws, so the only return value is a success result.
            if (!command.Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Takes two sketch curves. Creates a perpendicular constraint on the selections.
        /// </summary>
        /// <param name="baseSel">base selection</param>
        /// <param name="targetSel">selection to compare to</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreatePerpendicular(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            // Uses the same flow as CreateParallel, but with the perpendicular validator and
            // ConstraintType.Perpendicular. Curve points and standalone points are rejected before
            // any conversion.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            var firstSelection = CollectionHelper.GetFirstMember(baseSel.GetEvaluations());
            var secondSelection = CollectionHelper.GetFirstMember(targetSel.GetEvaluations());

            ValidatePerpendicularSelections(firstSelection, secondSelection);
            
            // The first selection's datum is preferred. The second's is used only when the first
            // has none.
            var datum = firstSelection.GetParent<IDatum>() ?? secondSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            // Only the first parameter of the base argument is used, and a null value becomes 0
            // before it is evaluated on selections[0].
            if (baseSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(baseSel.GetParams()) ?? default(double);
                var point =
                    (selections[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            // The target point is taken from selections[1], so the Add order above must stay base
            // first, target second.
            if (targetSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(targetSel.GetParams()) ?? default(double);
                var point =
                    (selections[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            var command =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                          InteractionWindow.ActiveWindow
                                                                            .GetActiveContext<IInteractionContext>(),
                                                          selections,
                                                          ConstraintType.Perpendicular,
                                                          points);

            // An unsuccessful command raises ArgumentException instead of returning a false
            // result.
            if (!command.Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Takes two sketch curves. Creates a tangent constraint on the selections.
        /// </summary>
        /// <param name="baseSel">base selection</param>
        /// <param name="targetSel">selection to constrain to</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateTangent(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            // Uses the same flow as CreatePerpendicular, but with the tangent validator, which
            // also rejects two lines, and ConstraintType.Tangent.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            var firstSelection = CollectionHelper.GetFirstMember(baseSel.GetEvaluations());
            var secondSelection = CollectionHelper.GetFirstMember(targetSel.GetEvaluations());

            // Validation runs before any conversion, so no SketchSelection is built for a rejected
            // pair.
            ValidateTangentSelections(firstSelection, secondSelection);

            // Both conversions share the datum found here, taken from the base selection when it
            // has one.
            var datum = firstSelection.GetParent<IDatum>() ?? secondSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            // An optional base parameter is turned into a point on selections[0]'s proxy trimmed
            // curve, with null read as 0.
            if (baseSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(baseSel.GetParams()) ?? default(double);
                var point =
                    (selections[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            // An optional target parameter adds a point from selections[1]. The list only has
            // entries for the arguments that carried parameters.
            if (targetSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(targetSel.GetParams()) ?? default(double);
                var point =
                    (selections[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            var command =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                          InteractionWindow.ActiveWindow
                                                                            .GetActiveContext<IInteractionContext>(),
                                                          selections,
                                                          ConstraintType.Tangent,
                                                          points);

            // A failed command throws, so reaching the return means the constraint command
            // succeeded.
            if (!command.Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Takes two sketch curve selections. Creates an midpoint constraint on the selections.
        /// </summary>
        /// <param name="baseSel">base selection</param>
        /// <param name="targetSel">selection to constrain the point to</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateMidpoint(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            // Builds a ConstraintType.Midpoint command in which exactly one selection is a line or
            // an arc, as enforced by ValidateMidpointSelections.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            var firstSelection = CollectionHelper.GetFirstMember(baseSel.GetEvaluations());
            var secondSelection = CollectionHelper.GetFirstMember(targetSel.GetEvaluations());

            // Either argument may hold the curve. The validator checks which one does and that the
            // other is not a sketch curve.
            ValidateMidpointSelections(firstSelection, secondSelection);

            // The datum lookup prefers the base selection, whichever of the two holds the curve.
            var datum = firstSelection.GetParent<IDatum>() ?? secondSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            // The base point, if any, is evaluated on selections[0] from the first base parameter,
            // with null read as 0.
            if (baseSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(baseSel.GetParams()) ?? default(double);
                var point =
                    (selections[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            // The target point, if any, is evaluated on selections[1] and is added after the base
            // point.
            if (targetSel.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(targetSel.GetParams()) ?? default(double);
                var point =
                    (selections[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            var command =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                          InteractionWindow.ActiveWindow
                                                                            .GetActiveContext<IInteractionContext>(),
                                                          selections,
                                                          ConstraintType.Midpoint,
                                                          points);

            // A failed command throws rather than returning a false result.
            if (!command.Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Takes two sketch curves. Creates an equal distance constraint on the selections.
        /// </summary>
        /// <param name="baseSel1">first base selection</param>
        /// <param name="baseSel2">second base selection</param>
        /// <param name="targetSel1">first target selection</param>
        /// <param name="targetSel2">second target selection</param>
        /// <returns>Command result</returns>
        public static SketchCurveResult CreateEqualDistance(SelectionPoint baseSel1, SelectionPoint baseSel2,
            SelectionPoint targetSel1, SelectionPoint targetSel2)
        {
            // Takes four single-evaluation selections, each a line or a curve point, and builds
            // one ConstraintType.Distance command over all four in base1, base2, target1, target2
            // order.
            var selections = new List<SketchSelection>();
            var points = new List<Point3D>();

            // All four counts are checked before any evaluation is read, so a bad count on any
            // argument throws before validation.
            if (baseSel1.GetEvaluations().Count != 1 ||
                baseSel2.GetEvaluations().Count != 1 ||
                targetSel1.GetEvaluations().Count != 1 ||
                targetSel2.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Only one curve per selection is allowed");
            }

            var firstSelection = CollectionHelper.GetFirstMember(baseSel1.GetEvaluations());
            var secondSelection = CollectionHelper.GetFirstMember(baseSel2.GetEvaluations());
            var thirdSelection = CollectionHelper.GetFirstMember(targetSel1.GetEvaluations());
            var fourthSelection = CollectionHelper.GetFirstMember(targetSel2.GetEvaluations());

            // The validator reports the first of the four, in order, that is neither a curve point
            // nor a line.
            ValidateEqualDistanceSelections(firstSelection, secondSelection, thirdSelection, fourthSelection);

            // The datum is searched in the order first base, first target, second base, second
            // target. That differs from the order in which selections are added below.
            var datum = firstSelection.GetParent<IDatum>() ??
                        thirdSelection.GetParent<IDatum>() ??
                        secondSelection.GetParent<IDatum>() ??
                        fourthSelection.GetParent<IDatum>();
            if (datum == null)
            {
                throw new ArgumentException(@"At least one selection must be on the datum");
            }

            // The Add order fixes the indexes 0 to 3 that the parameter lookups below rely on.
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(firstSelection), out var eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(secondSelection), out eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(thirdSelection), out eval);
            selections.Add(eval);

            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new UserInterfaceSelectionPoint(fourthSelection), out eval);
            selections.Add(eval);

            // Each argument's first parameter, with null read as 0, is evaluated on its own
            // converted selection.
            if (baseSel1.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(baseSel1.GetParams()) ?? default(double);
                var point =
                    (selections[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            // The points list keeps only supplied points, in argument order. For example, if only
            // baseSel2 and targetSel2 carry parameters, the list holds two points, taken from
            // selections[1] and selections[3].
            if (baseSel2.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(baseSel2.GetParams()) ?? default(double);
                var point =
                    (selections[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            if (targetSel1.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(targetSel1.GetParams()) ?? default(double);
                var point =
                    (selections[2].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            if (targetSel2.GetParams().Any())
            {
                var value = CollectionHelper.GetFirstMember(targetSel2.GetParams()) ?? default(double);
                var point =
                    (selections[3].CurveEval as IHasCurveProxy).ProxyTrimmedCurve.Evaluate(value).Point;
                points.Add(point);
            }

            var command =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                          InteractionWindow.ActiveWindow
                                                                            .GetActiveContext<IInteractionContext>(),
                                                          selections,
                                                          ConstraintType.Distance,
                                                          points);

            // A failed command throws, so the success result below is the only value returned.
            if (!command.Execute())
            {
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            }

            return new SketchCurveResult(true);
        }
    }
}
