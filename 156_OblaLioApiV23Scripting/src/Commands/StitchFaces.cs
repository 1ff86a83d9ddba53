/*
 * Finds and stitches gaps between bodies as a problem-area fix command built on FixCommand.
 * FindProblemAreas asks FindFixHelper, on the main thread, for stitchable edge pairs and body
 * groups. Each group that has a pair within the maximum distance becomes a ProblemArea of wrapped
 * bodies. Fix turns each non-excluded area back into bodies and runs all their stitch commands
 * through one StitchAllWithToleranceCommandInitializer. The FindAndFix overloads chain
 * construction, FindProblemAreas and Fix in that order, while FixSpecific skips the search and
 * stitches the validated selection directly.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class StitchFaces : FixCommand
    {
        #region Static

        /// <summary>
        /// Fix a specific instance of a problem area. The <paramref name="opts"/> will be used.
        /// </summary>
        /// <returns>Result of the command</returns>
        [SelectionValidationAttribute2("StitchFaces", "selectObject", SelectionType.All, 0, ValidationComparer.LessThanOrEquals, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("opts", "ScriptOpts", null)]
        public static CommandResult FindAndFix(ISelection selectObject, StitchOptions opts = null, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            StitchFaces stitchFaces = new StitchFaces(selectObject, opts);

            stitchFaces.FindProblemAreas();

            return stitchFaces.Fix(commandInfo);
        }

        /// <summary>
        /// Fix a specific instance of a problem area. The <paramref name="opts"/> will be used.
        /// </summary>
        /// <returns>Result of the command</returns>
        [LocalizedParameter("opts", "ScriptOpts", null)]
        public static CommandResult FindAndFix(StitchOptions opts, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            StitchFaces stitchFaces = new StitchFaces(opts);

            stitchFaces.FindProblemAreas();

            return stitchFaces.Fix(commandInfo);
        }

        /// <summary>
        /// Find and fix all instances of the problem area. The defaults will be used.
        /// </summary>
        public static CommandResult FindAndFix(OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            // The cast makes the StitchOptions overload the explicit target, so the null options
            // fall back to the defaults set in the constructor.
            return FindAndFix((StitchOptions)null, commandInfo);
        }

        #endregion

        public StitchFaces(ISelection selectObject, StitchOptions opts = null) : base(selectObject, opts)
        {
            // Whatever the base constructor does with opts, options is replaced here with opts or,
            // when that is null, a default StitchOptions, so the later casts to StitchOptions
            // hold.
            options = opts ?? new StitchOptions(0.0001, false, false, true);
        }

        public StitchFaces(StitchOptions opts = null) : base(null)
        {
            options = opts ?? new StitchOptions(0.0001, false, false, true);
        }

        public override IList<ProblemArea> FindProblemAreas()
        {
            // The list is rebuilt on each call, so an empty BodyList yields an empty list instead
            // of areas left from an earlier search.
            this.problemAreas = new List<ProblemArea>();

            if (BodyList.Any())
            {
                double maxGap = ((StitchOptions)options).MaximumDistance;
                // This is filled through the out argument of FindStitchableEdges inside the
                // main-thread lambda, so the loop below depends on that call having completed.
                // Only Item1 of the helper's result, the edge pairs with their distances, is kept.
                OblaLio.Collections.Set<OblaLio.Collections.Set<OblaLio.INominalBody>> stitchableBodySets = null;

                // find all stitchable edges and bodies
                List<OblaLio.Collections.Pair<OblaLio.Collections.Pair<OblaLio.INominalEdge, OblaLio.INominalEdge>, double>> pairs = new List<OblaLio.Collections.Pair<OblaLio.Collections.Pair<OblaLio.INominalEdge, OblaLio.INominalEdge>, double>>(OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(() => OblaLio.Commands.FindFixHelper.FindStitchableEdges(OblaLio.UserInterface.InteractionWindow.ActiveWindow, BodyList, maxGap, ((StitchOptions)options).CheckForCoincidence, ((StitchOptions)options).MaintainComponents, out stitchableBodySets).Item1));

                foreach (var set in stitchableBodySets)
                {
                    OblaLio.Collections.Set<OblaLio.INominalBody> gapSet = new OblaLio.Collections.Set<OblaLio.INominalBody>();

                    // Each pair whose distance is within maxGap adds whichever of its two edges'
                    // parent bodies belong to the current set. For example, with maxGap 0.0001 and
                    // set {A, B}, a pair between A and C at 0.00005 adds only A, and a pair at
                    // 0.0002 adds nothing.
                    foreach (var pair in pairs)
                    {
                        if (pair.Second <= maxGap)
                        {
                            OblaLio.INominalBody body = pair.First.First.GetParent<OblaLio.INominalBody>();

                            if (set.Contains(body))
                            {
                                gapSet.Add(body);
                            }

                            body = pair.First.Second.GetParent<OblaLio.INominalBody>();

                            if (set.Contains(body))
                            {
                                gapSet.Add(body);
                            }
                        }
                    }

                    // A group with no qualifying pair produces no area, and because gapSet is a
                    // Set, a body appears only once even when several of its edges qualify.
                    if (gapSet.Count > 0)
                    {
                        this.problemAreas.Add(new ProblemArea
                    (
                            gapSet.Select(DesignBodyGeneral.Wrap).Cast<IDocObject>().ToList()
                    ));
                    }
                }
            }

            return problemAreas;
        }

        /// <summary>
        /// Builds one StitchWithToleranceCommand per non-excluded area, all with the same options.
        /// The batch initializer receives them through SetCommand before a single Execute; when
        /// every area is excluded, the list it receives is empty.
        /// </summary>
        public override CommandResult Fix(OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            var commands = new List<OblaLio.Commands.IFixCommand>();

            // Loop through each ProblemArea, and fix it.
            foreach (ProblemArea area in this.ProblemAreas)
            {
                // Deleted doc objects are filtered out before unwrapping, so a body removed since
                // the search is not passed to a stitch command.
                if (area.Excluded == false)
                {
                    // Turn the stored DocObjects back into INominalBodies and perform the fix.
                    List<OblaLio.INominalBody> bodies = area.DocObjects.Where(body => !body.IsDeleted).Select(nomBody => DesignBodyGeneral.Unwrap("desBody", nomBody as IDesignBody)).ToList();

                    commands.Add(new OblaLio.Commands.StitchWithToleranceCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, bodies.Select(b => new OblaLio.UserInterface.SelectionPoint(b)).ToList(), ((StitchOptions)options).MaximumDistance, ((StitchOptions)options).AllowMultipleBodies, ((StitchOptions)options).CheckForCoincidence, ((StitchOptions)options).MaintainComponents));
                }
            }

            var cmd = new OblaLio.Commands.StitchAllWithToleranceCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, null, ((StitchOptions)options).MaximumDistance, ((StitchOptions)options).AllowMultipleBodies, ((StitchOptions)options).CheckForCoincidence, ((StitchOptions)options).MaintainComponents, false, commandInfo);

            cmd.SetCommand(commands);
            
            return new CommandResult(cmd.Execute());
        }

        /// <summary>
        /// Stitches the validated selection directly with default StitchOptions. A HashSet
        /// collapses duplicate evaluations, and an empty selection returns a failed CommandResult
        /// instead of throwing.
        /// </summary>
        [SelectionValidationAttribute2("StitchFaces", "selectObject", SelectionType.All, 0, ValidationComparer.LessThanOrEquals, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult FixSpecific(ISelection selectObject, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            var validEvals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject);
            HashSet<OblaLio.IEvaluation> uniqueEvals = new HashSet<OblaLio.IEvaluation>(validEvals);

            if (uniqueEvals.Count < 1)
            {
                return new CommandResult(false);
            }

            bool commandSucceeded = false;
            StitchOptions opts = new StitchOptions(0.0001, false, false, true);
            // Only the maximum distance, multiple-body and coincidence options go to this
            // initializer; MaintainComponents is not among its arguments.
            var cmd = new OblaLio.Commands.StitchWithToleranceCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, uniqueEvals.Select(eval => new OblaLio.UserInterface.SelectionPoint(eval)).ToList(), opts.MaximumDistance, opts.AllowMultipleBodies, opts.CheckForCoincidence, commandInfo);

            try
            {
                commandSucceeded = cmd.Execute();
            }
            catch (ArgumentException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }

            return new CommandResult(commandSucceeded);
        }
    }
}
