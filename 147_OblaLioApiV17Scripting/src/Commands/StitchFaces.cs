/*
 * Finds bodies whose edges lie close enough together to be stitched and stitches them.
 * FindProblemAreas asks FindStitchableEdges, on the main thread, for matching edge pairs and for
 * sets of stitchable bodies. It then records one ProblemArea per set, holding the bodies of that
 * set that take part in a pair within the maximum gap. Fix builds one StitchWithToleranceCommand
 * per area that is not excluded and runs them together through a
 * StitchAllWithToleranceCommandInitializer. FixSpecific stitches a given selection directly with
 * default options and no detection step.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    public class StitchFaces : FixCommand
    {
        /// <summary>
        /// FindAndFix method 
        /// </summary>
        /// <param name="opts">StitchOptions containing parameters for stitching</param>
        /// <returns>CommandResult</returns>
        public static CommandResult FindAndFix(ISelection selectObject, StitchOptions opts = null, ICommandInfo commandInfo = null)
        {
            StitchFaces stitch = new StitchFaces(selectObject, opts);

            stitch.FindProblemAreas();

            return stitch.Fix(commandInfo);
        }

        /// <summary>
        /// FindAndFix method that takes StitchOptions
        /// </summary>
        /// <param name="opts">StitchOptions to use</param>
        /// <returns>CommandResult</returns>
        public static CommandResult FindAndFix(StitchOptions opts, ICommandInfo commandInfo = null)
        {
            StitchFaces stitch = new StitchFaces(opts);

            stitch.FindProblemAreas();

            return stitch.Fix(commandInfo);
        }

        /// <summary>
        /// FindAndFix method with no StitchOptions
        /// </summary>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            return FindAndFix((StitchOptions)null, commandInfo);
        }

        public StitchFaces(ISelection selectObject, StitchOptions opts = null) : base(selectObject, opts)
        {
            // The base class stores options untyped; the members below cast it back to
            // StitchOptions each time they read a setting.
            options = opts ?? new StitchOptions(0.0001, false, false, false);
        }

        public StitchFaces(StitchOptions opts = null) : base(null)
        {
            options = opts ?? new StitchOptions(0.0001, false, false, false);
        }

        public override IList<ProblemArea> FindProblemAreas()
        {
            // The list is rebuilt on each call, so calling FindProblemAreas twice does not pile up
            // duplicate areas.
            problemAreas = new List<ProblemArea>();
            if (BodyList.Any())
            {
                var maxGap = ((StitchOptions)options).MaximumDistance;
                var checkForCoincience = ((StitchOptions)options).CheckForCoincidence;

                Set<Set<INominalBody>> stitchableBodySets = null;
                // The out parameter stitchableBodySets is assigned inside this lambda, so it can
                // only be read after ExecuteScriptOnMainThread returns, as the loop below does.
                var matchingEdges = ScriptHelper.ExecuteScriptOnMainThread(() =>
                {
                    return OblaLio.Commands.FindFixHelper.FindStitchableEdges(
                        InteractionWindow.ActiveWindow, BodyList, maxGap, checkForCoincience,
                        false, out stitchableBodySets).Item1;
                });

                // Every set scans every edge pair. Example: with maxGap 0.0001, a pair whose gap
                // is 0.00005 between bodies B1 and B2, both in this set, adds {B1, B2}, while a
                // pair with a gap of 0.0002 is ignored. Set keeps each body once even when it
                // matches several pairs.
                foreach (var stitchableBodySet in stitchableBodySets)
                {
                    var matchingBodies = new Set<INominalBody>();
                    foreach (var edgePair in matchingEdges)
                    {
                        if (edgePair.Second <= maxGap)
                        {
                            var body1 = edgePair.First.First.GetParent<INominalBody>();
                            if (stitchableBodySet.Contains(body1))
                            {
                                matchingBodies.Add(body1);
                            }
                            var body2 = edgePair.First.Second.GetParent<INominalBody>();
                            if (stitchableBodySet.Contains(body2))
                            {
                                matchingBodies.Add(body2);
                            }
                        }
                    }

                    // A set with no pair inside the gap produces no problem area.
                    if (matchingBodies.Count > 0)
                    {
                        problemAreas.Add(new ProblemArea(matchingBodies.Select(DesignBodyGeneral.Wrap).Cast<IDocObject>().ToList()));
                    }
                }
            }
            return problemAreas;
        }


        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            var fixCommands = new List<IFixCommand>();
            foreach (var problemArea in problemAreas)
            {
                if (problemArea.Excluded)
                {
                    continue;
                }

                // Bodies deleted since detection are dropped before unwrapping, so a stale area
                // stitches only the bodies that still exist.
                var bodies = problemArea.DocObjects.Where(body => !body.IsDeleted).Select(nomBody =>
                    DesignBodyGeneral.Unwrap("desBody", nomBody as IDesignBody)).ToList();

                fixCommands.Add(new StitchWithToleranceCommand(InteractionWindow.ActiveWindow, bodies.Select(b => new SelectionPoint(b)).ToList(), ((StitchOptions)options).MaximumDistance, ((StitchOptions)options).AllowMultipleBodies, false, ((StitchOptions)options).CheckForCoincidence));
                
            }

            // The initializer has no selection of its own and only runs the commands passed to
            // SetCommand; this is the only place MaintainComponents is applied.
            var initializer = new StitchAllWithToleranceCommandInitializer(InteractionWindow.ActiveWindow, null, ((StitchOptions)options).MaximumDistance, ((StitchOptions)options).AllowMultipleBodies, ((StitchOptions)options).CheckForCoincidence, false, ((StitchOptions)options).MaintainComponents, commandInfo);
            initializer.SetCommand(fixCommands);
            return new CommandResult(initializer.Execute());
        }

        public static CommandResult FixSpecific(ISelection selectObject, ICommandInfo commandInfo = null)
        {
            var items = new HashSet<IEvaluation>(selectObject.GetEvaluations());
            // The HashSet is used only to test for an empty selection, which returns a failed
            // result without running any command.
            if(items.Count < 1)
            {
                return new CommandResult(false);
            }

            bool wasSuccessful = false;

            var options = new StitchOptions(0.0001, false, false, false);

            var stitchFaces = new StitchWithToleranceCommandInitializer(InteractionWindow.ActiveWindow, selectObject.GetEvaluations().Select(eval => new SelectionPoint(eval)).ToList(), options.MaximumDistance, options.AllowMultipleBodies, options.CheckForCoincidence, commandInfo);
            try
            {
                wasSuccessful = stitchFaces.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }
            
            
            return new CommandResult(wasSuccessful);
        }
    }
}
