using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Static entry points for scripts: each call builds one command and runs it through the
    /// current session, so it can be undone as a unit.
    /// </summary>
    public class Combine
    {
        /// <summary>
        /// Private constructor: the class holds only static commands and is never instantiated.
        /// </summary>
        private Combine(){}

        //It essentially combining two bodies or faces into one.
        public static CommandResult Merge(ISelection targetSelection, ISelection toolSelection = null)
        {
            // Targets are reduced to nominal bodies; anything in the selection that is not one is
            // dropped before the empty check.
            ICollection<INominalBody> targets = BodyCombineHelper.GetNominalBodies(selection: targetSelection.GetEvaluations());
            // An empty target set throws rather than returning a failed result, so scripts see the
            // error at once.
            if (!targets.Any()) throw new ArgumentException("No valid target bodies selected");

            // The helper fills this collection while building the command; it is created before
            // the command so the helper has somewhere to write.
            OblaLio.CommandResults results = new OblaLio.CommandResults();

            // Get the tool objects if defined
            ICollection<IEvaluation> toolObjects = toolSelection != null ? toolSelection.GetEvaluations() : EmptyCollection<IEvaluation>.Default;
            // With no tool selection an empty collection is passed instead of null, so merging
            // runs across the targets alone.
            ICommand merge = BodyCombineHelper.MergeTargets(InteractionWindow.ActiveWindow, targets, false, toolObjects, results);
            return new CommandResults.CommandResult(Session.Current.ExecuteCommand(merge));
        }

        //It intersecting the target by the tool in selection type field.
        public static CommandResult Intersect(ISelection target, ISelection tool, MakeSolidsOptions options) { return Intersect(target, tool, (CombineOptions)options); }
        /// <summary>
        /// Both public overloads cast to the shared base so one private method serves both; the
        /// concrete type is recovered below with "as".
        /// </summary>
        public static CommandResult Intersect(ISelection target, ISelection tool, MakeCurvesOptions options) { return Intersect(target, tool, (CombineOptions)options); }
        /// <summary>
        /// The tool type is decided by the first evaluation alone; later members are only used if
        /// they match the same branch.
        /// </summary>
        private static CommandResult Intersect(ISelection target, ISelection tool, CombineOptions options)
        {
            // Same rule as Merge: only nominal bodies count as targets, and none at all throws.
            ICollection<INominalBody> targets = BodyCombineHelper.GetNominalBodies(target.GetEvaluations());
            if (!targets.Any())
                throw new ArgumentException("No valid target bodies selected");

            // The targets are passed to GetToolBodies as a list of evaluations, so it receives the
            // same bodies in that form.
            ICollection<IEvaluation> toolObjects = new Collection<IEvaluation>();
            foreach (INominalBody target_i in targets)
                toolObjects.Add(target_i);

            //Converting the selection to a collection of evaluation object
            ICollection<IEvaluation> toolCollection = tool.GetEvaluations();

            //get the first element of the collection
            IEvaluation toolSheet = toolCollection.GetFirstMember();
            //try cast the tookSheet into an IDatum object, return null if it failed
            OblaLio.IDatum toolDatum = toolSheet as OblaLio.IDatum;
            //try cast the tookSheet into an IComponent object, return null if it failed
            OblaLio.IComponent toolComp = toolSheet as OblaLio.IComponent;
            //try cast the tookSheet into a TransientPlane object, return null if it failed
            TransientPlane transientPlane = toolSheet as TransientPlane;

            //Intializing a CommabdResults object
            OblaLio.CommandResults results = new OblaLio.CommandResults();
            // Stays null if the options are neither make-curves nor make-solids in the body
            // branches, and that null is what gets executed.
            ICommand intersect = null;

            //conditional statement to check the type of selection
            MakeCurvesOptions mcOptions = options as MakeCurvesOptions;
            // Exactly one of these is non-null when called through the public overloads.
            MakeSolidsOptions msOptions = options as MakeSolidsOptions;
            // Datum is checked before component and plane, so a first member matching several
            // types takes the datum branch.
            if (toolDatum != null)
            {
                // Only datum members of the tool selection are kept; other evaluations in a
                // datum-led selection are ignored.
                Set<OblaLio.IDatum> tools = new Set<OblaLio.IDatum>(toolCollection.Filter<OblaLio.IDatum>());

                //execute intersect command with datum
                intersect = BodyCombineHelper.DoIntersectDatum(window: InteractionWindow.ActiveWindow, targets: targets, tools: tools, doMakeCurves: mcOptions != null, imprintAsEdges: mcOptions != null && mcOptions.ImprintAsEdges, results: results);
            }
            else if (toolComp != null)
            {
                //Gets the the tool component list (only bodies) into a collection type converted to a collection of evaluation objects
                ICollection<IEvaluation> toolBodys = ((OblaLio.IPart)toolComp.SourceOccurrence).WalkAllBodies.Cast<IEvaluation>().ToList();

                //update the list of toolbodys from toolbody collection into a set function
                Set<INominalBody> toolBodies = BodyCombineHelper.GetToolBodies(targets: toolObjects, selectionPoints: EmptyCollection<IEvaluation>.Default, selection: toolBodys);

                //execute do intersect body command with makeCurve options
                if (mcOptions != null) intersect = BodyCombineHelper.DoIntersectBodyForMakeCurves(InteractionWindow.ActiveWindow, targets, toolBodies, mcOptions.ImprintAsEdges, mcOptions.ExtendIntersections, results);
                //execute do intersect body command with makeSolids options
                else if (msOptions != null) intersect = BodyCombineHelper.DoIntersectBodyForMakeSolids(InteractionWindow.ActiveWindow, targets, toolBodies, msOptions.MakeAllRegions, msOptions.KeepCutter, options.ExtendIntersections, results);
            }
            else if (transientPlane != null)
            {
               
                //execute SliceBodyByPlane command, passing in the part to slice and the plane to slice by
                intersect = new SliceBodyByPlaneCommand(nominalBodies: targets, plane: transientPlane.Plane, results: results);
            }
            else
            {
                // Non-datum, non-component, non-plane tools are widened to every instance in the
                // active design context before tool bodies are collected.
                ICollection<IEvaluation> toolBodys = BodyCombineHelper.UpSelectToAllInstances(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext as IDesignContext, toolCollection, false);

                //update the list of toolbodys from toolbody collection into a set function
                Set<INominalBody> toolBodies = BodyCombineHelper.GetToolBodies(targets: toolObjects, selectionPoints: EmptyCollection<IEvaluation>.Default, selection: toolBodys);

                //execute do intersect body command with makeCurve options
                if (mcOptions != null) intersect = BodyCombineHelper.DoIntersectBodyForMakeCurves(InteractionWindow.ActiveWindow, targets, toolBodies, mcOptions.ImprintAsEdges, mcOptions.ExtendIntersections, results);
                //execute do intersect body command with makeSolids options
                else if (msOptions != null) intersect = BodyCombineHelper.DoIntersectBodyForMakeSolids(InteractionWindow.ActiveWindow, targets, toolBodies, msOptions.MakeAllRegions, msOptions.KeepCutter, options.ExtendIntersections, results);
            }

            //execute the command and result the results to front end
            return new CommandResult(Session.Current.ExecuteCommand(intersect));
        }

        //It removing the target eigther body of face from a combined shape.
        public static CommandResult RemoveRegions(ISelection selection)
        {
            // An empty selection executes nothing and the result reports false.
            ICollection<IEvaluation> evals = selection.GetEvaluations();
            bool executed = false;

            // Runs under the delete-objects command name, so removing regions is recorded as an
            // ordinary delete.
            if (evals.Any())
                executed = Session.Current.ExecuteCommand(DeleteObjectsCommand.CommandName, () => DeleteSelectedHelper.DeleteSelection(InteractionWindow.ActiveWindow, evals));

            // Reports false both for an empty selection and for a command that did not execute.
            return new CommandResult(executed);
        }
    }
}
