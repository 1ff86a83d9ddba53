/*
 * Exposes static scripting entry points that merge, intersect or strip regions from design bodies
 * and report the outcome as a result object. Each entry point follows the same path: it reads the
 * SelectionValidationAttribute2 entries on the running method, uses them to validate the script
 * selections, supplies a temporary command info if none was given, builds a command through
 * BodyCombineHelper or a command initializer, and wraps the Boolean from Execute. The public
 * Intersect overloads only default the info and funnel into one private Intersect. That private
 * method chooses a command by the kind of the first tool object and by which options subtype was
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    ///   A class used to merge/intersect design bodies.
    /// </summary>
    public class Combine
    {
        /// <summary>
        /// The private constructor stops instantiation, so the class is used only through its
        /// static methods.
        /// </summary>
        private Combine()
        {
        }

        /// <summary>
        /// Merges the target selection bodies with the tool selection bodies.
        /// </summary>
        /// <param name="targetSelection">The target bodies.</param>
        /// <param name="toolSelection">The tool bodies.</param>
        /// <param name="info">The extra command info.</param>
        /// <returns>The command result.</returns>
        [SelectionValidationAttribute2("Combine", "targetSelection", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptBodySelectionError")]
        [SelectionValidationAttribute2("Combine", "toolSelection", SelectionType.Body, 0, default(ValidationComparer), "ScriptSecondarySelection", null, "ScriptBodySelectionError")]
        public static CombineResult Merge(ISelection targetSelection, ISelection toolSelection, ICommandInfo info = null)
        {
            // GetCurrentMethod returns this running overload, so the list holds the two attributes
            // declared on Merge(target, tool, info) and not those of any other overload.
            var validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var evaluations = SelectionValidation.SelectionValid(validations, targetSelection);
            // The same attribute list validates the tool selection too; no parameter name is
            // passed here.
            var evaluations2 = SelectionValidation.SelectionValid(validations, toolSelection);
            // Falls back to a temporary command info from the script object manager when the
            // caller passed none; this instance is handed to the command and returned in the
            // result.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var targetBodies = BodyCombineHelper.GetNominalBodies(evaluations);
            // An empty target set throws before any command is built or executed, so nothing in
            // the document changes on that path.
            if (!targetBodies.Any())
            {
                throw new ArgumentException("No valid target bodies selected");
            }

            // The helper builds the merge command from the active window, the target bodies, the
            // validated tool evaluations and the info; the literal true is passed through
            // unchanged.
            var cmd = BodyCombineHelper.MergeTargetsInitializerGetter(InteractionWindow.ActiveWindow, targetBodies, true, evaluations2, info);

            // Execute reports success as a Boolean, which becomes the success flag of the
            // CombineResult together with the info.
            bool succeeded = cmd.Execute();

            return new CombineResult(succeeded, info);
        }

        /// <summary>
        /// Merges the target selection bodies with the tool selection bodies.
        /// </summary>
        /// <param name="targetSelection">The target bodies.</param>
        /// <param name="info">The extra command info.</param>
        /// <returns>The command result.</returns>
        [SelectionValidationAttribute2("Combine", "targetSelection", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptBodySelectionError")]
        public static CombineResult Merge(ISelection targetSelection, ICommandInfo info = null)
        {
            // Here the list holds only the single target attribute declared on this overload.
            var validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var evaluations = SelectionValidation.SelectionValid(validations, targetSelection);
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var targetBodies = BodyCombineHelper.GetNominalBodies(evaluations);
            if (!targetBodies.Any())
            {
                throw new ArgumentException("No valid target bodies selected");
            }
            // The tool argument is an empty collection, so the helper receives only the target
            // bodies.
            ICollection<OblaLio.IEvaluation> evaluations2 = EmptyCollection<OblaLio.IEvaluation>.Default;
            var cmd = BodyCombineHelper.MergeTargetsInitializerGetter(InteractionWindow.ActiveWindow, targetBodies, true, evaluations2, info);

            bool succeeded = cmd.Execute();

            return new CombineResult(succeeded, info);
        }

        /// <summary>
        /// Intersects the target selection bodies with the tool selection bodies.
        /// </summary>
        /// <param name="target">The target bodies.</param>
        /// <param name="tool">The tool bodies.</param>
        /// <param name="options">The MakeSolids<code>CommandOptions</code>.</param>
        /// <param name="info">The extra command info.</param>
        /// <returns>The command result.</returns>
        /// @throws ArgumentException Thrown if invalid arguments are passed in such as improper options for the selection.
        [SelectionValidationAttribute2("Combine", "target", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptBodySelectionError")]
        [SelectionValidationAttribute2("Combine", "tool", SelectionType.All, 0, default(ValidationComparer), "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CombineResult Intersect(ISelection target, ISelection tool, MakeSolidsOptions options, ICommandInfo info = null)
        {
            // The private overload never defaults info itself, so it is filled in here before the
            // call.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The cast to the base CombineOptions selects the private overload; there, as-casts
            // find out again whether solid or curve options were passed.
            return Intersect(target, tool, (CombineOptions)options, info);
        }

        /// <summary>
        /// Intersects the target selection bodies with the tool selection bodies.
        /// </summary>
        /// <param name="target">The target bodies.</param>
        /// <param name="tool">The tool bodies.</param>
        /// <param name="options">The MakeCurves<code>CommandOptions</code>.</param>
        /// <param name="info">The extra command info.</param>
        /// <returns>The command result.</returns>
        public static CombineResult Intersect(ISelection target, ISelection tool, MakeCurvesOptions options, ICommandInfo info = null)
        {
            // Same defaulting as the solid-options overload, for the same reason.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return Intersect(target, tool, (CombineOptions)options, info);
        }

        /// <summary>
        /// Intersects the target selection bodies with the tool selection bodies.
        /// </summary>
        /// <param name="target">The target bodies.</param>
        /// <param name="tool">The tool bodies.</param>
        /// <param name="options">The commandOptions.</param>
        /// <param name="info">The extra command info.</param>
        /// <returns>The command result.</returns>
        [SelectionValidationAttribute2("Combine", "target", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptBodySelectionError")]
        [SelectionValidationAttribute2("Combine", "tool", SelectionType.All, 0, default(ValidationComparer), "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        private static CombineResult Intersect(ISelection target, ISelection tool, CombineOptions options, ICommandInfo info = null)
        {
            var validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            // The name passed matches the parameter named in one of this method's attributes,
            // where target is declared as Body and tool as All.
            var evaluations = SelectionValidation.SelectionValid(validations, target, "target");
            var evaluations2 = SelectionValidation.SelectionValid(validations, tool, "tool");

            ICollection<INominalBody> targetBodies = BodyCombineHelper.GetNominalBodies(evaluations);
            // Like Merge, an empty target set throws before any command runs.
            if (!targetBodies.Any())
            {
                throw new ArgumentException("No valid target bodies selected");
            }

            // Stays false on any branch that runs no command, for example a component or other
            // tool with options that are neither curve nor solid options.
            bool success = false;
            // Copies the target bodies into an IEvaluation collection because GetToolBodies takes
            // evaluations rather than nominal bodies.
            Collection<IEvaluation> temp = new Collection<IEvaluation>();

            foreach (INominalBody nb in targetBodies)
            {
                temp.Add(nb);
            }

            var toolObjs = evaluations2;
            // Only the first tool member decides which branch runs. If it is a datum, the datum
            // branch runs and every datum in the tool set is gathered, while non-datum members are
            // dropped by the filter.
            var toolObj = toolObjs.GetFirstMember();
            OblaLio.IDatum targetPlane = toolObj as OblaLio.IDatum;
            OblaLio.IComponent component = toolObj as OblaLio.IComponent;
            TransientPlane transientPlane = toolObj as TransientPlane;
            // One CommandResults instance is shared by every command built below, so in the
            // per-body curve loops all of them write into the same object.
            OblaLio.CommandResults result = new OblaLio.CommandResults();

            IHasExecutableCommand command = null;
            MakeCurvesOptions makeCurvesOptions = options as MakeCurvesOptions;
            MakeSolidsOptions makeSolidsOptions = options as MakeSolidsOptions;
            // The checks run in a fixed order: datum, then component, then transient plane, then
            // any other object.
            if (targetPlane != null)
            {
                Set<OblaLio.IDatum> targetPlanes = new Set<OblaLio.IDatum>(Walk.Filter<OblaLio.IDatum>(toolObjs
                                                                               ));
                // With curve options the first flag is true and the second follows ImprintAsEdges;
                // with solid options or null options both flags are false.
                command = BodyCombineHelper.DoIntersectDatumInitializerGetter(
                    InteractionWindow.ActiveWindow, targetBodies, targetPlanes, makeCurvesOptions != null, makeCurvesOptions != null && makeCurvesOptions.ImprintAsEdges, result, info
                    );
                success = command.Execute();
            }
            else if (component != null)
            {
                //get the possibly nested tool body and start up command
                List<IEvaluation> toolBodies = component.SourceOccurrence.WalkAllBodies.Cast<IEvaluation>().ToList();

                // Tool bodies come from every body the component's source occurrence walks,
                // including nested ones, filtered against the targets in temp.
                Set<INominalBody> realToolBodies = BodyCombineHelper.GetToolBodies(temp, EmptyCollection<IEvaluation>.Default, toolBodies);

                // For curves, each tool body runs as its own command. Success is the AND of all of
                // them, and every Execute runs even after one has failed. An empty tool set counts
                // as success.
                if (makeCurvesOptions != null)
                {
                    success = true;
                    foreach (INominalBody toolBody in realToolBodies)
                    {
                        command = BodyCombineHelper.DoIntersectBodyForMakeCurvesInitializerGetter(InteractionWindow.ActiveWindow,
                                                                                                    targetBodies,
                                                                                                    new Set<INominalBody>(CollectionHelper.Collection(toolBody)),
                                                                                                    makeCurvesOptions.ImprintAsEdges,
                                                                                                    makeCurvesOptions.ExtendIntersections,
                                                                                                    result, info
                                                                                                    );
                        success = command.Execute() && success;
                    }
                }
                else if (makeSolidsOptions != null)
                {
                    // All tool bodies go into a single command; ExtendIntersections is read
                    // through the base options, which is the same object as makeSolidsOptions.
                    command = BodyCombineHelper.DoIntersectBodyForMakeSolidsInitializerGetter(InteractionWindow.ActiveWindow,
                                                                                                targetBodies,
                                                                                                realToolBodies,
                                                                                                makeSolidsOptions.MakeAllRegions,
                                                                                                makeSolidsOptions.KeepCutter,
                                                                                                options.ExtendIntersections,
                                                                                                result, info
                                                                                                );
                    success = command.Execute();
                }
            }
            else if (transientPlane != null)
            {
                // A transient plane slices the targets by its Plane; no options are consulted, and
                // the tool object itself is also given to the initializer.
                command = new SliceBodyByPlaneCommandInitializer(targetBodies, transientPlane.Plane, result, toolObj, info);
                success = command.Execute();
            }
            else
            {
                // Any other tool selection is first up-selected to all its instances within the
                // active window's root design context, and only then reduced to tool bodies.
                ICollection<IEvaluation> instances = BodyCombineHelper.UpSelectToAllInstances(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext as OblaLio.UserInterface.IDesignContext, evaluations2, false);
                Set<INominalBody> realToolBodies = BodyCombineHelper.GetToolBodies(temp, EmptyCollection<IEvaluation>.Default, instances);

                // Curve options use the same per-tool-body loop and AND-combined success as the
                // component branch.
                if (makeCurvesOptions != null)
                {
                    success = true;
                    foreach (INominalBody toolBody in realToolBodies)
                    {
                        command = BodyCombineHelper.DoIntersectBodyForMakeCurvesInitializerGetter(InteractionWindow.ActiveWindow,
                                                                                                    targetBodies,
                                                                                                    new Set<INominalBody>(CollectionHelper.Collection(toolBody)),
                                                                                                    makeCurvesOptions.ImprintAsEdges,
                                                                                                    makeCurvesOptions.ExtendIntersections,
                                                                                                    result, info
                                                                                                    );
                        success = command.Execute() && success;
                    }
                }
                else if (makeSolidsOptions != null)
                {
                    // Solid options again use one command for the whole tool set, built just as in
                    // the component branch.
                    command = BodyCombineHelper.DoIntersectBodyForMakeSolidsInitializerGetter(InteractionWindow.ActiveWindow,
                                                                                                targetBodies,
                                                                                                realToolBodies,
                                                                                                makeSolidsOptions.MakeAllRegions,
                                                                                                makeSolidsOptions.KeepCutter,
                                                                                                options.ExtendIntersections,
                                                                                                result, info
                                                                                                );
                    success = command.Execute();
                }
            }

            // The success flag reflects whichever branch ran, and the info passed in is returned
            // with it.
            return new CombineResult(success, info);
        }

        /// <summary>
        /// Removes the regions in this body that are not connected to tool.
        /// </summary>
        /// <param name="selection">The selection of bodies to remove regions.</param>
        /// <param name="info">The extra command info.</param>
        /// <returns>The command result.</returns>
        [SelectionValidationAttribute2("Combine", "selection", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptBodySelectionError")]
        public static CommandResult RemoveRegions(ISelection selection, ICommandInfo info = null)
        {
            // The list holds only the selection attribute declared on RemoveRegions.
            var validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var evaluations = SelectionValidation.SelectionValid(validations, selection);
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            bool success = false;
            // An empty validated selection skips the command, and the result reports failure
            // without touching the document.
            if (evaluations.Any())
            {
                // The validated evaluations go straight to the initializer without first being
                // reduced to nominal bodies.
                success = new RemoveRegionCommandInitializer(InteractionWindow.ActiveWindow, evaluations, info).Execute();
            }
            // Unlike the merge and intersect methods, the result carries only the success flag and
            // not the command info.
            return new CommandResult(success);
        }
    }
}
