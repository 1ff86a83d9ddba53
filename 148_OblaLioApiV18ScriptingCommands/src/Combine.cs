using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Exposes scripting commands under the Combine feature
    /// </summary>
    public class Combine
    {
        //Cannot construct static class
        private Combine() {}

        /// <summary>
        /// Combines the target with the tool.
        /// </summary>
        /// <param name="targetSelection">Selection of all <see cref="Body"/> objects to act as target bodies.</param>
        ///<param name="toolSelection">Selection of all <see cref="Body"/> objects to act as tool bodies.</param>
        /// <param name="info">Defaulted to null.</param>
        [SelectionValidation("Combine", "targetSelection", "Select Bodies to merge", SelectionType.Body, SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The Merge command must include at least one Body selection")]
        [SelectionValidation("Combine", "toolSelection", "Select Bodies to merge", SelectionType.Body, SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The Merge command must include at least one Body selection")]
        public static OblaLio.Api.V18.Scripting.Commands.CommandResults.CombineResult Merge(OblaLio.Api.V18.Scripting.Selection.ISelection targetSelection, OblaLio.Api.V18.Scripting.Selection.ISelection toolSelection,ICommandInfo info = null)
        {
            // GetCurrentMethod returns this overload, so only the two validation attributes
            // declared on it are read; copying this block into another method picks up that
            // method's attributes instead.
            MethodBase method = MethodBase.GetCurrentMethod();
            List<SelectionValidationAttribute> selectionValidations = method.GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // The same attribute list checks both selections, and no parameter name is passed here
            // as it is in Intersect, so each selection is checked against both rules.
            ICollection<IEvaluation> validTargetSelection = SelectionValidation.SelectionValid(selectionValidations,targetSelection);
            ICollection<IEvaluation> validToolSelection = SelectionValidation.SelectionValid(selectionValidations, toolSelection);
            // Every command and the returned CombineResult share one info object, so a temporary
            // one is made when the caller gives none.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<INominalBody> nominalBodies = BodyCombineHelper.GetNominalBodies(validTargetSelection);
            // Only nominal bodies can be targets; a selection that passes validation but holds
            // none of them fails here, before any command is built.
            if(!nominalBodies.Any())
            {
                throw new ArgumentException("No valid target bodies selected");
            }
            // The active window is read at call time, so the merge acts on whatever window is
            // active when the script runs.
            CommandInitializer initializer = BodyCombineHelper.MergeTargetsInitializerGetter(InteractionWindow.ActiveWindow, nominalBodies, true, validToolSelection, info);
            
            return new CombineResult(initializer.Execute(),info);
        }

        /// <summary>
        /// Combines the bodies in the target selection without any tools.
        /// </summary>
        /// <param name="targetSelection">Selection of all <see cref="Body"/> objects to act as target bodies.</param>
        /// <param name="info">Defaulted to null.</param>
        [SelectionValidation("Combine", "targetSelection", "Select Bodies to combine", SelectionType.Body, SelectionCardinality.AtLeastTwo, ValidationComparer.Equal, "The Merge command must include at least two Body selections")]
        public static OblaLio.Api.V18.Scripting.Commands.CommandResults.CombineResult Merge(OblaLio.Api.V18.Scripting.Selection.ISelection targetSelection, ICommandInfo info = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            List<SelectionValidationAttribute> selectionValidations = method.GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // This overload carries a single rule that needs at least two bodies, because merging
            // with no tools only combines the targets with each other.
            ICollection<IEvaluation> validTargetSelection = SelectionValidation.SelectionValid(selectionValidations,targetSelection);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<INominalBody> nominalBodies = BodyCombineHelper.GetNominalBodies(validTargetSelection);

            if(!nominalBodies.Any())
            {
                throw new ArgumentException("No valid target bodies selected");
            }
            // An empty tool collection, not null, tells the merge helper that there are no tools.
            ICollection<IEvaluation> validToolSelection = EmptyCollection<IEvaluation>.Default;
            CommandInitializer initializer = BodyCombineHelper.MergeTargetsInitializerGetter(InteractionWindow.ActiveWindow, nominalBodies, true, validToolSelection, info);
            return new CombineResult(initializer.Execute(), info);
        }

        /// <summary>
        /// Creates a new Intersect command.
        /// </summary>
        /// <param name="target">All Body object to intersect with the tool selection.</param>
        /// <param name="tool">All Body, Part, Component, Plane or Datum line objects or Mesh to intersect with the target.</param>
        /// <param name="options">Options for the intersect command, used to determine whether the boolean will create curves or solids.</param>
        /// <param name="info">Defaulted to null.</param>
        [SelectionValidation("Combine", "target", "Select Bodies to intersect", SelectionType.Body, SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The Intersect command must include a Body selection")]
        [SelectionValidation("Combine", "tool", "Select Bodies to intersect", SelectionType.Any, SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The Intersect command must include a Body selection")]
        public static OblaLio.Api.V18.Scripting.Commands.CommandResults.CombineResult Intersect(OblaLio.Api.V18.Scripting.Selection.ISelection target,OblaLio.Api.V18.Scripting.Selection.ISelection tool, MakeSolidsOptions options, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Both public overloads meet in the private CombineOptions overload; the type of
            // options decides later whether curves or solids are made.
            return Intersect(target, tool, (CombineOptions)options, info);
        }


        /// <summary>
        /// Creates a new Intersect command.
        /// </summary>
        /// <param name="target">All Body object to intersect with the tool selection.</param>
        /// <param name="tool">All Body, Part, Component, Plane or Datum line objects or Mesh to intersect with the target.</param>
        /// <param name="options">Options for the intersect command, used to determine whether the boolean will create curves or solids.</param>
        /// <param name="info">Defaulted to null.</param>
        public static OblaLio.Api.V18.Scripting.Commands.CommandResults.CombineResult Intersect(OblaLio.Api.V18.Scripting.Selection.ISelection target, OblaLio.Api.V18.Scripting.Selection.ISelection tool, MakeCurvesOptions options, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Casting up to CombineOptions keeps the MakeCurvesOptions type, which the private
            // overload recovers with an as-cast.
            return Intersect(target, tool, (CombineOptions)options, info);
        }

        /// <summary>
        /// Creates a new Intersect command.
        /// </summary>
        /// <param name="target">All Body object to intersect with the tool selection.</param>
        /// <param name="tool">All Body, Part, Component, Plane or Datum line objects or Mesh to intersect with the target.</param>
        /// <param name="options">Options for the intersect command, used to determine whether the boolean will create curves or solids.</param>
        /// <param name="info">Defaulted to null.</param>
        [SelectionValidation("Combine", "target", "Select Bodies to intersect", SelectionType.Body, SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The Intersect command must include a Body selection")]
        [SelectionValidation("Combine", "tool", "Select Bodies to intersect", SelectionType.Any, SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The Intersect command must include a Body selection")]
        private static OblaLio.Api.V18.Scripting.Commands.CommandResults.CombineResult Intersect(OblaLio.Api.V18.Scripting.Selection.ISelection target, OblaLio.Api.V18.Scripting.Selection.ISelection tool, CombineOptions options, ICommandInfo info = null)
        {
            // This private overload carries its own attributes because GetCurrentMethod reads them
            // from here, not from the public overload that called it.
            MethodBase method = MethodBase.GetCurrentMethod();
            List<SelectionValidationAttribute> selectionValidations = method.GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // Passing the parameter name limits each check to the attribute declared for that
            // name, so tools may be of any type while targets must be bodies.
            ICollection<IEvaluation> validTargetSelection = SelectionValidation.SelectionValid(selectionValidations,target,"target");
            ICollection<IEvaluation> validToolSelection = SelectionValidation.SelectionValid(selectionValidations,tool,"tool");
            
            ICollection<INominalBody> nominalBodies = BodyCombineHelper.GetNominalBodies(validTargetSelection);
            if(!nominalBodies.Any())
            {
                throw new ArgumentException("No valid target bodies selected");
            }
            // The nominal bodies are copied into an IEvaluation collection because GetToolBodies
            // takes evaluations, not INominalBody.
            Collection<IEvaluation> nominalTargets = new Collection<IEvaluation>();
            bool executed = false;
            foreach(INominalBody body in nominalBodies)
            {
                nominalTargets.Add(body);
            }

            ICollection<IEvaluation> tools = validToolSelection;
            // Only the first tool decides which branch runs; a mixed selection of datums and
            // bodies is handled entirely by the branch for its first member.
            IEvaluation firstTool = tools.GetFirstMember();
            IDatum line = firstTool as IDatum;
            OblaLio.IComponent component = firstTool as OblaLio.IComponent;
            TransientPlane projectFace = firstTool as TransientPlane;
            OblaLio.CommandResults results = new OblaLio.CommandResults();
            IHasExecutableCommand commandInit = null;
            MakeCurvesOptions curvesOptions = options as MakeCurvesOptions;
            MakeSolidsOptions solidsOptions = options as MakeSolidsOptions;
            // Making curves is requested exactly when curvesOptions is non-null, and
            // ImprintAsEdges is read only in that case.
            if(line != null)
            {
                Set<IDatum> toolDatums = new Set<IDatum>(tools.Filter<IDatum>());
                commandInit = BodyCombineHelper.DoIntersectDatumInitializerGetter(InteractionWindow.ActiveWindow, nominalBodies, toolDatums, curvesOptions != null, curvesOptions != null && curvesOptions.ImprintAsEdges, results, info);
                executed = commandInit.Execute();
            }
            else if(component != null)
            {
                // A component tool is replaced by every body in its source part; the cast assumes
                // SourceOccurrence is an IPart and throws otherwise.
                ICollection<IEvaluation> all = ((OblaLio.IPart)component.SourceOccurrence).WalkAllBodies.Cast<IEvaluation>().ToList();

                // Targets are passed in so GetToolBodies can relate tool bodies to them; the empty
                // middle argument stands in for a second group of evaluations.
                Set<INominalBody> toolBodies = BodyCombineHelper.GetToolBodies(nominalTargets,EmptyCollection<IEvaluation>.Default,all);
                // With neither option type set, nothing runs and executed stays false.
                if(curvesOptions != null)
                {
                    // Starts true so the and-chain below reports success only if every per-tool
                    // command succeeds; every Execute still runs after a failure.
                    executed = true;
                    foreach(INominalBody toolBody in toolBodies)
                    {
                        // Curves are made against one tool body at a time, so each tool gets its
                        // own command, all writing into the same results.
                        Set<INominalBody> toolBodiesSet =new Set<INominalBody>(CollectionHelper.Collection(toolBody));
                        commandInit = BodyCombineHelper.DoIntersectBodyForMakeCurvesInitializerGetter(InteractionWindow.ActiveWindow, nominalBodies, toolBodiesSet, curvesOptions.ImprintAsEdges, curvesOptions.ExtendIntersections, results, info);
                        executed = commandInit.Execute() && executed;
                    }
                }
                else if(solidsOptions != null)
                {
                    // Solids are made in one command with all tool bodies together, unlike the
                    // per-tool loop for curves.
                    commandInit = BodyCombineHelper.DoIntersectBodyForMakeSolidsInitializerGetter(InteractionWindow.ActiveWindow, nominalBodies, toolBodies, solidsOptions.MakeAllRegions, solidsOptions.KeepCutter, options.ExtendIntersections,
                        results, info);
                    executed = commandInit.Execute();

                }
            }
            else if(projectFace != null)
            {
                // A transient plane slices the targets; the options are ignored on this path.
                commandInit = new SliceBodyByPlaneCommandInitializer(nominalBodies, projectFace.Plane, results, firstTool, info);
                executed = commandInit.Execute();
            }
            else
            {
                // The tools are widened to every instance of the selected bodies in the active
                // window's design context before tool bodies are taken from them.
                ICollection<IEvaluation> selectedBodies = BodyCombineHelper.UpSelectToAllInstances(
                    InteractionWindow.ActiveWindow,
                    ((IHasRootContext) InteractionWindow.ActiveWindow).RootContext as IDesignContext,
                    tools, false);

                Set<INominalBody> toolBodies = BodyCombineHelper.GetToolBodies(nominalTargets, EmptyCollection<IEvaluation>.Default, selectedBodies);
                if(curvesOptions != null)
                {
                    executed = true;
                    foreach(INominalBody toolBody in toolBodies)
                    {
                        Set<INominalBody> toolBodiesSet =new Set<INominalBody>(CollectionHelper.Collection(toolBody));
                        commandInit = BodyCombineHelper.DoIntersectBodyForMakeCurvesInitializerGetter(InteractionWindow.ActiveWindow, nominalBodies, toolBodiesSet, curvesOptions.ImprintAsEdges, curvesOptions.ExtendIntersections,results, info);
                        executed = commandInit.Execute() && executed;
                    }
                }
                else if(solidsOptions != null)
                {
                    commandInit = BodyCombineHelper.DoIntersectBodyForMakeSolidsInitializerGetter(InteractionWindow.ActiveWindow, nominalBodies, toolBodies, solidsOptions.MakeAllRegions, solidsOptions.KeepCutter, options.ExtendIntersections, 
                        results, info);
                    executed = commandInit.Execute();
                
                }
            }
            // The success flag is returned with info; the results collection filled by the
            // commands is not passed back here.
            return new CombineResult(executed, info);
        }


        /// <summary>
        /// Attempts to remove regions from an existing body.
        /// </summary>
        /// <param name="selection">Selection of <see cref="Body"/> objects.</param>
        /// <param name="info">Default to null.</param>
        [SelectionValidation("Combine", "selection", "Select Bodies to combine", SelectionType.Body, SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The RemoveRegions command must include a Body selection")]
        public static OblaLio.Api.V18.Scripting.Commands.CommandResults.CommandResult RemoveRegions(OblaLio.Api.V18.Scripting.Selection.ISelection selection, ICommandInfo info = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            List<SelectionValidationAttribute> selectionValidations = method.GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<IEvaluation> validSelection = SelectionValidation.SelectionValid(selectionValidations, selection);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            bool ans = false;
            // An empty valid selection skips the command and returns false instead of throwing.
            if(validSelection.Any())
            {
                CommandInitializer commandInit = new RemoveRegionCommandInitializer(InteractionWindow.ActiveWindow, validSelection, info);
                ans = commandInit.Execute();
            }

            return new CommandResult(ans);
        }
    }
}
