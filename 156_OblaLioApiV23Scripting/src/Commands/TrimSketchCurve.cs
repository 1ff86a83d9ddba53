/*
 * Trims sketch curves at picked points from scripts. Each pick is resolved to a sketch curve and a
 * curve parameter. The parameter is evaluated to a 3D point on the curve, and the point is handed
 * to TrimAwayCommandInitializer. Both Execute overloads report success only when the command
 * succeeds and returns a list of created or modified curves.
 */
using Microsoft.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Holds only static script entry points; the private constructor prevents instances.
    /// </summary>
    public class TrimSketchCurve
    {
        private TrimSketchCurve()
        {
        }

        /// <summary>
        /// Trims a single curve. The selection must be a SelectionPoint holding exactly one
        /// evaluation that is an ISketchCurve, with one parameter.
        /// </summary>
        [SelectionValidationAttribute2("TrimSketchCurve", "Selection", SelectionType.Any, 0, ValidationComparer.GreaterOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
		[LocalizedParameter("options", "ScriptOptions")]
        public static SketchCurveResult Execute(ISelection selection, TrimSketchCurveOptions options = null)
        {
            SelectionPoint selectionPoint = selection as SelectionPoint;

            if (selectionPoint == null || selectionPoint.GetEvaluations().Count != 1)
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");

            ISketchCurve sketchCurve = selection.GetEvaluations().First() as ISketchCurve;
            if (sketchCurve == null)
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");

            // Exactly one parameter is required; a null or longer array throws.
            var @params = selectionPoint.GetParams();
            if ((@params == null) || (@params.Length != 1))
                throw new ArgumentException("Input parameter is not a valid one");
            // GetValueOrDefault turns a null parameter into 0, so the curve is then evaluated at
            // parameter 0.
            double trimValue = (@params.GetFirstMember()).GetValueOrDefault();

            // The point on the curve at the picked parameter tells the trim command which segment
            // to remove.
            Point3D normal = sketchCurve.TrimmedCurve.Evaluate(trimValue).Point;

            bool result = false;
            // Default options are used when none are given, so InverseTrim takes its default
            // value.
            if (options == null)
            {
                options = new TrimSketchCurveOptions();
            }

            var initializer = new TrimAwayCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchCurve, normal, options.InverseTrim);
            result = initializer.Execute();

            var createdOrModifiedCurves = initializer.CreatedOrModifiedCurves;
            // Success needs both a true return from the command and a non-null curve list; the
            // list is returned either way.
            return new SketchCurveResult(result && ((createdOrModifiedCurves != null)),createdOrModifiedCurves);
        }

        /// <summary>
        /// Trims several curves in one command. Picks are grouped per sketch curve, so two picks on
        /// the same curve share one dictionary entry.
        /// </summary>
        [LocalizedParameter("selectionPointList", "ScriptSelection")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static SketchCurveResult Execute(IList<SelectionPoint> selectionPointList, TrimSketchCurveOptions options = null)
        {
            // Maps each curve to the points picked on it. A null value records a curve selected
            // with a null parameter.
            Dictionary<ISketchCurve, List<Point3D>> sketchCurveAndNormalPointsDictionary = new Dictionary<ISketchCurve, List<Point3D>>();
            bool flagIsMultiSelectionOfSameSketch = false;
            foreach (var selection in selectionPointList)
            {
                if (selection == null || selection.GetEvaluations().Count != 1)
                    throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");

                ISketchCurve sketchCurve = selection.GetEvaluations().First() as ISketchCurve;
                if (sketchCurve == null)
                    throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");

                // The flag is set when this curve was already seen and cleared once the extra
                // point is appended or the pick is skipped, so it only describes the current selection.
                if (sketchCurveAndNormalPointsDictionary.ContainsKey(sketchCurve))
                {
                    flagIsMultiSelectionOfSameSketch = true;
                }

                var @params = selection.GetParams();
                if (@params == null)
                    throw new ArgumentException("Selection Point must contain a Non-None parameter array.");
                // A single null parameter adds the curve with no points, unless the curve is
                // already present, in which case the pick is ignored.
                if (((@params.Length == 1)) && ((null == (@params.GetFirstMember()))))
                {
                    if (flagIsMultiSelectionOfSameSketch) { flagIsMultiSelectionOfSameSketch = false; continue; }
                    sketchCurveAndNormalPointsDictionary.Add(sketchCurve, null);
                    continue;
                }
                // Any parameter count other than one falls to the else branch and throws.
                if ((@params.Length == 1))
                {
                    double trimValue = (@params.GetFirstMember()).GetValueOrDefault();

                    Point3D normal = sketchCurve.TrimmedCurve.Evaluate(trimValue).Point;
                    // A first pick on a curve starts a one-point list; a repeat pick appends to
                    // the existing list. For example, two picks on curve C give C mapped to two
                    // points.
                    if (!flagIsMultiSelectionOfSameSketch)
                    {
                        sketchCurveAndNormalPointsDictionary.Add(sketchCurve, new List < Point3D > () { normal });
                    }
                    else
                    {
                        sketchCurveAndNormalPointsDictionary[sketchCurve].Add(normal);
                        flagIsMultiSelectionOfSameSketch = false;
                    }
                }
                else
                {
                    throw new ArgumentException("Input parameter is not a valid one");
                }
            }
            // An empty input list leaves the dictionary empty, so no command runs and the method
            // returns false with no curves.
            if (sketchCurveAndNormalPointsDictionary.Count > 0)
            {
                bool result = false;
                if (options == null)
                {
                    options = new TrimSketchCurveOptions();
                }
                // Unlike the single-selection overload, this one also passes NormalBoxSelection
                // from the options.
                var initializer = new TrimAwayCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), sketchCurveAndNormalPointsDictionary, options.InverseTrim, options.NormalBoxSelection);
                result = initializer.Execute();

                var createdOrModifiedCurves = initializer.CreatedOrModifiedCurves;
                return new SketchCurveResult(result && ((createdOrModifiedCurves != null)) ,createdOrModifiedCurves);
            }
            else
            {
                // Returned only when the input list held no selections.
                return new SketchCurveResult(false, null);
            }
        }
    }
}
