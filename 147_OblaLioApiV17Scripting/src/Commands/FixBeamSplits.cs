/*
 * Finds the places where beams in the same sketch cross or touch, and fixes them by splitting and
 * merging beams. FindProblemAreas goes through each sketch and maps the beams to their visible,
 * non-point curves. It asks SplitBeamsHelper for the intersections, sets aside end-to-end meets in
 * meetEndParameters, and turns the other intersections into BeamSplitProblemArea entries. Fix and
 * FixProblemArea pass the problem areas that are still active, together with the stored meet ends,
 * back to the helper, and run the resulting split command. FindProblemAreas must run before any
 * fix, exclude or include call, because it fills both the stored problem list and the meet ends.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    public class FixBeamSplits : FixCurveCommand
    {
        /// <summary>
        /// Set once in the constructor; its IgnoreSimilarPercent and IgnoreEndCases values drive
        /// both the search and the fix command.
        /// </summary>
        readonly FixBeamSplitsOptions _options;
        /// <summary>
        /// Keyed by a selection point on the target beam, with curve parameters where two beams
        /// meet end to end; each FindProblemAreas call adds to it and FixProblemArea hands it to
        /// the split helper.
        /// </summary>
        IMultiValueDictionary<SelectionPoint, double> meetEndParameters;

        #region Static

        /// <summary>
        /// Finds and fixes beam splits.
        /// </summary>
        /// <param name="opts">The options to be used for this operation.</param>
        /// <returns>A <see cref="BeamSplitsResult"/> with information about the results of the command.</returns>
        public static BeamSplitsResult FindAndFix(FixBeamSplitsOptions opts)
        {
            if (opts == null)
                opts = new FixBeamSplitsOptions();
            FixBeamSplits fix = new FixBeamSplits(opts);
            // The search has to run first, because Fix works on the problem areas this call
            // stores.
            fix.FindProblemAreas();
            // Fix returns the BeamSplitsResult built by FixProblemArea; the `as` cast gives null
            // for any other result type.
            return fix.Fix() as BeamSplitsResult;
        }

        public static BeamSplitsResult FindAndFix(FixBeamSplitsOptions opts, ICommandInfo commandInfo = null)
        {
            if (opts == null)
                opts = new FixBeamSplitsOptions();
            FixBeamSplits fix = new FixBeamSplits(opts);
            fix.FindProblemAreas();
            // Same sequence as the overload above, but commandInfo is passed on to the command
            // initializer.
            return fix.Fix(commandInfo) as BeamSplitsResult;
        }

        public static BeamSplitsResult FindAndFix(ICommandInfo commandInfo = null)
        {
            FixBeamSplits fix = new FixBeamSplits(new FixBeamSplitsOptions());
            fix.FindProblemAreas();
            return fix.Fix(commandInfo) as BeamSplitsResult;
        }

        public static BeamSplitsResult FixSpecific(ISelection selection, ICommandInfo commandInfo = null)
        {
            // Beams come either directly from the selected items or from the beam behind each
            // selected segment.
            List<IBeam> beams = selection.Items.OfType<IBeam>().ToList();
            foreach (ISegment s in selection.GetEvaluations().OfType<ISegment>())
            {
                OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(s);
                if (beam != null)
                    beams.Add(BeamGeneral.Wrap(beam));
            }

            // Fewer than two beams cannot form a shared problem area, so the call reports failure
            // without searching.
            if (beams.Count < 2)
                return new BeamSplitsResult(false, null);
            // A zero IgnoreSimilarPercent gives the intersection search a zero tolerance.
            FixBeamSplits fix = new FixBeamSplits(new FixBeamSplitsOptions { IgnoreSimilarPercent = 0 });
            IList<ProblemArea> problems = fix.FindProblemAreas();
            // Keeps only the areas whose objects include every collected beam: selecting beams A
            // and B keeps an A–B area but drops an A–C area.
            List<ProblemArea> selected = problems.Where(p => beams.All(obj => p.DocObjects.Contains(obj))).ToList();
            return fix.FixProblemArea(selected, commandInfo);
        }

        public static BeamSplitsResult FixSpecific(ISelection selection, IntersectionType type, ICommandInfo commandInfo = null)
        {
            List<IBeam> beams = selection.Items.OfType<IBeam>().ToList();
            foreach (ISegment s in selection.GetEvaluations().OfType<ISegment>())
            {
                OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(s);
                if (beam != null)
                    beams.Add(BeamGeneral.Wrap(beam));
            }

            if (beams.Count < 2)
                return new BeamSplitsResult(false, null);
            FixBeamSplits fix = new FixBeamSplits(new FixBeamSplitsOptions { IgnoreSimilarPercent = 0, IgnoreEndCases = false });
            IList<ProblemArea> problems = fix.FindProblemAreas();
            // Also requires that the external form of the intersection's in/out type equals the
            // requested type; end cases stay in the search because IgnoreEndCases is false.
            List<BeamSplitProblemArea> selected = problems.OfType<BeamSplitProblemArea>()
                .Where(p => beams.All(obj => p.DocObjects.Contains(obj)) && type == p.Intersection.InOutType.GetExternal()).ToList();

            return fix.FixProblemArea(selected.Cast<ProblemArea>().ToList(), commandInfo);
        }

        public static CommandResults.CommandResult FixGroup(ICollection<BeamSplit> group, FixBeamSplitsOptions options, ICommandInfo commandInfo = null)
        {
            FixBeamSplits fix = new FixBeamSplits(options);
            // Every found area is excluded first, so only the areas that match the group are
            // re-included and fixed.
            foreach (ProblemArea area in fix.FindProblemAreas())
                area.Excluded = true;
            // Each split re-includes only the areas that match its selection and its type.
            foreach (BeamSplit split in group)
                fix.IncludeProblemArea(split.Selection, split.Type);
            return fix.Fix(commandInfo);
        }

        public static CommandResults.CommandResult FixGroup(ICollection<BeamSplit> group, ICommandInfo commandInfo = null)
        {
            // Null options become defaults in the constructor.
            return FixGroup(group, null, commandInfo);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of <see cref="FixBeamSplits"/>
        /// </summary>
        /// <param name="options">The options to be used during this operation. If <c>null</c> then defaults will be used.</param>
        public FixBeamSplits(FixBeamSplitsOptions options = null)
        {
            _options = options ?? new FixBeamSplitsOptions();
            meetEndParameters = new MultiValueDictionary<SelectionPoint, double>();
        }

        #endregion

        #region FixCommand implemetation

        public override IList<ProblemArea> FindProblemAreas()
        {
            double tol = _options.IgnoreSimilarPercent;
            // Rounds to three decimals: 0.12345 gives 123.45 + 0.5 = 123.95, which truncates to
            // 123 and becomes 0.123; 0.1236 becomes 0.124.
            tol = (int)(tol * 1000 + 0.5) * 0.001; //Make sure it is within acceptable precision
            // Checked after each sketch; on an interrupt the areas found so far are kept and
            // stored.
            ScriptInterruptHandle handle = new ScriptInterruptHandle();
            List<ProblemArea> areas = new List<ProblemArea>();
            foreach (ISketchCurveContainer s in GetSketches())
            {
                // Skips any sketch container that is not its own native evaluation in the active
                // window's root context.
                if (InteractionWindow.ActiveWindow.RootContext.GetNativeEval(s) != s)
                    continue;
                //Do not remove the comparison with itself. SNAPD-2698
                if (s.GetMaster().IsImplicit)
                    continue;
                // Beams found in this sketch, mapped to their curves; Dictionary.Add throws if two
                // curves resolve to the same beam.
                Dictionary<OblaLio.IBeam, ISketchCurve> curves = new Dictionary<OblaLio.IBeam, ISketchCurve>();
                foreach (ISketchCurve curve in s.SketchCurves)
                {
                    // Only curves that are visible under the current visual overrides and are not
                    // point curves are considered.
                    if (curve.IsVisible(DesignContext.VisualOverrides)
                        && !curve.TrimmedCurve.IsGeometry<IPointCurve>())
                    {
                        OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(curve);
                        if (beam != null)
                        {
                            curves.Add(beam, curve);
                        }
                    }

                }

                // Intersections are searched only among this sketch's beams. A Meet is stored as
                // the parameter of the best evaluation at the intersection position on the path,
                // under the target beam. Every other type becomes a problem area.
                foreach (BeamIntersection bi in SplitBeamsHelper.FindBeamIntersections(curves.Keys.ToArray(), tol, _options.IgnoreEndCases))
                {
                    //Ignore beams that touch end to end.
                    if (bi.InOutType == ParamInOutType.Meet)
                    {
                        //Store the ends that meet to be used in FixProblemArea
                        meetEndParameters.Add(new SelectionPoint(bi.TargetBeam, null), bi.Path.GetBestEvaluation(bi.Position).Param);
                    }
                    else
                        areas.Add(new BeamSplitProblemArea(bi));
                }
                //If we have been aborted, there is no point in continuing.
                if (handle.CheckInterrupt())
                    break;
            }

            // A copy of the list is stored, but it holds the same area objects, so Excluded flags
            // set on the returned areas also apply to the stored ones.
            problemAreas = areas.ToList();
            return areas;
        }

        public override CommandResults.CommandResult Fix(ICommandInfo commandInfo = null)
        {
            // Fixes the areas stored by the last FindProblemAreas call.
            return FixProblemArea(ProblemAreas, commandInfo);
        }

        BeamSplitsResult FixProblemArea(ICollection<ProblemArea> problems, ICommandInfo commandInfo = null)
        {
            // Only areas that are neither excluded nor dead, and that carry a beam intersection,
            // are used. From them and the meet ends the helper builds curvesToAdd plus three
            // parameter maps: splitNoMerge, splitWithMerge and noSplitJustMerges.
            SplitBeamsHelper.CollectingBeamSplitInformaiton(problems.Where(p => !p.Excluded && p.Alive).OfType<IHasBeamIntersection>().ToList(), meetEndParameters, out IDictionary<OblaLio.IBeam, ISketchCurve> curvesToAdd, out IMultiValueDictionary<SelectionPoint, double> splitNoMerge, out IMultiValueDictionary<SelectionPoint, double> splitWithMerge, out IMultiValueDictionary<SelectionPoint, double> noSplitJustMerges);
            // One FixSplitBeamsCommand is wrapped in the initializer, with the unrounded
            // IgnoreSimilarPercent and the IgnoreEndCases option.
            FixAllSplitBeamsCommandInitializer thinkCommand = new FixAllSplitBeamsCommandInitializer(ListHelper.List<IFixCommand>(FixSplitBeamsCommand.Create(InteractionWindow.ActiveWindow, curvesToAdd, splitNoMerge, splitWithMerge, noSplitJustMerges)), false, null, _options.IgnoreEndCases, _options.IgnoreSimilarPercent, null, false, commandInfo);
            // A failed execution reports false with no beams.
            if (!thinkCommand.Execute())
                return new BeamSplitsResult(false, null);
            // Success with no added items still counts as true, with a null beam list.
            if (thinkCommand.AddedItems == null)
                return new BeamSplitsResult(true, null);
            // Only the added items that are beams are wrapped and returned.
            return new BeamSplitsResult(true, BeamGeneral.Wrap(thinkCommand.AddedItems.OfType<OblaLio.IBeam>().ToList()));
        }

        public override void ExcludeProblemArea(ISelection selectObject)
        {
            // Beams named directly in the selection, plus the beams behind selected segments.
            List<OblaLio.IBeam> evals = selectObject.GetEvaluations().OfType<OblaLio.IBeam>().ToList();
            foreach (ISegment s in selectObject.GetEvaluations().OfType<ISegment>())
            {
                OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(s);
                if (beam != null)
                    evals.Add(beam);
            }
            foreach (ProblemArea area in ProblemAreas)
            {
                //Make sure all evaluations in this area is found in the selection.
                if (area.DocObjects.Select(nom => nom.RemoveWrapper()).ToList().All(x => evals.Contains(x)))
                    area.Excluded = true;
            }
        }

        protected override void IncludeProblemArea(ISelection selectionObject)
        {
            // Beams are gathered the same way as in ExcludeProblemArea.
            List<OblaLio.IBeam> evals = selectionObject.GetEvaluations().OfType<OblaLio.IBeam>().ToList();
            foreach (ISegment s in selectionObject.GetEvaluations().OfType<ISegment>())
            {
                OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(s);
                if (beam != null)
                    evals.Add(beam);
            }
            foreach (ProblemArea area in ProblemAreas)
            {
                //Make sure all evaluations in this area is found in the selection.
                if (area.DocObjects.Select(nom => nom.RemoveWrapper()).ToList().All(x => evals.Contains(x)))
                    area.Excluded = false;
            }
        }

        #endregion

        #region Exposed methods

        /// <summary>
        /// Ignores a problem area for fixing.
        /// </summary>
        /// <param name="selectObject">The selected items for which the problem area will be ignored. </param>
        /// <param name="type">The type of split that should be ignored </param>
        public void ExcludeProblemArea(ISelection selectObject, IntersectionType type)
        {
            // Unlike the untyped overload, this one needs every selected beam to be in the area:
            // selecting only A excludes both A–B and A–C areas of the matching type.
            List<OblaLio.IBeam> evals = selectObject.GetEvaluations().OfType<OblaLio.IBeam>().ToList();
            foreach (ISegment s in selectObject.GetEvaluations().OfType<ISegment>())
            {
                OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(s);
                if (beam != null)
                    evals.Add(beam);
            }
            foreach (ProblemArea area in ProblemAreas)
            {
                // Areas without a beam intersection have no type to compare, so they are left
                // unchanged.
                IHasBeamIntersection type_area = area as IHasBeamIntersection;
                if (type_area != null)
                {
                    // Both conditions must hold, and the external form of the area's in/out type
                    // must equal the given type.
                    if (evals.All(x => area.DocObjects.Select(nom => nom.RemoveWrapper()).ToList().Contains(x))
                        && type_area.Intersection.InOutType.GetExternal() == type)
                        area.Excluded = true;
                }
            }
        }

        /// <summary>
        /// Include a problem area for fixing.
        /// </summary>
        /// <param name="selectObject">The selected items for which the problem area will be included. </param>
        /// <param name="type">The type of split that should be included </param>
        internal void IncludeProblemArea(ISelection selectObject, IntersectionType type)
        {
            // Mirrors the typed exclude: it clears Excluded on the areas that contain all selected
            // beams and match the type.
            List<OblaLio.IBeam> evals = selectObject.GetEvaluations().OfType<OblaLio.IBeam>().ToList();
            foreach (ISegment s in selectObject.GetEvaluations().OfType<ISegment>())
            {
                OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(s);
                if (beam != null)
                    evals.Add(beam);
            }
            foreach (ProblemArea area in ProblemAreas)
            {
                IHasBeamIntersection type_area = area as IHasBeamIntersection;
                if (type_area != null)
                {
                    // Used by FixGroup after every area has been excluded.
                    if (evals.All(x => area.DocObjects.Select(nom => nom.RemoveWrapper()).ToList().Contains(x))
                        && type_area.Intersection.InOutType.GetExternal() == type)
                        area.Excluded = false;
                }
            }
        }
        #endregion
    }
}
