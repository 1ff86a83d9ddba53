using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Class for finding and fixing open edges with the stitch faces command.
    /// </summary>
    public class StitchFaces : FixCommand
    {
        /// <summary>
        /// Find then fix the open edges to link.
        /// </summary>
        /// <param name="selectObject">Selection containing body to fix.</param>
        /// <param name="opts">Options for the stitch faces command.</param>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of fix.</returns>
        public static CommandResult FindAndFix(ISelection selectObject, StitchOptions opts = null, ICommandInfo commandInfo = null)
        {
            // Finding must run before Fix, because Fix only stitches the bodies stored as problem
            // areas.
            var stitch = new StitchFaces(selectObject, opts);
            stitch.FindProblemAreas();
            return stitch.Fix(commandInfo);
        }

        /// <summary>
        /// Find then fix the open edges to link. Auto detects the model to stitch.
        /// </summary>
        /// <param name="opts">Options for the stitch faces command.</param>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of fix.</returns>
        public static CommandResult FindAndFix(StitchOptions opts, ICommandInfo commandInfo = null)
        {
            var stitch = new StitchFaces(opts);
            stitch.FindProblemAreas();
            return stitch.Fix(commandInfo);
        }
        /// <summary>
        /// Find and fix the open edges to link. Auto detects the models to stitch.
        /// </summary>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of fix.</returns>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            // Passing null options selects the default tolerance of 0.0001, with multiple bodies
            // and the coincidence check both turned off.
            return FindAndFix(null, commandInfo);
        }

        /// <summary>
        /// Create instance of StitchFaces.  Selection must be design bodies that need to be stitched.
        /// </summary>
        /// <param name="selectObject">Selection to fix.</param>
        /// <param name="opts">Options for the stitch faces command.</param>
        public StitchFaces(ISelection selectObject, StitchOptions opts = null)
            : base(selectObject, opts)
        {
            // The default options are a 0.0001 gap, no multiple bodies and no coincidence check;
            // they are stored in km, so later code casts km back to StitchOptions.
            this.km = opts ?? new StitchOptions(0.0001, false, false);
        }

        /// <summary>
        /// Create instance of StitchFaces.  Selection must be design bodies that need to be stitched.
        /// </summary>
        /// <param name="opts">Options for the stitch faces command.</param>
        public StitchFaces(StitchOptions opts = null)
            : base(null)
        {
            this.km = opts ?? new StitchOptions(0.0001, false, false);
        }

        /// <summary>
        /// Find the problem areas for the StitchFaces command.
        /// </summary>
        /// <returns>A list of problem areas (pair of bodies that can be stitched).</returns>
        public override IList<ProblemArea> FindProblemAreas()
        {
            // The list is rebuilt on every call, so calling it again discards earlier results and
            // any Excluded flags on them.
            this.problemAreas = new List<ProblemArea>();
            if (BodyList.Any())
            {
                Set<Set<INominalBody>> stitchableBodySets = null;
                double maxGap = ((StitchOptions)km).MaximumDistance;

                // The edge search runs on the main thread and fills stitchableBodySets through its
                // out parameter; only the edge pairs, Item1, are kept.
                var edgePairs = new List<Pair<Pair<INominalEdge, INominalEdge>, double>>(
                    OblaLio.UserInterface.ScriptHelper.ExecuteScriptOnMainThread<ICollection<Pair<Pair<INominalEdge, INominalEdge>, double>>>(
                            () => FindFixHelper.FindStitchableEdges(InteractionWindow.ActiveWindow,
                                BodyList, maxGap, ((StitchOptions)km).CheckForCoincidence,
                                false, out stitchableBodySets).Item1));

                foreach (Set<INominalBody> bodySet in stitchableBodySets)
                {
                    Set<INominalBody> partners = new Set<INominalBody>();
                    foreach (Pair<Pair<INominalEdge, INominalEdge>, double> edgePair in edgePairs)
                    {

                        // Edge pairs whose gap is larger than the tolerance are skipped, even when
                        // they were returned by the search.
                        if (edgePair.Second > maxGap)
                            continue;

                        // A pair can join two body sets, so each end is checked on its own and
                        // only the bodies in the current set are added.
                        var body = edgePair.First.First.GetParent<INominalBody>();
                        if (bodySet.Contains(body))
                        {
                            partners.Add(body);
                        }
                        var body2 = edgePair.First.Second.GetParent<INominalBody>();
                        if (bodySet.Contains(body2))
                        {
                            partners.Add(body2);
                        }
                    }
                    // Body sets with no edge pair within the gap produce no problem area.
                    if (partners.Count > 0)
                        this.problemAreas.Add(
                            new ProblemArea(partners.Select(DesignBodyGeneral.Wrap).Cast<IDocObject>().ToList()));
                }
            }

            return this.problemAreas;
        }

        /// <summary>
        /// Fix the problem areas found on the selection.  Called by FindAndFix.
        /// </summary>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of fix.</returns>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            var fixCommands = new List<OblaLio.Commands.IFixCommand>();

            foreach (var problem in this.ProblemAreas)
            {
                if (!problem.Excluded)
                {
                    // Bodies deleted since detection, for example ones merged by an earlier
                    // stitch, are left out of this command.
                    var bodies = problem.DocObjects.Where(body => !body.IsDeleted).Select(
                        nomBody => DesignBodyGeneral.Unwrap("desBody", nomBody as IDesignBody)).ToList();

                    fixCommands.Add(new StitchWithToleranceCommand(InteractionWindow.ActiveWindow,
                        bodies.Select(b => new SelectionPoint(b)).ToList(), ((StitchOptions)km).MaximumDistance,
                        ((StitchOptions)km).AllowMultipleBodies,
                        false,
                        ((StitchOptions)km).CheckForCoincidence));
                }
            }

            // Every stitch command is batched under one initializer that uses the same tolerance
            // settings, so a single result covers all of them.
            StitchAllWithToleranceCommandInitializer
                _mInitializer =
                    new StitchAllWithToleranceCommandInitializer(InteractionWindow.ActiveWindow, null,
                        ((StitchOptions)km).MaximumDistance,
                        ((StitchOptions)km).AllowMultipleBodies, ((StitchOptions)km).CheckForCoincidence, false, false, commandInfo);

            _mInitializer.SetCommand(fixCommands);

            return new CommandResult(_mInitializer.Execute());
        }

        /// <summary>
        /// Find and fix the open edges to link. Any designBodies found in the selection will be stitched.  If no design body found, entire model will be searched.
        /// </summary>
        /// <param name="selectObject">Selection containing body to fix.</param>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of fix.</returns>
        public static CommandResult FixSpecific(ISelection selectObject, ICommandInfo commandInfo = null)
        {
            // The set is only used to check for an empty selection; the command itself enumerates
            // the selection again.
            var bodies = new HashSet<IEvaluation>(SelectionMethods.GetEvaluations(selectObject));
            if (bodies.Count < 1)
                return new CommandResult(false);
            bool OpSucceeded = false;

            // This always uses the default tolerance, because the method takes no options
            // parameter.
            var op = new StitchOptions(0.0001, false, false);
            var sInit = new StitchWithToleranceCommandInitializer(InteractionWindow.ActiveWindow,
                SelectionMethods.GetEvaluations(selectObject).Select(eval => new SelectionPoint(eval)).ToList(),
                op.MaximumDistance, op.AllowMultipleBodies, op.CheckForCoincidence, commandInfo);
            try
            {
                OpSucceeded = sInit.Execute();
            }
            catch (System.ArgumentException ex)
            {
                // Argument errors are passed on to the caller, while other exceptions are ignored
                // and the method reports failure.
                throw ex;
            }
            catch (Exception ex)
            {
                // A wrapped argument error is unwrapped so the caller sees the same exception type
                // either way.
                if (ex.InnerException is System.ArgumentException)
                    throw (ArgumentException)ex.InnerException;
            }
            return new CommandResult(OpSucceeded);
        }
    }
}
