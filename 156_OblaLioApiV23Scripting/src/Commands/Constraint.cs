/*
 * Static entry points that turn script selections into sketch constraints and run the matching
 * constraint command against the active interaction window. Most two-input methods follow one
 * path. Each selection must hold exactly one evaluation, and the evaluations are checked with the
 * IsValid... helpers. A datum is taken from the first evaluation that has one. Each evaluation is
 * resolved into a SketchSelection through that datum, and a DCMCreateConstraintCommandInitializer
 * built from the window's root and active contexts is executed. A failed check or a failed command
 * surfaces as an ArgumentException, except in CreateFixed, CreateVertical and CreateHorizontal,
 * which return the command's outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Only a namespace for static factory methods; each method reads
    /// InteractionWindow.ActiveWindow itself, so every call depends on an active window being
    /// present.
    /// </summary>
    public class Constraint
    {
        /// <summary>
        /// Private so the class cannot be instantiated; every member shown is static.
        /// </summary>
        private Constraint() { }

        /// <summary>
        /// Builds one Fixed constraint over every selected item that can be resolved. Each
        /// evaluation must pass IsValidForFixed, or the call throws before any command runs.
        /// Evaluations with no datum parent, or that their datum cannot turn into a
        /// SketchSelection, are skipped rather than reported. The returned result carries the
        /// command's Execute outcome instead of throwing on failure.
        /// </summary>
        public static SketchCurveResult CreateFixed(ISelection selection)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            // Validation happens inside the loop, so one invalid item anywhere aborts the whole
            // call and discards anything already gathered.
            foreach (var eval in selection.GetEvaluations())
            {
                if (!eval.IsValidForFixed())
                    throw new ArgumentException("Invalid selections for fixed constraint");
                var datum = eval.GetParent<IDatum>();
                SketchSelection sketchSelection;
                // Each evaluation is resolved through its own parent datum, unlike the
                // two-selection methods, which resolve everything through a single datum.
                if (datum != null && datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval), out sketchSelection))
                {
                    list.Add(sketchSelection);
                }
            }

            // With one resolved item a single-selection constraint is built. Otherwise the first
            // item is the anchor and the rest are passed as the others. If no item resolved, the
            // result is a failure.
            if (list.Count == 0)
                return new SketchCurveResult(false);
            DCMConstraintCreationData dataFixed;
            if (list.Count == 1)
            {
                // A lone item uses the single-selection factory, which takes no list of other
                // selections.
                dataFixed = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(list[0], OblaLio.Sketch.ConstraintType.Fixed);
            }
            else
            {
                // With three resolved items A, B and C, A becomes the anchor and the list shrinks
                // to [B, C]. Removing index 0 keeps the anchor from appearing again among the
                // others.
                SketchSelection selectionFixed = list[0];
                list.RemoveAt(0);
                dataFixed = DCMConstraintCreationData.CreateConstraintCreationData(selectionFixed, list, OblaLio.Sketch.ConstraintType.Fixed);
            }

            // The command receives the root context and the active IInteractionContext of the same
            // window that the other methods use.
            return new SketchCurveResult(
                new DCMCreateConstraintCommandInitializer
                    (InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), dataFixed).Execute());
        }

        /// <summary>
        /// Creates a Coincident constraint between two picked items. Order matters, because base is
        /// validated as the first selection and target as its partner. Optional picked parameters
        /// on each SelectionPoint are turned into 3D points that go to the command along with the
        /// two sketch selections.
        /// </summary>
        public static SketchCurveResult CreateCoincident(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            // Each SelectionPoint must wrap exactly one evaluation; zero or several both fail.
            if ((baseSel.GetEvaluations().Count != 1) || (targetSel.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            IEvaluation eval1 = baseSel.GetEvaluations().GetFirstMember();

            IEvaluation eval2 = targetSel.GetEvaluations().GetFirstMember();

            // Both checks are asked of eval1: whether it can start a coincident pair and whether
            // eval2 is an acceptable partner for it.
            if (!eval1.IsValidFirstSelectionForCoincident() || !eval1.IsValidSecondSelectionForCoincident(eval2))
                throw new ArgumentException("Invalid selections for concentric constraint");

            // The base's datum is preferred and the target's is the fallback. Both evaluations are
            // then resolved through this one datum.
            IDatum datum = eval1.GetParent<IDatum>() ?? eval2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            // If GetSketchSelectionData cannot resolve either selection, an ArgumentException
            // is thrown.
            if (!datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval1), out sketchSelection))
                throw new ArgumentException("At least one selection must be on the datum");
            list.Add(sketchSelection);
            if (!datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval2), out sketchSelection))
                throw new ArgumentException("At least one selection must be on the datum");
            list.Add(sketchSelection);
          
            // When the base carries parameters, only the first one is used. A null value becomes 0
            // through GetValueOrDefault. It is evaluated on the proxy trimmed curve of the
            // resolved base selection to give a 3D point.
            if (baseSel.GetParams().Length != 0)
            {
                double u1 = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D basePoint = ((list[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u1).Point;
                generalPoints.Add(basePoint);
            }
            // The points list holds 0, 1 or 2 entries and is not padded. If only the target
            // carries a parameter, the single entry is the target's point at index 0.
            if (targetSel.GetParams().Length != 0)
            {
                double u2 = targetSel.GetParams().GetFirstMember().GetValueOrDefault();

                Point3D targetPoint = ((list[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u2).Point;
                generalPoints.Add(targetPoint);
            }
            // A false result from Execute becomes an exception, so callers see either a true
            // result or an ArgumentException, never a false result.
            if (!new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), list, OblaLio.Sketch.ConstraintType.Coincident, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }
        /// <summary>
        /// Applies a separate Vertical constraint to each resolved item, one command per item.
        /// Iteration stops at the first command that returns false, and that false is returned
        /// instead of thrown. An empty selection, or one where nothing resolves, also returns
        /// false. Because validation runs per item inside the loop, commands for earlier items have
        /// already executed when a later item fails validation and throws.
        /// </summary>
        public static SketchCurveResult CreateVertical(ISelection selection)
        {
            bool result = false;
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            foreach (IEvaluation eval in selection.GetEvaluations())
            {
                // The check is shared with CreateHorizontal.
                if (!eval.IsValidForHorizontalOrVertical())
                    throw new ArgumentException("Invalid selection for vertical constraint");
                SketchSelection sketchSelection;
                var datum = eval.GetParent<IDatum>();
                if (datum != null && datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval), out sketchSelection))
                {
                    list.Add(sketchSelection);
                    // The points list is never filled here, so each command gets an empty list.
                    result = new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), list, OblaLio.Sketch.ConstraintType.Vertical, generalPoints).Execute();
                    if (result == false)
                        break;
                    // Clearing keeps each command to a single item; without it the second command
                    // would receive the first and second items together.
                    list.Clear();
                }
            }
            return new SketchCurveResult(result);
        }
        /// <summary>
        /// Mirrors CreateVertical with the Horizontal type: one command per resolved item, a stop
        /// at the first false, and false when nothing resolves.
        /// </summary>
        public static SketchCurveResult CreateHorizontal(ISelection selection)
        {
            bool result = false;
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            foreach (IEvaluation eval in selection.GetEvaluations())
            {
                if (!eval.IsValidForHorizontalOrVertical())
                    throw new ArgumentException("Invalid selection for horizontal constraint");

                SketchSelection sketchSelection;
                var datum = eval.GetParent<IDatum>();
                if (datum != null && datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval), out sketchSelection))
                {
                    list.Add(sketchSelection);
                    result = new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), list, OblaLio.Sketch.ConstraintType.Horizontal, generalPoints).Execute();
                    // Stopping here leaves result false, which is what the method returns.
                    if (result == false) break;
                    list.Clear();
                }
            }
            return new SketchCurveResult(result);
        }

        /// <summary>
        /// Makes two curves share a radius. Exactly one evaluation per selection is required, eval1
        /// decides whether eval2 is a valid partner, and both are resolved through a single datum.
        /// No picked points are gathered, so the command gets an empty points list.
        /// </summary>
        public static SketchCurveResult CreateEqualRadius(ISelection baseSel, ISelection targetSel)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            if ((baseSel.GetEvaluations().Count != 1) || (targetSel.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            // ElementAt(0) is the first evaluation; the count check above guarantees there is
            // exactly one.
            IEvaluation eval1 = baseSel.GetEvaluations().ElementAt(0);
            IEvaluation eval2 = targetSel.GetEvaluations().ElementAt(0);

            if (!eval1.IsValidFirstSelectionForEqualRadius() || !eval1.IsValidSecondSelectionForEqualRadius(eval2))
                throw new ArgumentException("Invalid selection for equal radius constraint");

            // The base's datum is preferred and the target's is the fallback.
            IDatum datum = eval1.GetParent<IDatum>() ?? eval2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval2), out sketchSelection);
            list.Add(sketchSelection);

            // A command failure is turned into an ArgumentException; success always yields a true
            // result.
            if (!new DCMCreateConstraintCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                    list, OblaLio.Sketch.ConstraintType.EqualRadius, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Same flow as CreateEqualRadius with the Concentric type: exactly one evaluation per
        /// selection, both resolved through one datum, and no picked points.
        /// </summary>
        public static SketchCurveResult CreateConcentric(ISelection baseSel, ISelection targetSel)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            if ((baseSel.GetEvaluations().Count != 1) || (targetSel.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            IEvaluation eval1 = baseSel.GetEvaluations().ElementAt(0);
            IEvaluation eval2 = targetSel.GetEvaluations().ElementAt(0);

            // eval1 is asked both whether it can lead and whether eval2 can follow, so swapping
            // the arguments can change the outcome.
            if (!eval1.IsValidFirstSelectionForConcentric() || !eval1.IsValidSecondSelectionForConcentric(eval2))
                throw new ArgumentException("Invalid selection for conentric constraint");

            IDatum datum = eval1.GetParent<IDatum>() ?? eval2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval2), out sketchSelection);
            list.Add(sketchSelection);

            if (!new DCMCreateConstraintCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                    list, OblaLio.Sketch.ConstraintType.Concentric, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Same flow as CreateCoincident with the Parallel type. The first parameter of each
        /// SelectionPoint, if present, is evaluated on its resolved curve to give a point for the
        /// command.
        /// </summary>
        public static SketchCurveResult CreateParallel(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            if ((baseSel.GetEvaluations().Count != 1) || (targetSel.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            IEvaluation eval1 = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation eval2 = targetSel.GetEvaluations().GetFirstMember();

            if (!eval1.IsValidFirstSelectionForParallel() || !eval1.IsValidSecondSelectionForParallel(eval2))
                throw new ArgumentException("Invalid selection for parallel constraint");

            IDatum datum = eval1.GetParent<IDatum>() ?? eval2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval2), out sketchSelection);
            list.Add(sketchSelection);

            // The base point comes from list[0] and the target point from list[1], matching the
            // order in which the two selections were added.
            if (baseSel.GetParams().Length != 0)
            {
                double u1 = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D basePoint = ((list[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u1).Point;
                generalPoints.Add(basePoint);
            }
            if (targetSel.GetParams().Length != 0)
            {
                double u2 = targetSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D targetPoint = ((list[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u2).Point;
                generalPoints.Add(targetPoint);
            }
            if (!new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), list, OblaLio.Sketch.ConstraintType.Parallel, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Same flow as CreateParallel with the Perpendicular type; each selection's first
        /// parameter, if any, becomes a point on its resolved curve.
        /// </summary>
        public static SketchCurveResult CreatePerpendicular(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            if ((baseSel.GetEvaluations().Count != 1) || (targetSel.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            IEvaluation eval1 = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation eval2 = targetSel.GetEvaluations().GetFirstMember();

            if (!eval1.IsValidFirstSelectionForPerpendicular() || !eval1.IsValidSecondSelectionForPerpendicular(eval2))
                throw new ArgumentException("Invalid selection for perpendicular constraint");

            IDatum datum = eval1.GetParent<IDatum>() ?? eval2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval2), out sketchSelection);
            list.Add(sketchSelection);

            // A SelectionPoint without parameters contributes no point, so the list may hold fewer
            // than two entries.
            if (baseSel.GetParams().Length != 0)
            {
                double u1 = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D basePoint = ((list[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u1).Point;
                generalPoints.Add(basePoint);
            }
            if (targetSel.GetParams().Length != 0)
            {
                double u2 = targetSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D targetPoint = ((list[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u2).Point;
                generalPoints.Add(targetPoint);
            }
            if (!new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), list, OblaLio.Sketch.ConstraintType.Perpendicular, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Same flow as CreateParallel with the Tangent type. Picked parameters are evaluated on
        /// each resolved curve and passed on as points.
        /// </summary>
        public static SketchCurveResult CreateTangent(SelectionPoint baseSel, SelectionPoint targetSel)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            if ((baseSel.GetEvaluations().Count != 1) || (targetSel.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            IEvaluation eval1 = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation eval2 = targetSel.GetEvaluations().GetFirstMember();

            if (!eval1.IsValidFirstSelectionForTangent() || !eval1.IsValidSecondSelectionForTangent(eval2))
                throw new ArgumentException("Invalid selection for tangent constraint");

            IDatum datum = eval1.GetParent<IDatum>() ?? eval2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval2), out sketchSelection);
            list.Add(sketchSelection);

            // The order of the points follows the list order (base, then target), and a point is
            // skipped when its selection has no parameters.
            if (baseSel.GetParams().Length != 0)
            {
                double u1 = baseSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D basePoint = ((list[0].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u1).Point;
                generalPoints.Add(basePoint);
            }
            if (targetSel.GetParams().Length != 0)
            {
                double u2 = targetSel.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D targetPoint = ((list[1].CurveEval as IHasCurveProxy).ProxyTrimmedCurve).Evaluate(u2).Point;
                generalPoints.Add(targetPoint);
            }
            if (!new DCMCreateConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), list, OblaLio.Sketch.ConstraintType.Tangent, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Creates a Midpoint constraint between two single-evaluation selections. Validity is
        /// judged from eval1's side, both are resolved through one datum, and the command gets no
        /// picked points.
        /// </summary>
        public static SketchCurveResult CreateMidpoint(ISelection baseSel, ISelection targetSel)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            if ((baseSel.GetEvaluations().Count != 1) || (targetSel.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            IEvaluation eval1 = baseSel.GetEvaluations().GetFirstMember();
            IEvaluation eval2 = targetSel.GetEvaluations().GetFirstMember();

            if (!eval1.IsValidFirstSelectionForMidpoint() || !eval1.IsValidSecondSelectionForMidpoint(eval2))
                throw new ArgumentException("Invalid selection for conentric constraint");

            // The base's datum comes first and the target's is the fallback; one of them must
            // exist.
            IDatum datum = eval1.GetParent<IDatum>() ?? eval2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(eval2), out sketchSelection);
            list.Add(sketchSelection);

            if (!new DCMCreateConstraintCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                    list, OblaLio.Sketch.ConstraintType.Midpoint, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Makes two target items symmetric about a line. targetSel must hold at least two
        /// evaluations; its first and second are used, and ElementAt(1) throws if there is only
        /// one. Unlike the other methods, the raw evaluations go straight to
        /// CreateSymmetricConstraintCommandInitializer, with only the root context and no
        /// SketchSelection resolution. The datum serves purely as a presence check.
        /// </summary>
        public static SketchCurveResult CreateSymmetric(OblaLio.Api.V23.Scripting.Selection.ISelection symmetryLine, OblaLio.Api.V23.Scripting.Selection.ISelection targetSel, SymmetricConstraintOptions options = null)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            var symmetryLineEval = symmetryLine.GetEvaluations().GetFirstMember();
            var targetPoint1Eval = targetSel.GetEvaluations().GetFirstMember();
            // Any evaluations after the second in targetSel are ignored.
            var targetPoint2Eval = targetSel.GetEvaluations().ElementAt(1);

            // The datum is searched in the order line, first target, second target.
            var datum = symmetryLineEval.GetParent<IDatum>() ?? targetPoint1Eval.GetParent<IDatum>() ?? targetPoint2Eval.GetParent<IDatum>();

            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            if (!new CreateSymmetricConstraintCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                symmetryLineEval,
                targetPoint1Eval,
                targetPoint2Eval,
                options != null ? options.SymmetricEnds : false).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Constrains the distance between base1 and base2 to equal the distance between target1
        /// and target2. Each of the four SelectionPoints must hold exactly one evaluation. The four
        /// are validated together as a set, resolved through one datum, and passed in the order
        /// base1, base2, target1, target2. Picked points come from each selection's own Point
        /// rather than from curve evaluation.
        /// </summary>
        public static SketchCurveResult CreateEqualDistance(
            SelectionPoint baseSel1,
            SelectionPoint baseSel2,
            SelectionPoint targetSel1,
            SelectionPoint targetSel2)
        {
            List<SketchSelection> list = new List<SketchSelection>();
            List<Point3D> generalPoints = new List<Point3D>();

            if (
                baseSel1.GetEvaluations().Count != 1 ||
                baseSel2.GetEvaluations().Count != 1 ||
                (targetSel1.GetEvaluations().Count != 1) ||
                (targetSel2.GetEvaluations().Count != 1))
                throw new ArgumentException("Only one curve per selection is allowed");

            IEvaluation baseEvalSel1 = baseSel1.GetEvaluations().GetFirstMember();
            IEvaluation baseEvalSel2 = baseSel2.GetEvaluations().GetFirstMember();
            IEvaluation targetEvalSel1 = targetSel1.GetEvaluations().GetFirstMember();
            IEvaluation targetEvalSel2 = targetSel2.GetEvaluations().GetFirstMember();

            // The helper judges all four evaluations at once instead of pairwise checks from the
            // first one.
            if (!DCMConstraintValidationHelper.IsValidFinalSelectionSetForEqualDistance(baseEvalSel1, baseEvalSel2, targetEvalSel1, targetEvalSel2))
                throw new ArgumentException("Invalid selection for conentric constraint");

            // The datum search order is base1, target1, base2, target2; the first non-null parent
            // wins.
            IDatum datum = baseEvalSel1.GetParent<IDatum>() ?? targetEvalSel1.GetParent<IDatum>() ?? baseEvalSel2.GetParent<IDatum>() ?? targetEvalSel2.GetParent<IDatum>();
            if (datum == null)
                throw new ArgumentException("At least one selection must be on the datum");

            SketchSelection sketchSelection;
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(baseEvalSel1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(baseEvalSel2), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(targetEvalSel1), out sketchSelection);
            list.Add(sketchSelection);
            datum.GetSketchSelectionData(new OblaLio.UserInterface.SelectionPoint(targetEvalSel2), out sketchSelection);
            list.Add(sketchSelection);

            // The parameter count only decides whether a point is added; the point itself is
            // unwrapped from the SelectionPoint. The points follow the same base1, base2, target1,
            // target2 order as the list, with gaps for selections that have no parameters.
            if (baseSel1.GetParams().Length != 0)
            {
                double u1 = baseSel1.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D basePoint1 = OblaLio.Api.V23.Geometry.Point.Unwrap("point", baseSel1.Point);
                generalPoints.Add(basePoint1);
            }
            if (baseSel2.GetParams().Length != 0)
            {
                double u1 = baseSel2.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D basePoint2 = OblaLio.Api.V23.Geometry.Point.Unwrap("point", baseSel2.Point);
                generalPoints.Add(basePoint2);
            }
            if (targetSel1.GetParams().Length != 0)
            {
                double u2 = targetSel1.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D targetPoint1 = OblaLio.Api.V23.Geometry.Point.Unwrap("point", targetSel1.Point);
                generalPoints.Add(targetPoint1);
            }
            if (targetSel2.GetParams().Length != 0)
            {
                double u2 = targetSel2.GetParams().GetFirstMember().GetValueOrDefault();
                Point3D targetPoint2 = OblaLio.Api.V23.Geometry.Point.Unwrap("point", targetSel2.Point);
                generalPoints.Add(targetPoint2);
            }

            if (!new DCMCreateConstraintCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                    list, OblaLio.Sketch.ConstraintType.EqualDistance, generalPoints).Execute())
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");

            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Expresses equal length as an equal distance between the end points of two lines. Both
        /// selections are cast to IScriptSelection, and the first IDesignCurve in each is used.
        /// Both must have Line geometry, otherwise an ArgumentException is thrown.
        /// </summary>
        public static SketchCurveResult CreateEqualLength(ISelection baseSel, ISelection targetSel)
        {
            IDesignCurve line1 = ((IScriptSelection)baseSel).Items.OfType<IDesignCurve>().FirstOrDefault();
            IDesignCurve line2 = ((IScriptSelection)targetSel).Items.OfType<IDesignCurve>().FirstOrDefault();

            if (!(line1.Shape.Geometry is OblaLio.Api.V23.Geometry.Line) ||
                !(line2.Shape.Geometry is OblaLio.Api.V23.Geometry.Line))
            {
                throw new ArgumentException("EqualLength can only be applied to lines");
            }

            // The first and last ICurvePoint children of each line are taken as its two ends. If
            // line1's points are P0 and P1, the base pair is (P0, P1), and the target pair is
            // built the same way from line2.
            SelectionPoint baseSel1 = SelectionPoint.CreatePoint(line1.GetChildren<ICurvePoint>().First());
            SelectionPoint baseSel2 = SelectionPoint.CreatePoint(line1.GetChildren<ICurvePoint>().Last());
            SelectionPoint targetSel1 = SelectionPoint.CreatePoint(line2.GetChildren<ICurvePoint>().First());
            SelectionPoint targetSel2 = SelectionPoint.CreatePoint(line2.GetChildren<ICurvePoint>().Last());

            // All validation, datum lookup and command execution then happen in
            // CreateEqualDistance, including its exceptions.
            return CreateEqualDistance(baseSel1, baseSel2, targetSel1, targetSel2);
        }

        /// <summary>
        /// Defines polygon constraints from an ordered selection in which every evaluation but the
        /// last is a curve and the last is a point. With 5 evaluations, the first 4 become curves
        /// and the 5th is the point. Fewer than 3 evaluations throw. Only the first evaluation is
        /// checked for a datum.
        /// </summary>
        public static SketchCurveResult CreatePolygonCircularPattern(ISelection selection)
        {
            if (selection.GetEvaluations().Count < 3)
            {
                throw new ArgumentException("At least three selections are needed for a polygon");
            }

            // Copying to a list fixes the order, which decides which item is treated as the point.
            IList<IEvaluation> selections = CollectionHelper.ToList(selection.GetEvaluations());

            List<ISketchCurve> generalCurves = new List<ISketchCurve>();
            IEvaluation generalPoint;

            for (int i = 0; i < selections.Count - 1; i++)
            {
                // The as cast yields a null entry for any item that is not an ISketchCurve; it
                // does not throw.
                generalCurves.Add(selections[i] as ISketchCurve);
            }

            generalPoint = CollectionHelper.GetLastMember(selections);

            if (CollectionHelper.GetFirstMember(selections).GetParent<IDatum>() == null)
            {
                throw new ArgumentException("At least one selection must be on the datum");
            }

            // The helper returns false on failure, which is turned into an ArgumentException like
            // the command results elsewhere.
            if (!DCMGeometryCreationConstraintsHelper.DefinePolygonConstraints(
                InteractionWindow.ActiveWindow.RootContext,
                InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                generalCurves, generalPoint, true, true))
                throw new ArgumentException("Input\u00A0parameters\u00A0are not valid");
            return new SketchCurveResult(true);
        }

        /// <summary>
        /// Removes one sketch constraint. Only the first evaluation of the selection is considered,
        /// and it must be an ISketchConstraintProxy. A null first evaluation, a first evaluation of
        /// another type, or a removal command that returns false all leave result false and lead to
        /// an ArgumentException.
        /// </summary>
        public static SketchCurveResult Delete(ISelection constraint)
        {
            bool result = false;
            IEvaluation eval = constraint.GetEvaluations().GetFirstMember();
            if (eval != null && eval is ISketchConstraintProxy)
            {
                ISketchConstraintProxy constraintProxy = eval as ISketchConstraintProxy;
                // Removal needs only the root context and the proxy, not the active interaction
                // context.
                result = new DCMRemoveConstraintCommandInitializer(InteractionWindow.ActiveWindow.RootContext, constraintProxy).Execute();
            }
            if (!result)
                throw new ArgumentException("Input\u00A0selections\u00A0are not valid");
            return new SketchCurveResult(true);
        }

    }
}
