/*
 * Exposes component and part operations to scripts: activating parts, reading the active
 * component, naming, creating and copying components, moving or copying bodies into a component or
 * part, making components independent and deleting empty components. Most methods unwrap the
 * scripting wrappers into internal OblaLio objects and run a command initializer against the
 * active interaction window. They return its Execute result, often wrapped in a
 * ComponentCommandResult together with the ICommandInfo used. Several methods replace a missing
 * ICommandInfo with a temporary one from the current session's script object manager; others pass
 * a null info straight to the command. Each generator-tagged method carries a distinct
 * ScriptGeneratorMethodId from 1 to 10.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Each initializer type listed here is one that the methods below construct and execute.
    /// </summary>
    [ScriptGeneratorType(typeof(MakeComponentsFromEvalsCommandInitializer))]
    [ScriptGeneratorType(typeof(ActivatePartCommandInitializer))]
    [ScriptGeneratorType(typeof(NewPartCommandInitializer))]
    [ScriptGeneratorType(typeof(MakeIndependentCommandInitializer))]
    [ScriptGeneratorType(typeof(DeleteEmptyComponentsCommandInitializer))]
    [ScriptGeneratorType(typeof(MoveOrCopyObjectCommandInitializer))]
    public class ComponentHelper
    {


        #region Helper methods and attribues for Scripting

        #region generator methods

        /// <summary>
        /// Activates the part behind the first component in the selection: the component's Content
        /// is unwrapped to an internal part and activated in the active window's root context. A
        /// missing info is replaced with a temporary one first, and the method returns true
        /// whatever the command does.
        /// </summary>
        [ScriptGeneratorMethodId(4)]
        public static bool SetActive(ISelection selection, ICommandInfo info = null)
        {
            var comp = selection.GetItems<IComponent>().GetFirstMember();
            var part = PartGeneral.Unwrap("value", comp.Content);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            new ActivatePartCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                part,
                info)
                .Execute();

            return true;
        }

        /// <summary>
        /// Same activation for a component given directly, but a null info goes to the command
        /// unchanged and no temporary info is created.
        /// </summary>
        public static bool SetActive(IComponent selection, ICommandInfo info = null)
        {
            OblaLio.IPart part = PartGeneral.Unwrap("value", selection.Content);
            new ActivatePartCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                part,
                info)
                .Execute();

            return true;
        }
        /// <summary>
        /// Activates the top-level part: the window's root part is placed in the context of the
        /// window's Object before going to the activation command. Returns true regardless of the
        /// command's outcome.
        /// </summary>
        [ScriptGeneratorMethodId(3)]
        public static bool SetRootActive(ICommandInfo info = null)
        {
            var rootPart = InteractionWindow.ActiveWindow.GetRootPart();
            var part = rootPart.ToContext<OblaLio.IPart>(InteractionWindow.ActiveWindow.Object);
            new ActivatePartCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                part,
                info)
                .Execute();
            return true;
        }

        /// <summary>
        /// Reads through Window.ActiveWindow rather than InteractionWindow. The active part yields
        /// a component only when it is an occurrence; its immediate instance is wrapped as
        /// Component when it is a concrete OblaLio.Component and as ComponentGeneral otherwise. Any
        /// other active part gives null.
        /// </summary>
        public static IComponent GetActive()
        {
            var act = Window.ActiveWindow.ActiveContext.ActivePart;
            var comp = PartGeneral.Unwrap("value", act);
            if (comp is OblaLio.IOccurrence)
            {
                var inst = (comp as OblaLio.IOccurrence).ImmediateInstance as OblaLio.IComponent;
                return inst is OblaLio.Component ? Component.Wrap(inst) : ComponentGeneral.Wrap(inst);
            }
            return null;
        }
        public static bool SetName(IComponent inComp, string name)
        {
            // Names the master of the component's Source. When that master cannot hold a name, the
            // name goes into its linked caption for all caption types instead, so the method
            // reports true in both cases.
            OblaLio.IEvaluation ev = ComponentGeneral.Unwrap("value", inComp).Source;
            ev = OblaLio.Occurrence.GetMaster(ev);
            if (ev is OblaLio.IHasName)
            {
                (ev as OblaLio.IHasName).Name = name;
                return true;
            }
            OblaLio.CaptionHelper.SetNameInLinkedCaption(ev, name, OblaLio.CaptionType.All);
            return true;
        }

        public static bool SetSuffixName(IComponent inComp, string name)
        {
            // Unlike SetName, this resolves the master of the unwrapped component itself, not of
            // its Source. It has no caption fallback: a master without IHasName returns false.
            var ev = OblaLio.Occurrence.GetMaster(ComponentGeneral.Unwrap("value", inComp));
            if (ev is OblaLio.IHasName)
            {
                (ev as OblaLio.IHasName).Name = name;
                return true;
            }
            return false;
        }

        public static IComponent CreateAtRoot(string name, ICommandInfo info = null)
        {
            // Creates a new named part in the active document and places a component of it under
            // the active context's root. The new component is recorded on info, as the first list
            // with two empty lists, only when the caller supplies info; no temporary info is
            // created here.
            var createdPart = Part.Create(Window.ActiveWindow.Document, name);
            var createdComponent = Component.Create(Window.ActiveWindow.ActiveContext.Root as Part, createdPart);
            if (createdComponent != null && info != null)
            {
                OblaLio.IEvaluation outComp = ComponentGeneral.Unwrap("comp", createdComponent);
                if (outComp != null)
                {
                    info.Update(outComp.List(), new List<IEvaluation>(), new List<IEvaluation>(), null);
                }
            }

            return createdComponent;
        }

        public static IComponent CopyToRoot(Component comp)
        {
            // No new part is made: the new root component reuses the given component's Template.
            var createdComponent = Component.Create(Window.ActiveWindow.ActiveContext.Root as Part, comp.Template);
            return createdComponent;
        }

        public static ComponentCommandResult CreateAtComponent(IComponent comp, string name, ICommandInfo info = null)
        {
            // The new part becomes a component in the master of comp's content and is then mapped
            // with GetOccurrence to its occurrence within comp's own content; that occurrence is
            // what gets recorded in info. The result is true only when the occurrence unwraps to
            // an evaluation and info is updated; the component itself is not returned.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var createdPart = Part.Create(Window.ActiveWindow.Document, name);
            IComponent createdComponent = Component.Create(comp.Content.Master, createdPart).GetOccurrence(comp.Content);
            var res = false;

            if (createdComponent != null && info != null)
            {
                OblaLio.IEvaluation outComp = ComponentGeneral.Unwrap("comp", createdComponent);
                if (outComp != null)
                {
                    info.Update(outComp.List(), new List<IEvaluation>(), new List<IEvaluation>(), null);
                    res = true;
                }
            }
            return new ComponentCommandResult(res, info);
        }

        [ScriptGeneratorMethodId(5)]
        public static ComponentCommandResult CreateNewComponent(ISelection selection, ICommandInfo info = null)
        {
            // Only the first evaluation of the selection is used as the place for the new part,
            // and the command's Execute result becomes the success flag.
            var eval = selection.GetEvaluations().GetFirstMember();
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ComponentCommandResult(new NewPartCommandInitializer(
                InteractionWindow.ActiveWindow,
                eval,
                info)
                .Execute(),
                info);
        }

        [ScriptGeneratorMethodId(6)]
        public static ComponentCommandResult CreateNewComponent(ICommandInfo info = null)
        {
            // Same command, with the root part (set in the window's Object context) as the parent.
            var rootPart = InteractionWindow.ActiveWindow.GetRootPart();
            var part = rootPart.ToContext<OblaLio.IPart>(InteractionWindow.ActiveWindow.Object);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ComponentCommandResult(new NewPartCommandInitializer(
                InteractionWindow.ActiveWindow,
                part,
                info)
                .Execute(), 
                info);
        }

        public static IComponent CopyToComponent(Component comp, Component newComp)
        {
            // Adds a component of newComp's Template under the master of comp's content, without
            // creating a new part.
            var createdComponent = Component.Create(comp.Content.Master, newComp.Template);
            return createdComponent;
        }
        [ScriptGeneratorMethodId(2)]
        public static ComponentCommandResult CreateSeparateComponents(ISelection selection, ICommandInfo info = null)
        {
            // CreateSeparateComponents and the single-selection MoveBodiesToComponent run the same
            // command on all selected evaluations. They differ only in the flag passed: true here,
            // false there.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ComponentCommandResult(
                new MakeComponentsFromEvalsCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    selection.GetEvaluations(),
                    true,
                    info)
                    .Execute(),
                    info);
        }

        [ScriptGeneratorMethodId(1)]
        public static ComponentCommandResult MoveBodiesToComponent(ISelection selection, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new ComponentCommandResult(new MakeComponentsFromEvalsCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    selection.GetEvaluations(),
                    false,
                    info)
                .Execute(), info);
        }

        [ScriptGeneratorMethodId(10)]
        public static ComponentCommandResult MoveBodiesToComponent(ISelection selections, ISelection component, bool copy = false, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The first component among the target items is preferred; the first part is used only
            // when no component exists. If neither exists, the result is false with the info still
            // attached.
            var comp = component.Items.OfType<IComponent>().FirstOrDefault();
            var res = false;
            if (comp != null)
            {
                res = MoveBodiesToComponent(selections, comp, copy, info);
                return new ComponentCommandResult(res, info);
            }
            var part = component.Items.OfType<IPart>().FirstOrDefault();
            if (part != null)
            {
                res = MoveBodiesToComponent(selections, part, copy, info);                
            }
            return new ComponentCommandResult(res, info); ;
        }

        public static bool MoveBodiesToComponent(ISelection selections, IComponent inComp, bool copy = false, ICommandInfo info = null)
        {
            // An empty selection returns false before any command runs. The array is sized from
            // Items.Count and filled from GetEvaluations, so the evaluations must not outnumber
            // the items, or CopyTo throws.
            if (!selections.Items.Any())
            {
                return false;
            }
            var singleEval = new IEvaluation[selections.Items.Count];
            selections.GetEvaluations().CopyTo(singleEval, 0);
            var comp = ComponentGeneral.Unwrap("value", inComp);
            OblaLio.IPart part;
            // The destination is the source occurrence for an occurrence and the Source otherwise.
            // Either way its master is taken, so the bodies land in the master part.
            if (comp is OblaLio.IOccurrence)
            {
                part = comp.SourceOccurrence;
            }
            else
            {
                part = comp.Source;
            }
            part = OblaLio.Occurrence.GetMaster(part);
            return new MoveOrCopyObjectCommandInitializer(singleEval, part, copy, info).Execute();
        }

        public static bool MoveBodiesToComponent(ISelection selections, IPart part, bool copy = false, ICommandInfo info = null)
        {
            if (!selections.Items.Any())
            {
                return false;
            }
            var singleEval = new IEvaluation[selections.Items.Count];
            selections.GetEvaluations().CopyTo(singleEval, 0);

            // Here the unwrapped part is used as given, without resolving a master.
            var p = PartGeneral.Unwrap("value", part);
            return new MoveOrCopyObjectCommandInitializer(singleEval, p, copy, info).Execute();
        }

        public static bool MoveBodiesToComponent(IEnumerable<IDocObject> docList, IComponent inComp, bool copy = false, ICommandInfo info = null)
        {
            if (docList == null || !docList.Any())
            {
                return false;
            }
            // Only objects that unwrap to design bodies are kept; others are dropped silently, and
            // if none remain the command still runs with an empty array. The target is the master
            // of the component's Source.
            var itemSetVar = new List<IEvaluation>();
            foreach (var doc in docList)
            {
                var outObj = DocObject.Unwrap("objects", doc as DocObject);
                if (outObj is OblaLio.IDesignBody)
                {
                    itemSetVar.Add(outObj);
                }
            }
            var singleEval = new IEvaluation[itemSetVar.Count];
            itemSetVar.CopyTo(singleEval, 0);
            OblaLio.IPart part = ComponentGeneral.Unwrap("value", inComp).Source;
            part = OblaLio.Occurrence.GetMaster(part);
            return new MoveOrCopyObjectCommandInitializer(singleEval, part, copy, info).Execute();
        }

        public static void MakeIndependent(IComponent comp, ICommandInfo info = null)
        {
            // The command's result is discarded, and info may be null.
            var c = ComponentGeneral.Unwrap("value", comp);
            new MakeIndependentCommandInitializer(InteractionWindow.ActiveWindow.RootContext, 
                new List<OblaLio.IComponent>() { c }, 
                info).Execute();
        }

        /// <summary>
        /// Each component is processed in turn, stopping at the first that fails; an empty
        /// collection returns false.
        /// </summary>
        public static ComponentCommandResult MakeIndependent(ICollection<IComponent> comps, ICommandInfo info = null)
        {
            bool res = false;
            foreach (var comp in comps)
            {
                // Each component runs through its own command instance, all sharing the same info.
                var c = ComponentGeneral.Unwrap("value", comp);
                res = new MakeIndependentCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                    new List<OblaLio.IComponent>() {c},
                    info).Execute();
                if (!res)
                    return new ComponentCommandResult(res, info);
            }
            return new ComponentCommandResult(res, info);
        }

        [ScriptGeneratorMethodId(7)]
        public static ComponentCommandResult MakeIndependent(ISelection selection, ICommandInfo info = null)
        {
            // Items that are not components are ignored.
            return MakeIndependent(selection.Items.OfType<IComponent>().ToList(), info);  
        }

        [ScriptGeneratorMethodId(8)]
        public static void DeleteEmptyComponents(ICommandInfo info = null)
        {
            IEvaluation root;
            // Does nothing when there is no active window or the command cannot derive a root from
            // the root context. Otherwise the derived root goes to the command.
            if (InteractionWindow.ActiveWindow != null && DeleteEmptyComponentsCommand.TryGetArguments(InteractionWindow.ActiveWindow.RootContext, out root))
            {
                new DeleteEmptyComponentsCommandInitializer(InteractionWindow.ActiveWindow, root, info).Execute();
            }
        }

        [ScriptGeneratorMethodId(9)]
        public static void DeleteEmptyComponents(ISelection selection, ICommandInfo info = null)
        {
            // Only the first item counts. An empty selection, or a first item that is not an
            // IDocObject, gives null, which falls back to the window-wide overload.
            var selComponent =
                selection.Items.FirstOrDefault() as IDocObject;
            DeleteEmptyComponents(selComponent, info);
        }

        public static void DeleteEmptyComponents(IDocObject root, ICommandInfo info = null)
        {
            // A null root falls back to the window-wide overload. Otherwise the wrapper is removed
            // and the internal object is passed as the root.
            if (root == null)                
            {
                DeleteEmptyComponents(info);
                return;
            }

            new DeleteEmptyComponentsCommandInitializer(InteractionWindow.ActiveWindow, 
                root.RemoveWrapper(), info).Execute();
        }

        #endregion generator methods
        #endregion
    }
}
