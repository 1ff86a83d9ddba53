using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// This class is used to modify duplicate curves.
    /// </summary>
    public class FixDuplicateCurves : FixCurveCommand
    {
        #region FindAndFix overloads

        /// <summary>
        /// Finds and fixes duplicate sketch geometric curves in the active document.
        /// </summary>
        /// <param name="workField">Specifies to fix problems in the active part or the entire document.</param>
        /// <param name="commandInfo">The command info for undo messages.</param>
        /// <returns></returns>
        public static CommandResult FindAndFix(WorkingField workField, ICommandInfo commandInfo = null)
        {
            // The search fills ProblemAreas, which Fix then reads; calling Fix without it first
            // would act on an empty list.
            var command = new FixDuplicateCurves(workField);
            command.FindProblemAreas();

            return command.Fix(commandInfo);
        }

        /// <summary>
        /// Finds and fixes duplicate sketch geometric curves in the current part.
        /// </summary>
        /// <param name="commandInfo">The command info for undo messages.</param>
        /// <returns></returns>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            // This overload always searches the current part; use the WorkingField overload to
            // cover the root part and its children.
            return FindAndFix(WorkingField.CurrentPart, commandInfo);
        }

        /// <summary>
        /// Finds and fixes duplicate sketch geometric curves in the specific selection.
        /// </summary>
        /// <param name="selection">The selection containing sketch geometric curves.</param>
        /// <param name="commandInfo">The command info for undo messages.</param>
        /// <returns></returns>
        [SelectionValidationAttribute2(nameof(FixDuplicateCurves), "selection", SelectionType.Curve, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptCurveSelectionError")]
        public static CommandResult FixSpecific(ISelection selection, ICommandInfo commandInfo = null)
        {
            var methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            // Only sketch curves survive the filter, so any other validated selection items are
            // dropped here rather than rejected.
            var sketchCurves = SelectionValidation.SelectionValid(methodInfo.GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList<SelectionValidationAttribute2>(), selection).OfType<ISketchCurve>().ToList<ISketchCurve>();

            // At least two curves are needed before any pair can overlap, so fewer returns an
            // unsuccessful result without building a command.
            if (sketchCurves.Count < 2)
            {
                return new CommandResult(false);
            }

            //Find the duplicates in each sketch
            var sketches = sketchCurves.GroupBy(s => s.Parent);

            var problems = new List<ProblemArea>();
            foreach (var sketch in sketches)
            {
                ISketchCurveContainer body = sketch.Key;
                // ToDictionary throws if two selected sketch curves share the same trimmed curve
                // instance; the map is later used to turn edge sources back into sketch curves.
                Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve = sketch.ToDictionary(c => c.TrimmedCurve, c => c);
                var curveArray = trimmedCurveToSketchCurve.Keys.ToArray();
                Box collisionMap;
                // Curves are grouped by parent so intersections are only computed between curves
                // of the same sketch, never across sketches.
                var table = CurveIntersectionTable.Create(curveArray, out collisionMap, null);
                foreach (var graph in CurveEdgeTable.Create(curveArray, table, null))
                {
                    foreach (var edge in graph.Edges)
                    {
                        var duplicatedTrimmedCurves = edge.SourceTrimmedCurves;
                        var duplicateIntervals = edge.SourceIntervals;

                        // An edge with a single source curve is not shared, so it is not a
                        // duplicate.
                        if (duplicatedTrimmedCurves.Count <= 1)
                        {
                            continue;
                        }

                        // Overlaps too small to show in the UI are ignored; only the first source
                        // curve and first interval are measured, on the assumption that all
                        // sources span the same overlap.
                        if (TrimmedCurve.IsBelowMinimumUISize(TrimmedCurve.Create(duplicatedTrimmedCurves.First().Curve, duplicateIntervals.First())))
                        {
                            continue;
                        }

                        var duplicateCurves = duplicatedTrimmedCurves.Select(c => trimmedCurveToSketchCurve[c]).ToArray();

                        problems.Add(new DuplicateCurveProblemArea(duplicateCurves, duplicateIntervals, body, trimmedCurveToSketchCurve));
                    }
                }
            }

            // The work field does not limit this path, because the problem areas are passed in
            // directly rather than found by FindProblemAreas.
            FixDuplicateCurves command = new FixDuplicateCurves(WorkingField.RootPart);
            return new CommandResult(command.FixProblemAreas(problems, commandInfo));
        }

        /// <summary>
        /// Creates duplicate curve fix command from an already grouped list of source curves.
        ///
        /// The first curve of the group will be the destination curve. All other curves of the group will be transformed to match the destination curve.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="commandInfo">The command info for undo messages.</param>
        /// <returns></returns>
        public static CommandResult FixGroup(ICollection<ISelection> group, ICommandInfo commandInfo = null)
        {
            // The search runs only to build the duplicate curve data; every found area is then
            // excluded so that only the groups named by the caller get fixed.
            FixDuplicateCurves command = new FixDuplicateCurves(WorkingField.CurrentPart);
            //Find the problem areas just so that the command builds the duplicate curve dictionary
            foreach (var problemArea in command.FindProblemAreas())
            {
                problemArea.Excluded = true;
            }

            foreach (var selection in group)
            {
                // Each selection in the group re-includes its matching problem area; a selection
                // that matches none adds nothing to the fix.
                command.IncludeProblemArea(selection);
            }

            return command.Fix(commandInfo);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FixDuplicateCurves" /> class.
        ///
        ///
        /// Use <see cref="WorkingField.RootPart" /> to look for faults in the root part and
        /// all child parts within the active document.
        ///
        /// Use <see cref="WorkingField.CurrentPart" /> to look for faults in the current part.
        /// </summary>
        /// <param name="workField">Specifies to fix problems in the active part or the entire document.</param>
        public FixDuplicateCurves(WorkingField workField = WorkingField.CurrentPart)
            : base(workField)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Finds the duplicate curve problem areas.
        /// </summary>
        /// <returns></returns>
        public override IList<ProblemArea> FindProblemAreas()
        {
            //Loop through objects working field adding any sketches which are valid.
            System.Collections.Generic.ICollection<ISketchCurveContainer> sketches = GetSketches();

            foreach (var sketch in sketches)
            {
                // Sketches that are not being edited at the current level, or whose master is
                // implicit, are skipped so that fixes never reach geometry outside the active
                // editing context.
                if(NativeContextHelper.GetNativeEval((IInteractionContext)InteractionWindow.ActiveWindow.RootContext, sketch) != sketch
                || ((IEvaluation)sketch.GetMaster()).IsImplicit)
                {
                    //Only check sketches at the current level of editing
                    continue;
                }

                Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve = new Dictionary<ITrimmedCurve, ISketchCurve>();

                #region Build up a of visible Trimmed Curve to Sketch Curve         
                // Hidden curves and point curves are left out of the map, so they never take part
                // in a duplicate group.
                foreach (ISketchCurve sketchCurve in sketch.SketchCurves)
                {
                    var nativeContext = NativeContextHelper.GetNativeContext((IInteractionContext)InteractionWindow.ActiveWindow.RootContext, sketchCurve);

                    if (!sketchCurve.IsVisible(nativeContext.VisualOverrides))
                    {
                        continue;
                    }

                    ITrimmedCurve trimmed = sketchCurve.TrimmedCurve;

                    if (trimmed.IsGeometry<IPointCurve>())
                    {
                        continue;
                    }

                    trimmedCurveToSketchCurve.Add(trimmed, sketchCurve);
                }
                #endregion

                ITrimmedCurve[] curveArray = trimmedCurveToSketchCurve.Keys.ToArray();
                Box collisionMap;
                CurveIntersectionTable table = CurveIntersectionTable.Create(curveArray, out collisionMap, null);
                // Each edge of the edge graph is a stretch of geometry; its source curves are
                // every curve that covers that stretch.
                foreach (CurveEdgeTable graph in CurveEdgeTable.Create(curveArray, table, null))
                {
                    foreach (CurveEdgeTable.Edge edge in graph.Edges)
                    {
                        var duplicatedTrimmedCurves = edge.SourceTrimmedCurves;
                        var duplicateIntervals = edge.SourceIntervals;

                        // Single-source edges are not duplicates.
                        if (duplicatedTrimmedCurves.Count <= 1)
                        {
                            continue;
                        }

                        // Overlaps below the minimum UI size are skipped, measured on the first
                        // source curve over the first interval.
                        if (TrimmedCurve.IsBelowMinimumUISize(TrimmedCurve.Create(duplicatedTrimmedCurves.First().Curve, duplicateIntervals.First())))
                        {
                            continue;
                        }

                        var duplicateCurves = duplicatedTrimmedCurves.Select(c => trimmedCurveToSketchCurve[c]).ToArray();

                        // Areas are appended to the shared ProblemAreas list, so calling this
                        // twice on one instance adds each area again.
                        ProblemAreas.Add(new DuplicateCurveProblemArea(duplicateCurves, duplicateIntervals, sketch, trimmedCurveToSketchCurve));
                    }
                }
            }
            return ProblemAreas;
        }

        /// <summary>
        /// Fixes the duplicate curve problem areas.
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <returns></returns>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            return new CommandResult(FixProblemAreas(ProblemAreas, commandInfo));
        }

        /// <summary>
        /// Fixes the given duplicate curve problem areas that are not excluded.
        /// </summary>
        /// <param name="problems"></param>
        /// <param name="commandInfo">The command info for undo messages.</param>
        /// <returns></returns>
        private bool FixProblemAreas(ICollection<ProblemArea> problems, ICommandInfo commandInfo = null)
        {
            //Setup command to point to the first curve and select all other curves.
            List<ICollection<ISketchCurve>> sketchCurveGroups = new List<ICollection<ISketchCurve>>();
            List<ICollection<Interval>> intervalGroups = new List<ICollection<Interval>>();
            List<ICollection<SelectionPoint>> sketchCurves = new List<ICollection<SelectionPoint>>();
            // Only duplicate curve areas are used, and excluded ones are skipped, so the three
            // lists stay the same length and in the same order.
            foreach (DuplicateCurveProblemArea dupes in problems.OfType<DuplicateCurveProblemArea>())
            {
                if (dupes.Excluded)
                {
                    continue;
                }
                // Per the class summary, the first curve in each group is the destination curve
                // that the others are changed to match.
                sketchCurves.Add(dupes.SketchCurves.Select(c => new OblaLio.UserInterface.SelectionPoint(c)).ToList());
                sketchCurveGroups.Add(dupes.SketchCurves);
                intervalGroups.Add(dupes.OverlapIntervals);
            }

            // All groups go into one modification table, so the whole fix runs as a single command
            // and one undoable step.
            ModifiedCurveTable ModificationTable = FixDuplicateCurvesHelper.FixDuplicates(sketchCurveGroups, intervalGroups);
            var info = new FixDuplicateCurvesCommand(InteractionWindow.ActiveWindow
                                                       , ModificationTable
                                                       , new List<OblaLio.UserInterface.SelectionPoint>());
            // An empty problem list still builds and runs the command; the result it reports then
            // comes from Execute.
            var cmd = new FixAllDuplicateCurvesCommandInitializer(InteractionWindow.ActiveWindow
                                                      , info
                                                      , sketchCurves
                                                      , commandInfo);
            return cmd.Execute();
        }
        #endregion
    }
}
