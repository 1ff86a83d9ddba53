using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// General and miscellaneous functions helpful for working with Component.
    /// </summary>
    [ScriptGeneratorType(typeof (MakeComponentsFromEvalsCommandInitializer))]
    [ScriptGeneratorType(typeof (ActivatePartCommandInitializer))]
    [ScriptGeneratorType(typeof (NewPartCommandInitializer))]
    [ScriptGeneratorType(typeof (MakeIndependentCommandInitializer))]
    [ScriptGeneratorType(typeof (DeleteEmptyComponentsCommandInitializer))]
    [ScriptGeneratorType(typeof (MoveOrCopyObjectCommandInitializer))]
    [ScriptGeneratorType(typeof (InternalizeComponentsCommandInitializer))]
    [ScriptGeneratorType(typeof (FlattenAssemblyCommandInitializer))]
    [ScriptGeneratorType(typeof (ImportComponentGroupsCommandInitializer))]
    [ScriptGeneratorType(typeof (OpenComponentCommandInitializer))]
    public class ComponentHelper
    {
        /// <summary>
        /// Activates the component.
        /// </summary>
        [ScriptGeneratorMethodId(4)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static bool SetActive(ISelection selection, ICommandInfo info = null)
        {
            // The selection must hold at least one component; only the first one is activated and
            // any further items are ignored.
            var component = ((IScriptSelection)selection).Items.OfType<IComponent>().GetFirstMember();
            // Activation works on the part behind the component's content, so the scripting
            // wrapper is removed before the command is built.
            var oldPart = PartGeneral.Unwrap("value", component.Content);
            // Scripts may omit info. A temporary command info stands in so the command always has
            // somewhere to record its changes.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            new ActivatePartCommandInitializer((InteractionWindow.ActiveWindow as IHasRootContext).RootContext, oldPart, info).Execute();
            return true;
        }

        /// <summary>
        /// Activates the component.
        /// </summary>
        public static bool SetActive(IComponent selection, ICommandInfo info = null)
        {
            // Unlike the selection overload, this one passes info through exactly as given, null
            // included, with no temporary substitute.
            var oldPart = PartGeneral.Unwrap("value", selection.Content);
            new ActivatePartCommandInitializer((InteractionWindow.ActiveWindow as IHasRootContext).RootContext, oldPart, info).Execute();
            return true;
        }

        /// <summary>
        /// Activates the root component.
        /// </summary>
        [ScriptGeneratorMethodId(3)]
        public static bool SetRootActive(ICommandInfo info = null)
        {
            // The root part is placed in the active window's context so the activate command gets
            // an in-context part, as it does for a chosen component.
            var root = ContextHelper.ToContext<OblaLio.IPart>(CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow), InteractionWindow.ActiveWindow.Object);
            new ActivatePartCommandInitializer((InteractionWindow.ActiveWindow as IHasRootContext).RootContext, root, info).Execute();
            return true;
        }

        /// <summary>
        /// Returns the currently active component.
        /// </summary>
        public static IComponent GetActive()
        {
            // The active part comes from the active context. When that part is not an occurrence,
            // as with the root part, the method returns null.
            var part = Window.ActiveWindow.ActiveContext.ActivePart;
            var evalPart = PartGeneral.Unwrap("value", part);
            var partOccur = evalPart as OblaLio.IOccurrence;
            if (partOccur != null)
            {
                // The immediate instance is the component occurrence one level up from the active
                // part, not the top of the chain.
                var evalInst = partOccur.ImmediateInstance as OblaLio.IComponent;
                // A concrete Component gets the specific wrapper; any other component
                // implementation falls back to the general wrapper.
                if (evalInst is OblaLio.Component)
                {
                    return Component.Wrap(evalInst);
                }

                return ComponentGeneral.Wrap(evalInst);
            }

            return null;
        }

        /// <summary>
        /// Set the display name of the model the component instance.
        /// Meaning, it sets the name of the item that is represented by this component instance.
        /// </summary>
        public static bool SetName(IComponent inComp, string name)
        {
            // The name is set on the master of the component's source, not on this occurrence.
            // Every instance that shares the same source sees the change.
            IEvaluation instance = ComponentGeneral.Unwrap("value", inComp).Source;
            instance = OblaLio.Occurrence.GetMaster<IEvaluation>(instance);
            // Sources that carry their own name are renamed directly. Anything else gets the name
            // through its linked caption.
            if (instance is OblaLio.IHasName namedInst)
            {
                namedInst.Name = name;
            }
            else
            {
                global::OblaLio.CaptionHelper.SetNameInLinkedCaption(instance, name);
            }

            return true;
        }

        /// <summary>
        /// Set the name of the component instance.
        /// Meaning, it sets the name of the component instance
        /// </summary>
        public static bool SetSuffixName(IComponent inComp, string name)
        {
            // This renames the master component itself rather than the item it represents. It
            // returns false when the master has no name to set.
            if (OblaLio.Occurrence.GetMaster<OblaLio.IComponent>(ComponentGeneral.Unwrap("value", inComp)) is OblaLio.IHasName comp)
            {
                comp.Name = name;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a new component at the root level with a specified name.
        /// </summary>
        /// <seealso cref="MakeIndependent"/>
        /// <seealso cref="PartHelper.SetName(IDocObject, string)"/>
        public static IComponent CreateAtRoot(string name, ICommandInfo info = null)
        {
            // The new part is created in the active document before the component that places it,
            // because the component needs an existing template.
            var part = Part.Create(Window.ActiveWindow.Document, name);
            // The component is always added under the active context's root part, whatever
            // component is currently active.
            var comp = Component.Create((Window.ActiveWindow.ActiveContext.Root as Part), part);

            // Info is only updated when the caller supplied it. The new component is reported as
            // the only created item, with nothing modified or deleted.
            if (comp != null && info !=null)
            {
                var compEval = ComponentGeneral.Unwrap("comp", comp);
                if (compEval != null)
                {
                    info.Update(ListHelper.List<IEvaluation>(compEval), new List<IEvaluation>(), new List<IEvaluation>(), null);
                }
            }
            return comp;

        }

        /// <summary>
        /// Copies the component to the root level.
        /// </summary>
        /// <remarks>
        /// <example>
        /// <code source="Examples\CS\Api.TechSpecific\Assemblies\AssemblyHelperEx.cs" region="CopyToRoot" language="C#" />
        /// <code source="Examples\VB\Api.TechSpecific\Assemblies\AssemblyHelperEx.vb" region="CopyToRoot" language="VB" />
        /// </example>
        /// </remarks>
        public static IComponent CopyToRoot(Component comp)
        {
            // The new root component reuses the template of the given component, so both refer to
            // the same part rather than a copy of it.
            return Component.Create((Window.ActiveWindow.ActiveContext.Root as Part), comp.Template);
        }

        /// <summary>
        /// Creates a new component instance of the component specified.
        /// </summary>
        /// <seealso cref="MoveBodiesToComponent(ISelection, IComponent, bool, ICommandInfo)"/>
        /// <example>
        /// <code source="Examples\CS\Api.TechSpecific\Assemblies\AssemblyHelper.cs" region="CreateAtComponent" language="C#" />
        /// <code source="Examples\VB\Api.TechSpecific\Assemblies\AssemblyHelper.vb" region="CreateAtComponent" language="VB" />
        /// </example>
        public static ComponentCommandResult CreateAtComponent(IComponent comp, string name, ICommandInfo info = null)
        {
            // A temporary info stands in when none is given, so the success flag below depends
            // only on whether the component could be created and unwrapped.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var newPart = Part.Create(Window.ActiveWindow.Document, name);
            // The component is created in the master of the target's content. GetOccurrence then
            // maps it into this particular occurrence, so the caller gets an object in the same
            // context as the component passed in.
            var newComp = Component.Create(comp.Content.Master, newPart).GetOccurrence(comp.Content);
            // This stays false unless the new component exists and could be unwrapped for
            // recording in info; the result reports that flag, not whether Create itself
            // succeeded.
            var commandExceuted = false;
            if (newComp != null && info != null)
            {
                var compEval = ComponentGeneral.Unwrap("comp", newComp);
                if (compEval != null)
                {
                    info.Update(ListHelper.List<IEvaluation>(compEval), new List<IEvaluation>(), new List<IEvaluation>(), null);
                    commandExceuted = true;
                }
            }

            return new ComponentCommandResult(commandExceuted, info);
        }

        /// <summary>
        /// Creates a new component at specified selection.
        /// </summary>
        [ScriptGeneratorMethodId(5)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static ComponentCommandResult CreateNewComponent(ISelection selection, ICommandInfo info = null)
        {
            // Only the first evaluation of the selection decides where the new component goes.
            var body = Selection.SelectionMethods.GetEvaluations(selection).GetFirstMember();
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ComponentCommandResult(new NewPartCommandInitializer(InteractionWindow.ActiveWindow, body, info).Execute(), info);
        }

        /// <summary>
        /// Creates a new component at the root level.
        /// </summary>
        [ScriptGeneratorMethodId(6)]
        public static ComponentCommandResult CreateNewComponent(ICommandInfo info = null)
        {
            // With no selection, the root part in the active window's context is used as the place
            // for the new component.
            var root = ContextHelper.ToContext<OblaLio.IPart>(CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow), InteractionWindow.ActiveWindow.Object);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ComponentCommandResult(new NewPartCommandInitializer(InteractionWindow.ActiveWindow, root, info).Execute(), info);
        }

        /// <summary>
        /// Copies the component to another container.
        /// </summary>
        /// <seealso cref="CreateAtRoot"/>
        public static IComponent CopyToComponent(Component comp, Component newComp)
        {
            // The copy is placed in the master of the source component's content, using the
            // template of the second component.
            return Component.Create(comp.Content.Master, newComp.Template);
        }

        /// <summary>
        /// Moves body into a new component.
        /// </summary>
        [ScriptGeneratorMethodId(2)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static ComponentCommandResult CreateSeparateComponents(ISelection selection, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // True asks the command to give each selected item its own new component.
            // MoveBodiesToComponent passes false for the other mode.
            return new ComponentCommandResult((new MakeComponentsFromEvalsCommandInitializer(InteractionWindow.ActiveWindow, Selection.SelectionMethods.GetEvaluations(selection),
                true, info)).Execute(), info);
        }

        /// <summary>
        /// Move body into its own component.
        /// </summary>
        [ScriptGeneratorMethodId(1)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static ComponentCommandResult MoveBodiesToComponent(ISelection selection, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // False selects the other mode of the same command that CreateSeparateComponents runs
            // with true.
            return new ComponentCommandResult((new MakeComponentsFromEvalsCommandInitializer(InteractionWindow.ActiveWindow, Selection.SelectionMethods.GetEvaluations(selection),
                false, info)).Execute(), info);
        }

        #region MoveBodiesToComponent(...)
        /// <summary>
        /// Moves or copies bodies into the specified component
        /// </summary>
        /// <param name="selections">The selection of the bodies to move or copy</param>
        /// <param name="component">The component to move the bodies to</param>
        /// <param name="copy">Use a copy of the bodies instead of moving the selected bodies</param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <returns>The result of the command</returns>
        [ScriptGeneratorMethodId(10)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("ComponentHelper", "component", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        public static ComponentCommandResult MoveBodiesToComponent(ISelection selections, ISelection component,
            bool copy = false, ICommandInfo info = null)
        {
            // A temporary info stands in when none is given, and it is shared with the overload
            // called below.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // A component in the target selection takes priority. A part is only looked for when
            // no component is present.
            var comp = ((IScriptSelection)component).Items.OfType<IComponent>().FirstOrDefault();
            var commandExceuted = false;
            if (comp != null)
            {
                commandExceuted = MoveBodiesToComponent(selections, comp, copy, info);
                return new ComponentCommandResult(commandExceuted, info);
            }

            var part = ((IScriptSelection)component).Items.OfType<IPart>().FirstOrDefault();
            if (part != null)
            {
                commandExceuted = MoveBodiesToComponent(selections, part, copy, info);
                return new ComponentCommandResult(commandExceuted, info);
            }

            // When the target selection holds neither a component nor a part, nothing runs and the
            // result reports false.
            return new ComponentCommandResult(commandExceuted, info);
        }

        /// <summary>
        /// Internalizes the component's part and all subparts
        /// </summary>
        /// <remarks>Modified 2023R1 to utilize the MasterInstance instead of an Instance</remarks>
        [ScriptGeneratorMethodId(11)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("internalizeAll", "ScriptInternalizeAll")]
        public static ComponentCommandResult InternalizeAll(ISelection selection, bool internalizeAll = true, ICommandInfo info = null)
        {
            // A temporary info stands in when none is given, so the command result always carries
            // an info.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var evals = Selection.SelectionMethods.GetEvaluations(selection);
            // Exactly one evaluation is required. A selection that resolves to zero or to several
            // evaluations throws.
            if (evals.Count != 1)
            {
                throw new ArgumentException("Evaluation empty");
            }

            var evaluations = new List<Tuple<IEvalContext, OblaLio.IPart>>();
            foreach (var evaluation in evals)
            {
                if (evaluation is OblaLio.IPart part)
                {
                    // For a part, the master is internalized, not the occurrence that was
                    // selected. The selection's context is still kept with it.
                    var partToInternalize = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(part);
                    var associatedContext = evaluation.Context;
                    evaluations.Add(new Tuple<IEvalContext, OblaLio.IPart>(associatedContext,partToInternalize));
                }
                else if (evaluation is OblaLio.IComponent comp)
                {
                    // For a component, its source part is used, paired with the context the
                    // component was selected in.
                    var sourcePart = comp.Source;
                    var associatedContext = evaluation.Context;
                    evaluations.Add(new Tuple<IEvalContext, OblaLio.IPart>(associatedContext, sourcePart));
                }
                else
                {
                    // Any other kind of evaluation, for example a body, is rejected with an
                    // exception before the command runs.
                    throw new ArgumentException("Enter a part or component selection");
                }
            }

            return new ComponentCommandResult(new InternalizeComponentsCommandInitializer(evaluations, internalizeAll, info).Execute(), info);
        }

        /// <summary>
        /// Flattens the component's part and all subparts
        /// </summary>
        /// <remarks>Modified 2023R1 to utilize the MasterInstance instead of an Instance</remarks>
        [ScriptGeneratorMethodId(12)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static ComponentCommandResult FlattenAssembly(ISelection selection, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var evals = Selection.SelectionMethods.GetEvaluations(selection);
            // As with InternalizeAll, only a single evaluation is accepted and any other count
            // throws.
            if (evals.Count != 1)
            {
                throw new ArgumentException("Evaluation empty");
            }

            var evaluations = new List<OblaLio.IPart>();
            foreach (var evaluation in evals)
            {
                if (evaluation is OblaLio.IPart part)
                {
                    // Unlike InternalizeAll, the selected part is passed as it is, without
                    // resolving its master or keeping its context.
                    evaluations.Add(part);
                }
                else if (evaluation is OblaLio.IComponent comp)
                {
                    // A component contributes its source part.
                    evaluations.Add(comp.Source);
                }
                else
                {
                    throw new ArgumentException("Enter a part or component selection");
                }
            }

            return new ComponentCommandResult(new FlattenAssemblyCommandInitializer(evaluations, info).Execute(), info);
        }

        /// <summary>
        /// Moves or copies bodies into the specified component
        /// </summary>
        /// <param name="selections">The selection of the bodies to move or copy</param>
        /// <param name="inComp">The component to move the bodies to</param>
        /// <param name="copy">Use a copy of the bodies instead of moving the selected bodies</param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <returns>True, if the operation was sucessful; otherwise, false</returns>
        /// <example>
        /// <code source="Examples\CS\Api.TechSpecific\Assemblies\AssemblyHelper.cs" region="MoveBodiesToComponent" language="C#" />
        /// <code source="Examples\VB\Api.TechSpecific\Assemblies\AssemblyHelper.vb" region="MoveBodiesToComponent" language="VB" />
        /// <code source="Examples\CS\Api.TechSpecific\Assemblies\AssemblyHelper.cs" region="MoveBodiesToPart" language="C#" />
        /// <code source="Examples\VB\Api.TechSpecific\Assemblies\AssemblyHelper.vb" region="MoveBodiesToPart" language="VB" />
        /// </example>
        /// <remarks>Made more specifc from a more generic term Component to Bodies, to better reflect the method. 
        /// Kept this method for backwards compatibility pre 2019.3</remarks>
        public static bool MoveBodiesToComponent(ISelection selections, IComponent inComp, bool copy = false,
            ICommandInfo info = null)
        {
            // An empty selection returns false and runs no command.
            if (!((IScriptSelection)selections).Items.Any()) return false;
            var selectedEvals = new IEvaluation[((IScriptSelection)selections).Items.Count];
            Selection.SelectionMethods.GetEvaluations(selections).CopyTo(selectedEvals, 0);
            var component = ComponentGeneral.Unwrap("value", inComp);
            OblaLio.IPart comp;
            // An occurrence is resolved through its source occurrence, and a plain component
            // through its source. Either way, the master is taken next.
            if (component is OblaLio.IOccurrence)
            {
                comp = component.SourceOccurrence;
            }
            else
            {
                comp = component.Source;
            }

            // The bodies always go to the master part, so every occurrence of that part gets them.
            comp = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(comp);
            return(new MoveOrCopyObjectCommandInitializer(selectedEvals, comp, copy, info)).Execute();
        }

        /// <summary>
        /// Moves or copies bodies into the specified part
        /// </summary>
        /// <param name="selections">The selection of the bodies to move or copy</param>
        /// <param name="copy">Use a copy of the bodies instead of moving the selected bodies</param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <returns>True, if the operation was sucessful; otherwise, false</returns>
        /// <remarks>Made more specifc from a more generic term Component to Bodies, to better reflect the method. 
        /// Kept this method for backwards compatibility pre 2019.3</remarks>
        public static bool MoveBodiesToComponent(ISelection selections, IPart part, bool copy = false, ICommandInfo info = null)
        {
            // An empty selection returns false and runs no command.
            if (!((IScriptSelection)selections).Items.Any()) return false;
            var selectedEvals = new IEvaluation[((IScriptSelection)selections).Items.Count];
            Selection.SelectionMethods.GetEvaluations(selections).CopyTo(selectedEvals, 0);
            // The target part is used as given after unwrapping, with no master lookup, unlike the
            // component overload.
            var targetPart = PartGeneral.Unwrap("value", part);
            return new MoveOrCopyObjectCommandInitializer(selectedEvals, targetPart, copy, info).Execute();
        }

        /// <summary>
        /// Moves bodies into the specified component
        /// </summary>
        /// <param name="docList">The list of DocObject of bodies to move</param>
        /// <param name="inComp">The component to move to</param>
        /// <param name="copy">Use a copy of the bodies instead of moving</param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        /// <returns>True, if the operation was sucessful; otherwise, false</returns>
        /// <example>
        /// <code source="Examples\CS\Api.TechSpecific\Assemblies\AssemblyHelper.cs" region="MoveBodiesToComponentWithDocObjects" language="C#" />
        /// <code source="Examples\VB\Api.TechSpecific\Assemblies\AssemblyHelper.vb" region="MoveBodiesToComponentWithDocObjects" language="VB" />
        /// </example>
        /// <remarks>Made more specifc from a more generic term Component to Bodies, to better reflect the method. 
        /// Kept this method for backwards compatibility pre 2019.3</remarks>
        public static bool MoveBodiesToComponent(IEnumerable<IDocObject> docList, IComponent inComp, bool copy = false,
            ICommandInfo info = null)
        {
            // A null or empty list returns false. Count() enumerates the sequence once here and
            // the loop below enumerates it again.
            if (docList == null || !(docList.Count() >= 1))
            {
                return false;
            }

            IList<IEvaluation> neededBodies = new List<IEvaluation>();
            foreach (var obj in docList)
            {
                // Each object is unwrapped to its design object. Only design bodies are kept, and
                // any other object is skipped without an error.
                var design = DocObject.Unwrap("objects", obj as DocObject);
                if (design is OblaLio.IDesignBody)
                {
                    neededBodies.Add(design);
                }
            }

            // If no design bodies were found, the command still runs, with an empty array.
            var selectedEvals = new IEvaluation[neededBodies.Count];
            neededBodies.CopyTo(selectedEvals, 0);

            // The target is the master of the component's source, so the bodies land in the shared
            // part.
            var comp = ComponentGeneral.Unwrap("value", inComp).Source;
            comp = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(comp);
            return new MoveOrCopyObjectCommandInitializer(selectedEvals, comp, copy, info).Execute();
        }

        /// <summary>
        /// Makes the specified component(s) independent, 
        /// Removing it's direct relation to the containing component that it was a part of.
        /// </summary>
        /// <remarks>Useful for creating a component with a harded path to the underlying part.</remarks>
        /// <seealso cref="CreateAtRoot"/>
        public static void MakeIndependent(IComponent comp, ICommandInfo info = null)
        {
            var neededComp = ComponentGeneral.Unwrap("value", comp);
            // The single component is wrapped in a one-item list because the command takes a list.
            new MakeIndependentCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                new List<OblaLio.IComponent> {neededComp}, info).Execute();
        }

        /// <summary>
        /// Makes the specified components independent,
        /// Removing it's direct relation to the containing component that it was a part of.
        /// </summary>
        /// <remarks>Useful for creating a component with a harded path to the underlying part.</remarks>
        /// <seealso cref="CreateAtRoot"/>
        public static ComponentCommandResult MakeIndependent(ICollection<IComponent> comps, ICommandInfo info = null)
        {
            // With an empty collection, no command runs and the result reports false.
            var commandExecuted = false;

            // Each component runs its own command. The returned flag reflects only the last one,
            // so an earlier failure followed by a success reports true.
            foreach (var comp in comps)
            {
                var neededComp = ComponentGeneral.Unwrap("value", comp);
                commandExecuted =new MakeIndependentCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                    new List<OblaLio.IComponent> {neededComp}, info).Execute();
            }
            return new ComponentCommandResult(commandExecuted, info);
        }

        /// <summary>
        /// Makes the specified components (a selection) independent, 
        /// Removing it's direct relation to the containing component that it was a part of.
        /// </summary>
        /// <remarks>Useful for creating a component with a harded path to the underlying part.</remarks>
        /// <seealso cref="CreateAtRoot"/>
        [ScriptGeneratorMethodId(7)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static ComponentCommandResult MakeIndependent(ISelection selection, ICommandInfo info = null)
        {
            // Items in the selection that are not components are dropped before the collection
            // overload runs.
            return ComponentHelper.MakeIndependent(((IScriptSelection)selection).Items.OfType<IComponent>().ToList(), info);
        }

        /// <summary>
        /// Import component with groups.
        /// </summary>
        /// <param name="comp">The component that will be imported</param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <remarks>
        /// Any position state information of component will be relative to parent.
        /// </remarks>
        public static void ImportComponentGroups(IComponent comp, ICommandInfo info = null)
        {
            var neededComp = ComponentGeneral.Unwrap("value", comp);
            // The component is passed in a one-item list, with the fixed argument "value".
            new ImportComponentGroupsCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                new List<OblaLio.IComponent> { neededComp }, "value", info).Execute();
        }

        /// <summary>
        /// Imports component with groups.
        /// </summary>
        /// <param name="comps">Component to be imported.</param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <remarks>
        /// Any position state information of component will be relative to parent.
        /// </remarks>
        public static ComponentCommandResult ImportComponentGroups(ICollection<IComponent> comps, ICommandInfo info = null)
        {
            // With an empty collection, nothing is imported and the result reports false.
            var commandExecuted = false;

            // There is one command per component, and the result keeps only the flag of the last
            // one.
            foreach (var comp in comps)
            {
                var neededComp = ComponentGeneral.Unwrap("value", comp);
                commandExecuted = new ImportComponentGroupsCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                    new List<OblaLio.IComponent> { neededComp }, "value", info).Execute();
            }
            return new ComponentCommandResult(commandExecuted, info);
        }

        /// <summary>
        /// Import the selected components with groups
        /// </summary>
        /// <param name="selection">The selection of the components to be imported.</param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <remarks>
        /// Any position state information of component will be relative to parent.
        /// </remarks>
        [ScriptGeneratorMethodId(13)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static ComponentCommandResult ImportComponentGroups(ISelection selection, ICommandInfo info = null)
        {
            // Only the components in the selection are imported; other items are filtered out.
            return ComponentHelper.ImportComponentGroups(((IScriptSelection)selection).Items.OfType<IComponent>().ToList(), info);
        }

        /// <summary>
        /// Deletes the components in the document that have no children.
        /// </summary>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <remarks>
        /// The operation can potentially yield undesired results. For instance,
        /// a selection of components that converges into a single Part will result
        /// in the entire selection being deleted, if none of those components contain 
        /// subcomponents. To mitigate this, use the command to delete one Component at a time.
        /// 
        /// Components MUST be selected (such that the active context is the containing part). If a body's
        /// parent component is empty, use ComponentHelper.DeleteEmptyComponents(part, info)
        /// </remarks>
        [ScriptGeneratorMethodId(8)]
        public static void DeleteEmptyComponents(ICommandInfo info = null)
        {
            IEvaluation root;
            // Without an active window, or when no root can be derived from its root context, the
            // method does nothing at all.
            if (InteractionWindow.ActiveWindow != null &&
                DeleteEmptyComponentsCommand.TryGetArguments(InteractionWindow.ActiveWindow.RootContext, out root))
            {
                new DeleteEmptyComponentsCommandInitializer(InteractionWindow.ActiveWindow, root, info).Execute();
            }
        }

        /// <summary>
        /// Deletes the components in the document that have no children.
        /// </summary>
        /// <param name="selection">
        /// The item from which to identify the root of the deletion command.
        /// </param>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        /// <remarks>
        /// The context of the selected item (body or component) will be used to specify the root. Components
        /// underneath that level can be affected (deleted) by this command. This operation immediately deletes 
        /// the empty components. Undo / Redo will work as expected (undo the deletion of the empty parts).
        /// </remarks>
        [ScriptGeneratorMethodId(9)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static void DeleteEmptyComponents(ISelection selection, ICommandInfo info = null)
        {
            // Only the first selected item decides the root. An empty selection gives null, which
            // falls back to the active window's root context.
            DeleteEmptyComponents(((IScriptSelection)selection).Items.FirstOrDefault(), info);
        }

        public static void DeleteEmptyComponents(IDocObject root, ICommandInfo info = null)
        {
            // A null root means the root is worked out from the active window, as in the
            // parameterless overload.
            if (root == null)
            {
                DeleteEmptyComponents(info);
            }
            else
                new DeleteEmptyComponentsCommandInitializer(InteractionWindow.ActiveWindow,
                    WrapperHelper.RemoveWrapper(root), info).Execute();
        }

        /// <summary>
        /// Opens an editable window on the given component. This edits the underlying part.
        /// </summary>
        /// <param name="info">Optional. Command info used to choreograph changes to selection after the command is executed.</param>    
        // Typically, the caller is outside of the command API and needs to refresh the editor / model tree.
        // for example, simply call:
        //    Window.ActiveWindow.Environment.InitContext(Window.ActiveWindow.Document.MainPart);
        [ScriptGeneratorMethodId(14)]
        [SelectionValidationAttribute2("ComponentHelper", "selection", SelectionType.Component, 1, ValidationComparer.Exactly, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult OpenComponentDocument(ISelection selection, ICommandInfo info = null)
        {
            // The validation attribute requires exactly one component, so taking the first member
            // picks that component.
            var component = ((IScriptSelection)selection).Items.OfType<IComponent>().GetFirstMember();
            // The part behind the component's content is what gets opened for editing.
            var createPart = PartGeneral.Unwrap("value", component.Content);

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new CommandResult(new OpenComponentCommandInitializer((InteractionWindow.ActiveWindow as IHasRootContext).RootContext, createPart, info).Execute(), info);
        }

        #endregion
    }
}
