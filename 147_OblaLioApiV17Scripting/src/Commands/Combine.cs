using System;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Contains methods for combining and merging bodies
    /// </summary>
    public class Combine
    {
        /// <summary>
        /// Private constructor: the class is only a holder for static command methods and is never
        /// instantiated.
        /// </summary>
        private Combine() { }

        #region Merge

        /// <summary>
        /// Attempts to merge the specified target bodies and any tool bodies passed in. If there are multiple target bodies and the selected tool bodies
        /// do not bridge any of them, no merge will occur.
        /// </summary>
        /// <param name="targetSelection">Target bodies</param>
        /// <param name="toolSelection">Tool bodies</param>
        public static CombineResult Merge(ISelection targetSelection, ISelection toolSelection, ICommandInfo info = null)
        {
            // Without a caller-supplied info object a temporary one is created, so the returned
            // result always has an info to read created objects from.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Only nominal bodies are kept as targets, so a selection holding no usable bodies
            // reaches the throw below instead of running an empty merge.
            var target = OblaLio.Commands.BodyCombineHelper.GetNominalBodies(targetSelection.GetEvaluations());
            if (!target.Any()) { throw new ArgumentException("No valid target bodies selected"); }

            var tool = toolSelection.GetEvaluations();
            // The tool evaluations are passed unfiltered; whether they bridge the targets is left
            // to the merge command, which may merge nothing.
            var commandInitializer = OblaLio.Commands.BodyCombineHelper.MergeTargetsInitializerGetter(InteractionWindow.ActiveWindow, target, true, tool, info);
            var result = commandInitializer.Execute();
            return new CombineResult(result, info);
        }

        /// <summary>
        /// Attempts to merge the specified target bodies. If there are multiple target bodies and they do not bridge each other, no merge will occur.
        /// </summary>
        /// <param name="targetSelection">Target bodies</param>
        public static CombineResult Merge(ISelection targetSelection, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var target = OblaLio.Commands.BodyCombineHelper.GetNominalBodies(targetSelection.GetEvaluations());
            if (!target.Any()) { throw new ArgumentException("No valid target bodies selected"); }

            // With no tools the targets are merged only among themselves.
            var tools = Collections.EmptyCollection<IEvaluation>.Default;
            var commandInitializer = OblaLio.Commands.BodyCombineHelper.MergeTargetsInitializerGetter(InteractionWindow.ActiveWindow, target, true, tools, info);
            var result = commandInitializer.Execute();
            return new CombineResult(result, info);
        }

        #endregion
        #region Intersect

        public static CombineResult Intersect(ISelection target, ISelection tool, MakeSolidsOptions options, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The options object's runtime type decides the branch below; the cast only widens it.
            return Intersect(target, tool, (CombineOptions)options, info);
        }

        /// <summary>
        /// Creates make curve features from the specified tool and target.
        /// This intersects the specified tool bodies with specified target bodies but removes the sections of the tool body that are not within
        /// the boundaries of the specified target body. It you specify a component/assembly as a tool, all bodies in the occurrence will be intersected.
        /// </summary>
        /// <param name="target">Target bodies</param>
        /// <param name="tool">Tool bodies</param>
        /// <returns></returns>
        public static CombineResult Intersect(ISelection target, ISelection tool, MakeCurvesOptions options, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            return Intersect(target, tool, (CombineOptions)options, info);
        }

        /// <summary>
        /// Creates make curve features from the specified tool and target.
        /// This intersects the specified tool bodies with specified target bodies but removes the sections of the tool body that are not within
        /// the boundaries of the specified target body.
        /// </summary>
        /// <param name="target">Target bodies</param>
        /// <param name="tool">Tool bodies</param>
        /// <param name="options">Options that control output of intersection, such as to include edges</param>
        /// <param name="info">Optional ICommandInfo</param>
        /// <returns></returns>
        private static CombineResult Intersect(ISelection target, ISelection tool, CombineOptions options, ICommandInfo info = null)
        {
            // An empty target set throws before any tool is examined, so a tool-only selection is
            // rejected.
            var targetBodies = OblaLio.Commands.BodyCombineHelper.GetNominalBodies(target.GetEvaluations());
            if (!targetBodies.Any()) { throw new ArgumentException("No valid target bodies selected"); }

            bool result = false;
            // Copy of the targets as evaluations, the form GetToolBodies expects for excluding
            // targets from the tool set.
            Collection<IEvaluation> collection = new Collection<IEvaluation>();

            foreach (var targetBody in targetBodies)
            {
                collection.Add(targetBody);
            }

            var toolBodies = tool.GetEvaluations();
            // Only the first tool member decides the branch; a mixed selection is handled by
            // whatever kind comes first.
            var toolBody = CollectionHelper.GetFirstMember(toolBodies) as IDatum;

            // The same first member is tested as component and as plane; the datum test runs
            // first, so a datum tool never reaches the plane branch.
            var toolEvaluation = CollectionHelper.GetFirstMember(toolBodies); // will be tool evaluation whether single or a group
            var toolComponent = toolEvaluation as OblaLio.IComponent;
            var toolPlane = toolEvaluation as TransientPlane;
            // One results object is shared by every initializer below, so all intersections report
            // into the same collection.
            OblaLio.CommandResults results = new OblaLio.CommandResults();

            IHasExecutableCommand initializer = null;

            var curveOptions = options as MakeCurvesOptions;
            var solidOptions = options as MakeSolidsOptions;

            if (toolBody != null)
            {
                // All datums in the tool selection are gathered, not just the first one that chose
                // this branch.
                Set<IDatum> planes = new Set<IDatum>(Walk.Filter<IDatum>(toolBodies));
                // Curve output is requested only for curve options, and edge imprinting only when
                // curve options also ask for it.
                initializer = OblaLio.Commands.BodyCombineHelper.DoIntersectDatumInitializerGetter(InteractionWindow.ActiveWindow, targetBodies, planes, curveOptions != null, curveOptions != null && curveOptions.ImprintAsEdges, results, info);
                result = initializer.Execute();
            }
            else if (toolComponent != null)
            {
                // A component tool contributes every body in its source occurrence.
                var toolBodiesSelection = toolComponent.SourceOccurrence.WalkAllBodies.Cast<IEvaluation>().ToList();
                Set<INominalBody> specifiedToolBodies = OblaLio.Commands.BodyCombineHelper.GetToolBodies(collection, EmptyCollection<IEvaluation>.Default, toolBodiesSelection);
                // With options of neither kind, no initializer runs and the result stays false.
                if (curveOptions != null)
                {
                    // Starts true so the loop computes an AND over all tools; with no tool bodies
                    // the result stays true.
                    result = true;
                    foreach (var body in specifiedToolBodies)
                    {
                        // Each tool body is intersected on its own, one initializer per body.
                        initializer = OblaLio.Commands.BodyCombineHelper.DoIntersectBodyForMakeCurvesInitializerGetter(InteractionWindow.ActiveWindow, targetBodies, new Set<INominalBody>(CollectionHelper.Collection<INominalBody>(body)), curveOptions.ImprintAsEdges, curveOptions.ExtendIntersections, results, info);
                        // Every initializer is executed; a failure only clears the combined
                        // result.
                        result = initializer.Execute() && result;
                    }
                }
                else if (solidOptions != null)
                {
                    // For solids all tool bodies go to a single command.
                    initializer = OblaLio.Commands.BodyCombineHelper.DoIntersectBodyForMakeSolidsInitializerGetter(InteractionWindow.ActiveWindow, targetBodies, specifiedToolBodies, solidOptions.MakeAllRegions, solidOptions.KeepCutter, options.ExtendIntersections, results, info);
                    result = initializer.Execute();
                }
            }
            else if (toolPlane != null)
            {
                // A transient plane slices the targets rather than intersecting them; the plane
                // evaluation is passed too so the command can refer to it.
                initializer = new SliceBodyByPlaneCommandInitializer(targetBodies, toolPlane.Plane, results, toolEvaluation, info);
                result = initializer.Execute();
            }
            else
            {
                // Any other tool is first expanded to all its instances within the window's root
                // context before tool bodies are taken.
                var toolSelection = ((OblaLio.UserInterface.IHasRootContext)OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext;
                var toolBodiesSelection = OblaLio.Commands.BodyCombineHelper.UpSelectToAllInstances(OblaLio.UserInterface.InteractionWindow.ActiveWindow, toolSelection as OblaLio.UserInterface.IDesignContext, toolBodies, false);
                Set<INominalBody> specifiedToolBodies = OblaLio.Commands.BodyCombineHelper.GetToolBodies(collection, EmptyCollection<IEvaluation>.Default, toolBodiesSelection);
                if (curveOptions != null)
                {
                    result = true;
                    foreach (var body in specifiedToolBodies)
                    {
                        initializer = OblaLio.Commands.BodyCombineHelper.DoIntersectBodyForMakeCurvesInitializerGetter(InteractionWindow.ActiveWindow, targetBodies, new Set<INominalBody>(CollectionHelper.Collection<INominalBody>(body)), curveOptions.ImprintAsEdges, curveOptions.ExtendIntersections, results, info);
                        result = initializer.Execute() && result;
                    }
                }
                else if (solidOptions != null)
                {
                    initializer = OblaLio.Commands.BodyCombineHelper.DoIntersectBodyForMakeSolidsInitializerGetter(InteractionWindow.ActiveWindow, targetBodies, specifiedToolBodies, solidOptions.MakeAllRegions, solidOptions.KeepCutter, options.ExtendIntersections, results, info);
                    result = initializer.Execute();
                }
            }

            return new CombineResult(result, info);
        }

        #endregion
        #region Remove Regions

        /// <summary>
        /// Attempts to remove selected regions.
        /// </summary>
        /// <param name="selection">bodies to remove</param>
        public static CommandResult RemoveRegions(ISelection selection, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var sel = selection.GetEvaluations();
            bool result = false;
            // An empty selection skips the command and reports false rather than throwing.
            if (sel.Any())
            {
                result = new RemoveRegionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, sel, info).Execute();
            }
            return new CommandResult(result);
        }
        #endregion
    }
}
