/*
 * Exposes static methods that turn API selections into sketch constraints and remove them. Most
 * Create methods first check that each selection holds exactly one evaluation. They then run a
 * matching private Validate method, which throws ArgumentException for unsuitable kinds, and take
 * a datum from the first selection that has one. Each evaluation is converted into a
 * SketchSelection through DCMSketchCurveProxyHelper against that datum, some methods add pick
 * points derived from selection parameters, and a DCMCreateConstraintCommandInitializer built on
 * the active window's contexts is executed. CreateFixed, CreateVertical and CreateHorizontal
 * report a failed command through a false SketchCurveResult, while the others throw. The class
 * keeps no state, so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Scripting;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using SelectionPoint = OblaLio.Api.V18.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// Provides methods for using sketching commands from the API
    /// </summary>
    public class Constraint
    {
        /// <summary>
        /// Blocks instantiation; every member is static, so callers use the class only through its
        /// Create and Delete methods.
        /// </summary>
        private Constraint()
        {
        }

        /// <summary>
        /// Returns whether the pair can take a concentric constraint, and throws only when the
        /// first selection is neither a curve point nor a circle, ellipse or point-geometry curve.
        /// When the first is such a curve, it is paired with a second curve or curve point.
        /// Otherwise the first must be a curve point, and the decision moves to its parent curve
        /// and then to the second selection. CreateConcentric turns a false result into an
        /// ArgumentException.
        /// </summary>
        static private bool ValidateConcentricSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // first selection may be curves or points
            bool firstIsCurvePoint = firstSelection is ICurvePoint;
            // firstSketchCurve stays null for non-curve selections, so the isocline flag is only
            // computed for curves and otherwise stays false.
            ISketchCurve firstSketchCurve = firstSelection as ISketchCurve;
            bool firstIsCurveIsocline = false;
            if (firstSketchCurve != null)
                firstIsCurveIsocline = firstSketchCurve.IsGeometry<ICircle>() || firstSketchCurve.IsGeometry<IEllipse>() || firstSketchCurve.IsGeometry<PointGeometryCurve>();
            // At least one of the two flags must hold, so a datum or a sketch line as the first
            // selection throws here.
            if (!firstIsCurvePoint && !firstIsCurveIsocline)
                throw new ArgumentException("Invalid first selection specified");

            // Read once here because both branches below look at whether the second selection is a
            // curve point.
            ICurvePoint secondCurvePoint = secondSelection as ICurvePoint;
            // Inside this branch the early return for firstIsCurvePoint is reached only when the
            // first selection implements ICurvePoint and ISketchCurve at once.
            if (firstIsCurveIsocline)
            {
                // if the first is a curvePoint, the second selection is not used
                if (firstIsCurvePoint)
                    return true;

                // we do not use the second selection if it is a curvePoint
                ISketchCurve secondCurve = secondSelection as ISketchCurve;
                // A second selection that is neither a curve nor a curve point, such as a datum,
                // fails the pair.
                if (secondCurve == null && secondCurvePoint == null)
                    return false;
                // A curve point as the second selection is accepted without checking its parent
                // curve or its sketch.
                if (secondCurvePoint != null)
                    return true;

                // this constraint may only be placed between sketched elements

                if (!secondCurve.Parent.IsDCubedSketch)
                    return false;
                // Point-to-point is excluded: a point-geometry second curve counts only when the
                // first curve is not a point. For example circle then point passes, point then
                // circle passes, point then point fails.
                bool firstIsPoint = firstSketchCurve.IsGeometry<PointGeometryCurve>();
                bool secondIsIsocline = secondCurve.IsGeometry<ICircle>() || secondCurve.IsGeometry<IEllipse>() || (secondCurve.IsGeometry<PointGeometryCurve>() && !firstIsPoint);

                // A curve flagged IsGeneratedCurve fails even when its geometry is a circle or
                // ellipse.
                return !secondCurve.IsGeneratedCurve && secondIsIsocline;
            }

            // Non-null from here on: reaching this line means firstIsCurveIsocline is false, and
            // the earlier throw has then ensured that the first selection is a curve point.
            ICurvePoint firstCurvePoint = firstSelection as ICurvePoint;
            // may only select one curve and either a curvePoint or a curve
            ISketchCurve firstSketchCurve2 = secondSelection as ISketchCurve;
            // Despite its name, firstSketchCurve2 holds the second selection here; when that is a
            // curve, the result depends only on that curve and its sketch.
            if (firstSketchCurve2 != null)
            {
                if (!firstSketchCurve2.Parent.IsDCubedSketch)
                    return false;
                // Unlike the branch above, a point-geometry curve does not qualify here; only
                // circles and ellipses do, and generated curves are still refused.
                bool curveIsIsocline = firstSketchCurve2.IsGeometry<ICircle>() || firstSketchCurve2.IsGeometry<IEllipse>();
                return !firstSketchCurve2.IsGeneratedCurve && curveIsIsocline;
            }

            // the first selection is a curvePoint
            firstSketchCurve2 = firstCurvePoint.Parent;
            // The variable is reused for the first curve point's parent curve; a non-generated
            // circle, ellipse or point parent accepts the pair without looking at the second
            // selection.
            bool sketchCurveIsIsocline = firstSketchCurve2.IsGeometry<ICircle>() || firstSketchCurve2.IsGeometry<IEllipse>() || firstSketchCurve2.IsGeometry<PointGeometryCurve>();
            if (!firstSketchCurve2.IsGeneratedCurve && sketchCurveIsIsocline)
                return true;

            // the second selection could be a curvePoint
            if (secondCurvePoint != null)
            {
                // Fallback when the first point's parent does not qualify: the second curve
                // point's parent curve is tested with the same geometry rules, plus the
                // requirement that its own parent reports IsDCubedSketch.
                firstSketchCurve2 = secondCurvePoint.Parent;
                if (!firstSketchCurve2.Parent.IsDCubedSketch)
                    return false;
                sketchCurveIsIsocline = firstSketchCurve2.IsGeometry<ICircle>() || firstSketchCurve2.IsGeometry<IEllipse>() || firstSketchCurve2.IsGeometry<PointGeometryCurve>();
                if (!firstSketchCurve2.IsGeneratedCurve && sketchCurveIsIsocline)
                    return true;
            }
            // Reached when neither curve point's parent qualifies or the second selection is of
            // another kind, for example a datum.
            return false;
        }

        /// <summary>
        /// Accepts only sketch curves whose geometry is a line; a datum line or a curve point
        /// throws. CreateVertical and CreateHorizontal call it once per evaluation.
        /// </summary>
        static private void ValidateHorizontalVerticalSelections(IEvaluation selection)
        {
            ISketchCurve curve = selection as ISketchCurve;
            if (!(selection is ISketchCurve))
                throw new ArgumentException("Selections must be curves");
            if (!curve.IsGeometry<ILine>())
                throw new ArgumentException("Selections must be lines");
        }

        /// <summary>
        /// Throws when the pair cannot take a coincident constraint and returns silently otherwise.
        /// A first curve point accepts anything; after the first has passed, a second curve point
        /// or datum also ends the check. Only two sketch curves are held to the same-kind rules at
        /// the end.
        /// </summary>
        static private void ValidateCoincidentSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // may select one curve and either a curvePoint or a curve
            if (firstSelection is ICurvePoint)
                return;
            // The first selection may be a sketch curve, a datum point or a datum line; anything
            // else throws.
            ISketchCurve firstCurve = firstSelection as ISketchCurve;
            if (firstCurve == null && !(firstSelection is IDatumPoint) && !(firstSelection is IDatumLine))
                throw new ArgumentException("Invalid first curve selected");
            if (secondSelection is ICurvePoint || secondSelection is IDatumLine || secondSelection is IDatumPoint)
                return;
            // Datum and curve-point seconds have already returned, so a null secondCurve here
            // means an unsupported kind, and the throw below leaves secondCurve non-null for the
            // pairing rules.
            ISketchCurve secondCurve = secondSelection as ISketchCurve;
            if (secondCurve == null && !(secondSelection is IDatumPoint) && !(secondSelection is IDatumLine))
                throw new ArgumentException("Invalid second curve selected");

            if (firstCurve != null && firstCurve.IsGeometry<PointGeometryCurve>()) // point-curve relation does not have restrictions
                return;
            // These rules apply only when the first is a sketch curve; a datum point or line as
            // first skips them. They require matching kinds: line with line, circle with circle,
            // ellipse with ellipse, so a line followed by a circle throws. A first curve of any
            // other geometry passes with any second curve.
            if (firstCurve != null && firstCurve.IsGeometry<ILine>() && !secondCurve.IsGeometry<ILine>())
                throw new ArgumentException("If a line is the first selection, the second selected curve must be a line");
            if (firstCurve != null && firstCurve.IsGeometry<ICircle>() && !secondCurve.IsGeometry<ICircle>())
                throw new ArgumentException("If a circle is the first selection, the second selected curve must be a circle");
            if (firstCurve != null && firstCurve.IsGeometry<IEllipse>() && !secondCurve.IsGeometry<IEllipse>())
                throw new ArgumentException("If an elipse is the first selection, the second selected curve must be an ellipse");
        }

        /// <summary>
        /// Both selections must be sketch curves with circle geometry; the base is tested first, so
        /// a bad base is reported before a bad target.
        /// </summary>
        static private void ValidateEqualRadiusSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            ISketchCurve baseCurve = firstSelection as ISketchCurve;
            if (!(firstSelection is ISketchCurve))
                throw new ArgumentException("Base selection is not valid");

            ISketchCurve targetCurve = secondSelection as ISketchCurve;
            if (targetCurve == null)
                throw new ArgumentException("Target selection is not valid");

            // Only the geometry kind is tested, not the trimmed extent, and an ellipse on either
            // side throws.
            if (!baseCurve.IsGeometry<ICircle>() || !targetCurve.IsGeometry<ICircle>())
                throw new ArgumentException("Selections must be circles");
        }

        /// <summary>
        /// Only sketch curves are held to a rule here: each must be a line or an ellipse.
        /// Selections that are not sketch curves, such as datum lines or curve points, pass without
        /// any test.
        /// </summary>
        static private void ValidateParallelSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            ISketchCurve firstCurve = firstSelection as ISketchCurve;
            if (firstCurve != null)
            {
                if (!firstCurve.IsGeometry<ILine>() && !firstCurve.IsGeometry<IEllipse>())
                    throw new ArgumentException("First selection must be a line or an ellipse");
            }
            ISketchCurve secondCurve = secondSelection as ISketchCurve;
            if (secondCurve != null)
            {
                if (!secondCurve.IsGeometry<ILine>() && !secondCurve.IsGeometry<IEllipse>())
                    throw new ArgumentException("Second selection must be a line or an ellipse");
            }
        }

        /// <summary>
        /// Rejects a standalone point-geometry curve on either side; every other selection, curve
        /// or not, passes.
        /// </summary>
        static private void ValidatePerpendicularSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            ISketchCurve firstCurve = firstSelection as ISketchCurve;
            if (firstCurve != null)
            {
                if (firstCurve.IsGeometry<PointGeometryCurve>())
                    throw new ArgumentException("First selection cannot be a standalone point");
            }
            ISketchCurve secondCurve = secondSelection as ISketchCurve;
            if (secondCurve != null)
            {
                if (secondCurve.IsGeometry<PointGeometryCurve>())
                    throw new ArgumentException("Second selection cannot be a standalone point");
            }
        }

        /// <summary>
        /// Tangency takes two curves or datum lines, neither being a curve point or a standalone
        /// point. The only pairing rule forbids two sketch lines; a sketch line with a datum line
        /// passes, because the datum leaves its sketch-curve cast null.
        /// </summary>
        static private void ValidateTangentSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            // Curve points are refused before the type casts, so a selection implementing
            // ICurvePoint fails even if it is also a curve.
            if (firstSelection is ICurvePoint)
                throw new ArgumentException("First selection cannot be a curvePoint");
            if (secondSelection is ICurvePoint)
                throw new ArgumentException("Second selection cannot be a curvePoint");

            ISketchCurve firstSketchCurve = firstSelection as ISketchCurve;
            IDatumLine firstDatumLine = firstSelection as IDatumLine;
            ISketchCurve secondSketchCurve = secondSelection as ISketchCurve;
            IDatumLine secondDatumLine = secondSelection as IDatumLine;
            if (firstSketchCurve == null && firstDatumLine == null)
                throw new ArgumentException("First selection must be a curve or datum line");
            if (secondSketchCurve == null && secondDatumLine == null)
                throw new ArgumentException("Second selection must be a curve or datum line");

            if (firstSketchCurve != null && firstSketchCurve.IsGeometry<PointGeometryCurve>())
                throw new ArgumentException("First selection cannot be a standalone point");
            if (secondSketchCurve != null && secondSketchCurve.IsGeometry<PointGeometryCurve>())
                throw new ArgumentException("Second selection cannot be a standalone point");

            if (firstSketchCurve != null && secondSketchCurve != null && firstSketchCurve.IsGeometry<ILine>() && secondSketchCurve.IsGeometry<ILine>())
                throw new ArgumentException("Both selections cannot be lines");

        }

        /// <summary>
        /// When the first selection is a sketch curve, it must be a line, an open circle arc or a
        /// standalone point. A first line or arc may pair only with a non-curve or a point-geometry
        /// curve, and a first point accepts anything. A first non-curve needs a second curve that
        /// is a line or an open arc.
        /// </summary>
        static private void ValidateMidpointSelections(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            ISketchCurve firstSketchCurve = firstSelection as ISketchCurve;
            bool firstCurveValid = false;
            if (firstSketchCurve != null)
            {
                if (!firstSketchCurve.IsGeometry<ILine>())
                {
                    // Nested negations: a circle whose trimmed curve is not closed escapes the
                    // throw, while a full circle or any other non-line geometry goes on to the
                    // point test. Example: a full circle throws and an open arc is valid.
                    if (!firstSketchCurve.IsGeometry<ICircle>() || firstSketchCurve.TrimmedCurve.IsClosed())
                    {
                        if (!firstSketchCurve.IsGeometry<PointGeometryCurve>())
                            throw new ArgumentException("First selection has invalid curve");
                    }
                }
                // Set for every sketch curve that survives the checks above; for non-curves it
                // stays false and the second selection must supply the curve.
                firstCurveValid = true;
            }

            ISketchCurve secondSketchCurve = secondSelection as ISketchCurve;
            // A first point skips this block, which allows point-point. Otherwise a second sketch
            // curve must be a point, so line with arc throws while line with curve point passes.
            if (firstCurveValid && !firstSketchCurve.IsGeometry<PointGeometryCurve>()) // point-point allowed
            {
                if (secondSketchCurve != null)
                    if (!secondSketchCurve.IsGeometry<PointGeometryCurve>())
                        throw new ArgumentException("Both selections can't be curves");
            }
            // Here the first selection is not a sketch curve, for example a curve point. The
            // second must then be a line or an open circle arc, and a standalone point is refused.
            if (!firstCurveValid)
            {
                if (secondSketchCurve == null)
                    throw new ArgumentException("Second selection must be a curve");

                if (!secondSketchCurve.IsGeometry<ILine>())
                {
                    if (!secondSketchCurve.IsGeometry<ICircle>() || secondSketchCurve.TrimmedCurve.IsClosed())
                        throw new ArgumentException("Second selection has invalid curve");
                }
            }
        }

        /// <summary>
        /// Each of the four selections must be a curve point or a line. Sketch lines qualify in
        /// every slot, but datum lines count only in the second and fourth slots, so a datum line
        /// passed first or third throws.
        /// </summary>
        static private void ValidateEqualDistanceSelections(IEvaluation firstSelection, IEvaluation secondSelection, IEvaluation thirdSelection, IEvaluation fourthSelection)
        {

            bool firstCurveIsLine = false;
            bool secondCurveIsLine = false;
            bool thirdCurveIsLine = false;
            bool fourthCurveIsLine = false;

            ISketchCurve curve = firstSelection as ISketchCurve;
            if (curve != null)
                firstCurveIsLine = curve.IsGeometry<ILine>();
            curve = secondSelection as ISketchCurve;
            if (curve != null)
                secondCurveIsLine = curve.IsGeometry<ILine>();
            else if (secondSelection is IDatumLine)
                secondCurveIsLine = true;
            curve = thirdSelection as ISketchCurve;
            if (curve != null)
                thirdCurveIsLine = curve.IsGeometry<ILine>();
            curve = fourthSelection as ISketchCurve;
            if (curve != null)
                fourthCurveIsLine = curve.IsGeometry<ILine>();
            else if (fourthSelection is IDatumLine)
                fourthCurveIsLine = true;

            // The slots are tested in order, so the message names the first failing position.
            if (!((firstSelection is ICurvePoint) || firstCurveIsLine))
                throw new ArgumentException("First selection must be either a line or a point");
            if (!((secondSelection is ICurvePoint) || secondCurveIsLine))
                throw new ArgumentException("Second selection must be either a line or a point");
            if (!((thirdSelection is ICurvePoint) || thirdCurveIsLine))
                throw new ArgumentException("Third selection must be either a line or a point");
            if (!((fourthSelection is ICurvePoint) || fourthCurveIsLine))
                throw new ArgumentException("Fourth selection must be either a line or a point");

        }

		#region fixed constraint

        /// <summary>
        /// Builds a single fixed constraint over the evaluations that lie on a datum and convert to
        /// sketch selections; the others are dropped silently. Returns a false result when none
        /// convert or the command fails, rather than throwing.
        /// </summary>
        public static SketchCurveResult CreateFixed(ISelection selection)
        {
            System.Collections.Generic.List<SketchSelection> sl = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();
            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                IDatum datum = evaluation.GetParent<IDatum>();
                SketchSelection sketchSelection;
                if (datum != null && DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(evaluation), out sketchSelection))
                    sl.Add(sketchSelection);
            }

            // An empty selection, or one with no convertible evaluation, ends here without running
            // any command.
            if (sl.Count == 0)
                return new SketchCurveResult(false);
            DCMConstraintCreationData data;
            // One selection uses the single-selection factory; the list form below needs a leading
            // selection plus the rest.
            if (sl.Count ==1)
            {
                data = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(sl[0], ConstraintType.Fixed, null, true);
            }
            else
            {
                SketchSelection first = sl[0];
                // RemoveAt changes sl so the first selection is not repeated in the remainder;
                // with three evaluations, the data gets sl[0] as first and a list of two.
                sl.RemoveAt(0);
                data = DCMConstraintCreationData.CreateConstraintCreationData(first, sl, ConstraintType.Fixed, null,true);
            }
            // The command is tied to the active window's root context and its active interaction
            // context, so a window must be active when this runs.
            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), data);
            if (initializer.Execute())
                return new SketchCurveResult(true);
            return new SketchCurveResult(false);
        }
		#endregion

        #region coincident constraint
        /// <summary>
        /// Creates one coincident constraint between two single-evaluation selections. After
        /// validation both are resolved against one datum, and a parameter on a selection becomes a
        /// point on its curve that is passed to the command with the selections. A refused command
        /// throws.
        /// </summary>
        public static SketchCurveResult CreateCoincident(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            IEvaluation baseEvaluation = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation = targetSel.GetEvaluations().GetFirstMember();
            ValidateCoincidentSelections(baseEvaluation, targetEvaluation);

            // The datum comes from the base selection if it has one, otherwise from the target,
            // and both selections are resolved against that same datum.
            IDatum datum = baseEvaluation.GetParent<IDatum>() ?? targetEvaluation.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            // List order matters for the point lookups below: index 0 is the base and index 1 the
            // target.
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            // A point is added only for a selection that carries parameters; its first parameter
            // is evaluated on that selection's trimmed proxy curve. The points list can therefore
            // hold zero, one or two entries, and when only the target has a parameter, its point
            // is the sole entry.
            if (baseSel.GetParams().Length != 0)
            {
                double eval = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[0].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }
            if (targetSel.GetParams().Length != 0)
            {
                double eval = targetSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[1].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Coincident, points);
            // A refused command surfaces as an ArgumentException, so callers see the same
            // exception type as for bad selections.
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }

		#endregion
      #region vertical constraint
        /// <summary>
        /// Applies a vertical constraint to each line in the selection separately, running one
        /// command per line. Each evaluation is validated when the loop reaches it, so a non-line
        /// throws after earlier lines have already been constrained.
        /// </summary>
        public static SketchCurveResult CreateVertical(ISelection selection)
        {
            bool returnValue = false;
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();
            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                ValidateHorizontalVerticalSelections(evaluation);
                SketchSelection sS;
                IDatum datum = evaluation.GetParent<IDatum>();
                // Evaluations without a datum, or that fail conversion, are skipped without
                // touching returnValue, so the result reflects the last command that ran; with no
                // convertible line it stays false.
                if (datum != null && DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(evaluation), out sS))
                {
                    sketchSelectionList.Add(sS);
                    // we may need to loop
                    DCMCreateConstraintCommandInitializer initializer =
                        new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Vertical, points);
                    // The first failing command stops the loop, and constraints created before it
                    // remain.
                    returnValue = initializer.Execute();
                    if (!returnValue)
                        break;
                    // Cleared after each success so the next command receives only its own line.
                    sketchSelectionList.Clear();
                }
            }
            return new SketchCurveResult(returnValue);

        }
		  #endregion
		  #region horizontal constraint
        /// <summary>
        /// Follows the same per-line flow as CreateVertical with the horizontal constraint type:
        /// validate on arrival, one command per convertible line, stop at the first failed command.
        /// </summary>
        public static SketchCurveResult CreateHorizontal(ISelection selection)
        {
            bool returnValue = false;
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();
            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                ValidateHorizontalVerticalSelections(evaluation);
                SketchSelection sS;
                IDatum datum = evaluation.GetParent<IDatum>();
                // Example: for lines A, B and C where B lies on no datum, A and C each get a
                // command, and the result is true if the command for C succeeds.
                if (datum != null && DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(evaluation), out sS))
                {
                    sketchSelectionList.Add(sS);
                    // we may need to loop
                    DCMCreateConstraintCommandInitializer initializer =
                        new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Horizontal, points);
                    returnValue = initializer.Execute();
                    if (!returnValue)
                        break;
                    // Emptying the list keeps each command to a single line.
                    sketchSelectionList.Clear();
                }
            }
            return new SketchCurveResult(returnValue);

        }
		  #endregion
		  #region equalRadius constraint
		  /// <summary>
		  /// Equalizes the radii of two circles given as single-evaluation selections; no pick
		  /// points are passed, so the points list stays empty.
		  /// </summary>
		  public static SketchCurveResult CreateEqualRadius(ISelection baseSel, ISelection targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            // ElementAt(0) picks the only evaluation, which the count check has already
            // guaranteed.
            IEvaluation baseEvaluation = baseSel.GetEvaluations().ElementAt(0);
            IEvaluation targetEvaluation = targetSel.GetEvaluations().ElementAt(0);
            ValidateEqualRadiusSelections(baseEvaluation, targetEvaluation);

             // The base selection's datum wins; the target's is used only when the base has none.
             IDatum datum = baseEvaluation.GetParent<IDatum>() ?? targetEvaluation.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.EqualRadius, points);
            // A refused command throws rather than returning a false result.
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }
		  #endregion
		   #region concentric constraint
		  /// <summary>
		  /// Creates a concentric constraint from two single-evaluation selections.
		  /// ValidateConcentricSelections throws for a bad first selection and returns false for an
		  /// unsuitable pair, which is reported here as an invalid second selection.
		  /// </summary>
		  public static SketchCurveResult CreateConcentric(ISelection baseSel, ISelection targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            IEvaluation baseEvaluation = baseSel.GetEvaluations().ElementAt(0);
            IEvaluation targetEvaluation = targetSel.GetEvaluations().ElementAt(0);
            if (!ValidateConcentricSelections(baseEvaluation, targetEvaluation))
                throw new ArgumentException("Invalid second selection");

            // Both selections are resolved against the datum found first, base before target.
            IDatum datum = baseEvaluation.GetParent<IDatum>() ?? targetEvaluation.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            // The base is added first, so the command receives the pair in base, target order.
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Concentric, points);
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);

        }
		  #endregion
		  #region parallel constraint
		  /// <summary>
		  /// Creates a parallel constraint between two single-evaluation selections, passing pick
		  /// points for selections that carry parameters in the same way as CreateCoincident.
		  /// </summary>
		  public static SketchCurveResult CreateParallel(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            IEvaluation baseEvaluation = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation = targetSel.GetEvaluations().GetFirstMember();
            ValidateParallelSelections(baseEvaluation, targetEvaluation);

            IDatum datum = baseEvaluation.GetParent<IDatum>() ?? targetEvaluation.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            // Points are evaluated on the proxy curve at list index 0 for the base and index 1 for
            // the target, and each is added only when its selection has parameters.
            if (baseSel.GetParams().Length != 0)
            {
                double eval = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[0].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }
            if (targetSel.GetParams().Length != 0)
            {
                double eval = targetSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[1].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Parallel, points);
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }
		 #endregion
		  #region perpendicular constraint
		  /// <summary>
		  /// Creates a perpendicular constraint between two single-evaluation selections;
		  /// validation only refuses standalone points, and pick points are built from parameters
		  /// as in CreateParallel.
		  /// </summary>
		  public static SketchCurveResult CreatePerpendicular(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            IEvaluation baseEvaluation = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation = targetSel.GetEvaluations().GetFirstMember();
            ValidatePerpendicularSelections(baseEvaluation, targetEvaluation);

            IDatum datum = baseEvaluation.GetParent<IDatum>() ?? targetEvaluation.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            if (baseSel.GetParams().Length != 0)
            {
                double eval = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[0].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }
            if (targetSel.GetParams().Length != 0)
            {
                double eval = targetSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[1].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Perpendicular, points);
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }

		  #endregion
		  #region tangent constraint
		  /// <summary>
		  /// Creates a tangent constraint between two curves or datum lines, each a
		  /// single-evaluation selection, with pick points built from selection parameters.
		  /// </summary>
		  public static SketchCurveResult CreateTangent(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            IEvaluation baseEvaluation = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation = targetSel.GetEvaluations().GetFirstMember();
            // Validation runs before the datum lookup, so a curve point or two sketch lines fail
            // with their own message even when no datum exists.
            ValidateTangentSelections(baseEvaluation, targetEvaluation);

            IDatum datum = baseEvaluation.GetParent<IDatum>() ?? targetEvaluation.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            if (baseSel.GetParams().Length != 0)
            {
                double eval = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[0].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }
            if (targetSel.GetParams().Length != 0)
            {
                double eval = targetSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = ((sketchSelectionList[1].CurveEval as OblaLio.IHasCurveProxy).ProxyTrimmedCurve as OblaLio.Geometry.IHasCurve).Evaluate(eval).Point;
                points.Add(point);
            }

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Tangent, points);
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }
		 #endregion
		 #region midpoint constraint
		 /// <summary>
		 /// Creates a midpoint constraint from two single-evaluation selections; validation decides
		 /// which side may hold the curve, and the pair goes to the command in base, target order
		 /// without pick points.
		 /// </summary>
		 public static SketchCurveResult CreateMidpoint(ISelection baseSel, ISelection targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel.GetEvaluations().Count != 1 || targetSel.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            IEvaluation baseEvaluation = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation = targetSel.GetEvaluations().GetFirstMember();
            ValidateMidpointSelections(baseEvaluation, targetEvaluation);

            IDatum datum = baseEvaluation.GetParent<IDatum>() ?? targetEvaluation.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Midpoint, points);
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }
		  #endregion
		  #region symmetric constraint
		  /// <summary>
		  /// Creates a symmetric constraint from a symmetry line and two targets. Only the first
		  /// evaluation of symmetryLine is used, and targetSel must hold at least two evaluations,
		  /// of which the first two are used.
		  /// </summary>
		  public static SketchCurveResult CreateSymmetric(ISelection symmetryLine, ISelection targetSel)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            IEvaluation symLine = symmetryLine.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation1 = targetSel.GetEvaluations().GetFirstMember();
            // ElementAt(1) is the second target evaluation; further evaluations in targetSel are
            // ignored.
            IEvaluation targetEvaluation2 = targetSel.GetEvaluations().ElementAt(1);

            // The datum is searched in the order symmetry line, first target, second target.
            IDatum datum = symLine.GetParent<IDatum>() ?? targetEvaluation1.GetParent<IDatum>() ?? targetEvaluation2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            // The targets go in first and the symmetry line last, an order that differs from the
            // argument order.
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation1), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation2), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(symLine), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.Symmetric, points);
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }

		  #endregion
		  #region equal distance constraint
		  /// <summary>
		  /// Creates an equal-distance constraint from four single-evaluation selections, two bases
		  /// and two targets, each a curve point or a line as set out by
		  /// ValidateEqualDistanceSelections.
		  /// </summary>
		  public static SketchCurveResult CreateEqualDistance(SelectionPoint baseSel1, SelectionPoint baseSel2, SelectionPoint targetSel1, SelectionPoint targetSel2)
        {
            List<SketchSelection> sketchSelectionList = new List<SketchSelection>();
            List<Point3D> points = new List<Point3D>();

            if (baseSel1.GetEvaluations().Count != 1 || baseSel2.GetEvaluations().Count != 1 ||
                targetSel1.GetEvaluations().Count != 1 || targetSel2.GetEvaluations().Count != 1)
                throw new ArgumentException("Only one curve per selection is allowed");
            IEvaluation baseEvaluation1 = baseSel1.GetEvaluations().GetFirstMember();
            IEvaluation baseEvaluation2 = baseSel2.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation1 = targetSel1.GetEvaluations().GetFirstMember();
            IEvaluation targetEvaluation2 = targetSel2.GetEvaluations().GetFirstMember();

            ValidateEqualDistanceSelections(baseEvaluation1, baseEvaluation2, targetEvaluation1, targetEvaluation2);

            // The datum is searched in the order base1, target1, base2, target2, which differs
            // from the list order used below.
            IDatum datum = baseEvaluation1.GetParent<IDatum>() ??
                targetEvaluation1.GetParent<IDatum>() ??
                baseEvaluation2.GetParent<IDatum>() ??
                targetEvaluation2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            // The command receives the selections as base1, base2, target1, target2.
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation1), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(baseEvaluation2), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation1), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);
            DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new OblaLio.UserInterface.SelectionPoint(targetEvaluation2), out sketchSelection);
            sketchSelectionList.Add(sketchSelection);

            // Unlike the two-selection methods, the point comes from the selection's own Point,
            // unwrapped to a Point3D; the parameter list only decides whether that point is added.
            if (baseSel1.GetParams().Length != 0)
            {
                double eval = baseSel1.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = OblaLio.Api.V18.Geometry.Point.Unwrap("point", baseSel1.Point);
                points.Add(point);
            }
            if (baseSel2.GetParams().Length != 0)
            {
                double eval = baseSel2.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = OblaLio.Api.V18.Geometry.Point.Unwrap("point", baseSel2.Point);
                points.Add(point);
            }
            if (targetSel1.GetParams().Length != 0)
            {
                double eval = targetSel1.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = OblaLio.Api.V18.Geometry.Point.Unwrap("point", targetSel1.Point);
                points.Add(point);
            }
            if (targetSel2.GetParams().Length != 0)
            {
                double eval = targetSel2.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D point = OblaLio.Api.V18.Geometry.Point.Unwrap("point", targetSel2.Point);
                points.Add(point);
            }

            DCMCreateConstraintCommandInitializer initializer =
                new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchSelectionList, ConstraintType.EqualDistance, points);
            if (!initializer.Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }
		  #endregion
        #region delete
        /// <summary>
        /// Removes the sketch constraint behind the selection's first evaluation. An empty
        /// selection, a first evaluation that is not an ISketchConstraintProxy, or a failed command
        /// throws; success returns a true result.
        /// </summary>
        public static SketchCurveResult Delete(ISelection constraint)
        {
            bool returnValue = false;
            // Further evaluations are ignored, so each call removes at most one constraint.
            IEvaluation evaluation = constraint.GetEvaluations().GetFirstMember();
            if (evaluation != null && evaluation is ISketchConstraintProxy)
            {
                ISketchConstraintProxy sketchConstraint = evaluation as ISketchConstraintProxy;
                DCMRemoveConstraintCommandInitializer command = new DCMRemoveConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, sketchConstraint);
                // Only the active window's root context is handed to the remove command, together
                // with the constraint proxy.
                returnValue = command.Execute();
            }
            // returnValue stays false when the evaluation is missing or of the wrong kind, so both
            // that case and a refused command reach this throw.
            if (!returnValue)
                throw new ArgumentException("Input\u00A0selections\u00A0are not valid");
            return new SketchCurveResult(true);
        }
        #endregion

    }
}
