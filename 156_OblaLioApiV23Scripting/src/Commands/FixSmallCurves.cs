/*
 * Finds and repairs sketch curves shorter than a length threshold. Each entry point builds an
 * instance, calls FindProblemAreas to fill the inherited ProblemAreas list with
 * SmallCurveProblemArea entries, and then calls Fix, which turns every non-excluded area into a
 * repair command and runs them together as one batch. FixSpecific and FixGroup narrow the found
 * areas before Fix: the first keeps areas made only of selected curves, the second excludes every
 * area and then re-includes those its group names. The options object, defaulted when null,
 * supplies the maximum curve length used by both search and repair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class FixSmallCurves : FixCommand
    {
        /// <summary>
        /// MaxCurveLength from these options is read by both FindProblemAreas and Fix, so both
        /// phases use the same threshold.
        /// </summary>
        private readonly FixSmallCurvesOptions shortCurvesOptions;

        [SelectionValidationAttribute2("FixSmallCurves", "selectObject", SelectionType.AllObjects, 0, default(ValidationComparer), displayName: "ScriptSelection", errorMessage: "ScriptSelectionError")]
        public static CommandResult FindAndFix(ISelection selectObject,
            [LocalizedParameter("options", "ScriptOptions")]
            FixSmallCurvesOptions options, ICommandInfo commandInfo = null)
        {
            // FindProblemAreas must run before Fix, because Fix works only on areas already in
            // ProblemAreas.
            var fix = new FixSmallCurves(selectObject, options);
            fix.FindProblemAreas();
            return fix.Fix(commandInfo);
        }

        [SelectionValidationAttribute2("FixSmallCurves", "selectObject", SelectionType.AllObjects, 0, default(ValidationComparer), displayName: "ScriptSelection", errorMessage: "ScriptSelectionError")]
        public static CommandResult FindAndFix(ISelection selectObject, ICommandInfo commandInfo = null)
        {
            return FindAndFix(selectObject,
                new FixSmallCurvesOptions(),
            commandInfo);
        }

        public static CommandResult FindAndFix(
            [LocalizedParameter("options", "ScriptOptions")]
            FixSmallCurvesOptions options, ICommandInfo commandInfo = null)
        {
            // With no selection given, every IDesignCurveParent under the active window's context
            // root becomes the selection.
            var selection = Selection.Selection.Create(Window.ActiveWindow.ActiveContext.Root
                .GetDescendants<IDesignCurveParent>());

            var fix = new FixSmallCurves(selection,
                options);
            fix.FindProblemAreas();
            return fix.Fix(commandInfo);
        }

        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            return FindAndFix(new FixSmallCurvesOptions(),
                commandInfo);
        }


        public FixSmallCurves(ISelection selectObject, FixSmallCurvesOptions opts = null) : base(selectObject)
        {
            // A null options argument falls back to default options, so later reads of
            // MaxCurveLength never hit null.
            if (opts == null)
            {
                shortCurvesOptions = new FixSmallCurvesOptions();
            }
            else
            {
                shortCurvesOptions = opts;
            }
        }

        /// <summary>
        /// Passes null as the selection to the base; FixSpecific and FixGroup build instances this
        /// way and narrow the areas afterwards.
        /// </summary>
        public FixSmallCurves(FixSmallCurvesOptions opts = null) : base(null)
        {
            if (opts == null)
            {
                shortCurvesOptions = new FixSmallCurvesOptions();
            }
            else
            {
                shortCurvesOptions = opts;
            }
        }

        public override IList<ProblemArea> FindProblemAreas()
        {
            var containers = GetVisableContainerSketches();
            // With no containers the search is skipped and ProblemAreas is returned as it stands.
            if (containers.Any())
            {
                var gaps = FindFixHelper.FindSmallCurves(containers, InteractionWindow.ActiveWindow,
                    InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                    shortCurvesOptions.MaxCurveLength, null);
                // Each search result's two parts become one problem area, appended to whatever
                // ProblemAreas already holds.
                foreach (var gap in gaps)
                {
                    ProblemAreas.Add(new SmallCurveProblemArea(gap.Item1, gap.Item2));
                }
            }

            return ProblemAreas;
        }

        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            // curveListList holds one curve list per repaired area, in the same order as
            // fillCommands, and both go to the batch initializer.
            var curveListList = new List<IList<ISketchCurve>>();
            var fillCommands = new List<IFixCommand>();
            foreach (var pa in ProblemAreas)
            {
                // Areas marked Excluded, as FixGroup does for everything outside its group, are
                // left untouched; areas of other problem types fail the cast below and are
                // ignored.
                if (pa.Excluded)
                {
                    continue;
                }

                var item = pa as SmallCurveProblemArea;
                if (item != null)
                {
                    // Doc objects are unwrapped to sketch curves, and the first curve's parent
                    // supplies both the curve set and the owner passed to the per-area command.
                    var curves = item.DocObjects.Select(nomCurve => DocObjectHelper.RemoveWrapper(nomCurve) as ISketchCurve)
                        .ToList();
                    var gap = item.Gap;
                    curveListList.Add(curves);
                    var fixCommand = new FixSmallCurvesCommand(gap, InteractionWindow.ActiveWindow, curves[0].Parent.SketchCurves,
                        curves[0].Parent, shortCurvesOptions.MaxCurveLength, curves);
                    fillCommands.Add(fixCommand);
                }
            }
            // Both flags are passed as false, and the batch uses the same MaxCurveLength that the
            // search used.
            var command = new FixAllSmallCurvesCommandInitializer( InteractionWindow.ActiveWindow,
                curveListList,
                removeSmallCurves: false,
                diameterAveragingOverride: false,
                maxCurveLength: shortCurvesOptions.MaxCurveLength);
            // The per-area commands must be attached before Execute runs the batch, whose outcome
            // is wrapped in the result.
            command.SetCommand(fillCommands);
            return new CommandResult((command.Execute()));
        }

        [SelectionValidationAttribute2("FixSmallCurves", "selectObject", SelectionType.DesignCurves,
                            0, default(ValidationComparer), displayName: "ScriptSelection",
                            errorMessage: "ScriptEdgeSelectionError")
        ]
        public static CommandResult FixSpecific(ISelection selectObject,
            
            [LocalizedParameter("options", "ScriptOptions")]
            ICommandInfo commandInfo = null)
        {
            // The rule read from this method's attribute limits the selection to design curves,
            // and only ISketchCurve items are kept.
            var smallCurves = MethodBase.GetCurrentMethod()
                .GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()
                .ToList();
            var validatedSelection = SelectionValidation.SelectionValid(smallCurves, selectObject);
            var specifics = validatedSelection.OfType<ISketchCurve>();
            if (!specifics.Any())
            {
                return new CommandResult(false);
            }

            
            // The threshold is 10% above the longest selected curve, so each selected curve counts
            // as small; for example, a longest length of 2.0 gives 2.2.
            var mcl = 1.1*specifics.Max(e => e.TrimmedCurve.Length);
            var fsc = new FixSmallCurves(new FixSmallCurvesOptions()
            {
                MaxCurveLength = mcl
            });
            var pa = fsc.FindProblemAreas();
            List<ProblemArea> fpa = new List<ProblemArea>();
            // An area is kept only if every one of its unwrapped doc objects is a selected curve;
            // an area that mixes selected and unselected curves is dropped.
            foreach (var item in pa)
            {
                if(item.DocObjects.Select(nom => WrapperHelper.RemoveWrapper(nom)).ToList().All(x => specifics.Contains(x)))
                {
                    fpa.Add(item);
                }
            }

         
            if (fpa.Count > 0)
            {
                // The list is cleared and refilled with only the matching areas, so Fix sees no
                // others.
                fsc.ProblemAreas.Clear();
                // Every matching area is repaired, and the result reports the outcome of the fix.
                foreach (var area in fpa)
                {
                    fsc.ProblemAreas.Add(area);
                }
                return fsc.Fix(commandInfo);
            }

            // When no area matches, a failed result is returned and no command runs.
            return new CommandResult(false);
        }

        public static CommandResult FixGroup([LocalizedParameter("group", "ScriptGroup")] ICollection<ISelection> group, 
            [LocalizedParameter("options", "ScriptOptions")]FixSmallCurvesOptions options, ICommandInfo commandInfo = null)
        {
            var command = new FixSmallCurves(options);
            // Every found area is excluded first, then IncludeProblemArea re-includes the ones
            // each group selection refers to, so Fix touches only those.
            foreach (var pa in command.FindProblemAreas())
            {
                pa.Excluded = true;
            }
            foreach (var selection in group)
            {
                command.IncludeProblemArea(selection);
            }
            return command.Fix(commandInfo);
        }

        public static CommandResult FixGroup([LocalizedParameter("group", "ScriptGroup")] ICollection<ISelection> group, ICommandInfo commandInfo = null)
        {
            // The null options reach the constructor, which substitutes default options.
            return FixGroup(group, null, commandInfo);
        }
    }
}
