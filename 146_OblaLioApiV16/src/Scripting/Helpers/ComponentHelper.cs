using System;
using System.Collections.Generic;
using Microsoft.CSharp;
using System.Linq;
using OblaLio;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;
using ActivatePartCommand = OblaLio.Commands.ActivatePartCommand;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    /// <summary>
    /// Helper functions for components
    /// </summary>
    public static class ComponentHelper
    {
        /// <summary>
        /// Sets the component active.
        /// </summary>
        /// <param name="comp">The component.</param>
        /// <returns></returns>
        public static bool SetActive(IComponent comp)
        {
            // The wrapper is unwrapped to the internal part because the activate command works on
            // internal objects; the string names the argument reported if unwrapping fails.
            var part = PartGeneral.Unwrap("value",comp.Content);
            // The change goes through the session as a command rather than being set directly, so
            // it takes part in the command pipeline; the result is always true whether or not
            // activation took effect.
            OblaLio.UserInterface.Session.Current.ExecuteCommand(new ActivatePartCommand(InteractionWindow.ActiveWindow.RootContext, part));
            return true;
        }

        /// <summary>
        /// Sets the root part active.
        /// </summary>
        /// <returns></returns>
        public static bool SetRootActive()
        {
            // The root part is rebuilt in the context of the active window's object, so the
            // command gets a part with the same context it would receive for a component.
            var root =
                        ContextHelper.ToContext<OblaLio.IPart>(OblaLio.
                            CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow),
                            (OblaLio.IEvaluation)InteractionWindow.ActiveWindow.Object);

            OblaLio.UserInterface.Session.Current.ExecuteCommand(new ActivatePartCommand(InteractionWindow.ActiveWindow.RootContext, root));
           return true;
        }


        /// <summary>
        /// Gets the active component.
        /// </summary>
        /// <returns>IComponent.</returns>
        public static IComponent GetActive()
        {
            // Only an occurrence has a component above it, so when the active part is the root the
            // method returns null instead of a component.
            var activePart = (IPart)Window.ActiveWindow.ActiveContext.ActivePart;
            var part = PartGeneral.Unwrap("value", activePart); ;
            if (part is OblaLio.IOccurrence)
            {
                var comp = (part as OblaLio.IOccurrence).ImmediateInstance as OblaLio.IComponent;
                // A concrete internal component gets the richer wrapper; any other component type
                // falls back to the general wrapper.
                if (comp is OblaLio.Component)
                    return Component.Wrap(comp);
                return ComponentGeneral.Wrap(comp);
            }

            return null;
        }

        /// <summary>
        /// Sets the name of the component.
        /// </summary>
        /// <param name="inComp">The component</param>
        /// <param name="name">The name.</param>
        /// <returns>True if success</returns>
        public static bool SetName(IComponent inComp, string name)
        {
            var comp = ComponentGeneral.Unwrap("value", inComp);

            var ie = comp.Source;
            // The name is set on the master, not the occurrence, so every occurrence of the same
            // master shows the new name.
            ie = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(ie);

            var hasName = ie as OblaLio.IHasName;
            if (hasName != null)
            {
                hasName.Name = name;
                return true;
            }

            // When the master has no name property of its own, the name goes into its linked
            // caption as an explicit caption; this path also always reports true.
            OblaLio.CaptionHelper.SetNameInLinkedCaption(ie, name, CaptionType.Explicit);
            return true;
        }

        /// <summary>
        /// Sets the name of the component's master.
        /// </summary>
        /// <param name="inComp"></param>
        /// <param name="name"></param>
        /// <returns>True if the master has a name that was set</returns>
        public static bool SetSuffixName(IComponent inComp, string name)
        {
            var comp = ComponentGeneral.Unwrap("value", inComp);
            // Unlike SetName this resolves the component itself to its master and returns false,
            // making no fallback, when the master cannot hold a name.
            var master = OblaLio.Occurrence.GetMaster<OblaLio.IComponent>(comp);

            var hasName = master as OblaLio.IHasName;
            if (hasName != null)
            {
                hasName.Name = name;
                return true;
            }
            return false;
        }



        /// <summary>
        /// Creates the component at the root.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="info">The command info</param>
        /// <returns>IComponent.</returns>
        public static IComponent CreateAtRoot(string name, ICommandInfo info=null)
        {
            var part = OblaLio.Api.V16.Part.Create(
            OblaLio.Api.V16.Window.ActiveWindow.Document, name);


            // The new component is placed under the active context's root; if that root is not a
            // scripting Part the cast yields null.
            var comp = OblaLio.Api.V16.Component.Create(Window.ActiveWindow.ActiveContext.Root as Part, part);
            // The command info is told only of the one created object, with empty lists for the
            // other two groups.
            if( comp!=null && info!=null)
            {
                var ie= ComponentGeneral.Unwrap("comp", comp);
                if(ie!=null)
                    info.Update(OblaLio.Collections.ListHelper.List<IEvaluation>(ie),new List<IEvaluation>(),new List<IEvaluation>(),null);
            }
            return comp;
        }

        /// <summary>
        /// Copies to root.
        /// </summary>
        /// <param name="comp">The component.</param>
        /// <returns>IComponent.</returns>
        public static IComponent CopyToRoot(Component comp)
        {
            // A new instance of the same template is placed at the root, so the copy shares the
            // source's template.
            return Component.Create(Window.ActiveWindow.ActiveContext.Root as Part, comp.Template);
        }

        /// <summary>
        /// Creates at component.
        /// </summary>
        /// <param name="comp">The comp.</param>
        /// <param name="name">The name.</param>
        /// <param name="info">The command info</param>
        /// <returns>IComponent.</returns>
        public static IComponent CreateAtComponent(IComponent comp, string name, ICommandInfo info=null)
        {
            var part = OblaLio.Api.V16.Part.Create(
                OblaLio.Api.V16.Window.ActiveWindow.Document, name);

            // The component is created under the master of the target's content, then mapped back
            // to the occurrence under the target, so the caller gets the instance in the target's
            // own context.
            var newinComp = OblaLio.Api.V16.Component.Create(comp.Content.Master, part);
            var newComp = newinComp.GetOccurrence(comp.Content);

            if (newComp != null && info != null)
            {
                var ie = ComponentGeneral.Unwrap("comp", newComp);
                if (ie != null)
                    info.Update(OblaLio.Collections.ListHelper.List<IEvaluation>(ie), new List<IEvaluation>(), new List<IEvaluation>(), null);
            }
            return newComp;
        }

        /// <summary>
        /// Copies to component.
        /// </summary>
        /// <param name="comp">The component to copy.</param>
        /// <param name="newComp">The component to insert into.</param>
        /// <returns></returns>
        public static IComponent CopyToComponent(Component comp, Component newComp)
        {
            return OblaLio.Api.V16.Component.Create(comp.Content.Master, newComp.Template);
        }

        /// <summary>
        /// Moves the bodies to component.
        /// </summary>
        /// <param name="selections">The bodies selections.</param>
        /// <param name="inComp">The selection of either a component or part to move to.</param>
        /// <param name="copy">if set to <c>true</c> [copy] rather than move bodies.</param>
        /// <returns>System.Boolean.</returns>
        public static bool MoveBodiesToComponent(ISelection selections, ISelection inComp, bool copy=false)
        {
            // A component in the target selection takes precedence over a part; with neither,
            // false is returned and nothing moves.
            IComponent comp = inComp.Items.OfType<IComponent>().FirstOrDefault();
            if (comp != null)
                return MoveBodiesToComponent(selections, comp, copy);

            var part = inComp.Items.OfType<IPart>().FirstOrDefault();

            return part != null && MoveBodiesToComponent(selections, part, copy);
        }

        /// <summary>
        /// Moves the bodies to component.
        /// </summary>
        /// <param name="selections">The bodies selections.</param>
        /// <param name="inComp">The component.</param>
        /// <param name="copy">if set to <c>true</c> [copy] rather than move bodies.</param>
        /// <returns>System.Boolean.</returns>
        public static bool MoveBodiesToComponent(ISelection selections, IComponent inComp, bool copy=false)
        {
            if (!selections.Items.Any())
                return false;

            // The array is sized by the item count; this assumes every selected item yields one
            // evaluation, otherwise CopyTo throws or leaves null slots.
            var evals = new IEvaluation[selections.Items.Count];
            SelectionMethods.GetEvaluations(selections).CopyTo(evals, 0);

            // The move targets the component's source occurrence, so the bodies land in that
            // instance's part.
            var part = ComponentGeneral.Unwrap("value", inComp).SourceOccurrence;

            OblaLio.UserInterface.Session.Current.ExecuteCommand(
                new MoveOrCopyObjectCommand(evals,part, copy));

            return true;
        }

        /// <summary>
        /// Moves the bodies to component.
        /// </summary>
        /// <param name="selections">The bodies selections.</param>
        /// <param name="part">The part.</param>
        /// <param name="copy">if set to <c>true</c> [copy] rather than move bodies.</param>
        /// <returns>System.Boolean.</returns>
        public static bool MoveBodiesToComponent(ISelection selections, IPart part, bool copy=false)
        {
            if (!selections.Items.Any())
                return false;

            var evals = new IEvaluation[selections.Items.Count];
            SelectionMethods.GetEvaluations(selections).CopyTo(evals, 0);

            var targetPart = PartGeneral.Unwrap("value", part);

            OblaLio.UserInterface.Session.Current.ExecuteCommand(
                new MoveOrCopyObjectCommand(evals, targetPart, copy));

            return true;
        }

        /// <summary>
        /// Moves the bodies to component.
        /// </summary>
        /// <param name="docList">The list of bodies.</param>
        /// <param name="inComp">The component.</param>
        /// <param name="copy">if set to <c>true</c> [copy] rather than move bodies.</param>
        /// <returns>System.Boolean.</returns>
        public static bool MoveBodiesToComponent(IEnumerable<IDocObject> docList, IComponent inComp, bool copy=false)
        {
            // A null or empty list returns false without running a command.
            if (docList == null || !docList.Any())
                return false;

            IList<IEvaluation> evals = new List<IEvaluation>();

            foreach (var doc in docList)
            {
                var obj = DocObject.Unwrap("objects", doc as DocObject);
                // Only design bodies are kept; other objects are skipped without error, and if
                // none are left the command still runs with an empty array and true is returned.
                if (obj is OblaLio.IDesignBody)
                    evals.Add(obj);
            }


            var arr= new IEvaluation[evals.Count];
            evals.CopyTo(arr, 0);
            var part = ComponentGeneral.Unwrap("value", inComp).Source;
            // Here the target is the master part, unlike the selection overload, which targets the
            // source occurrence.
            part = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(part);

            OblaLio.UserInterface.Session.Current.ExecuteCommand(
                new MoveOrCopyObjectCommand(arr,part, copy));

            return true;
        }


        /// <summary>
        /// Makes the component independent.
        /// </summary>
        /// <param name="comp">The component.</param>
        public static void MakeIndependent(IComponent comp)
        {
            var wrapComp = ComponentGeneral.Unwrap("value", comp);
            MakeIndependentCommand.Execute(InteractionWindow.ActiveWindow.RootContext,
                new List<OblaLio.IComponent> {wrapComp});
        }

        /// <summary>
        /// Makes select components independent.
        /// </summary>
        /// <param name="comps">The components.</param>
        public static void MakeIndependent(ICollection<IComponent> comps)
        {
            // Each component is made independent by its own command, so one in the middle failing
            // leaves the earlier ones already changed.
            foreach (var comp in comps)
            {
                var wrapComp = ComponentGeneral.Unwrap("value", comp);
                MakeIndependentCommand.Execute(InteractionWindow.ActiveWindow.RootContext,
                new List<OblaLio.IComponent> { wrapComp });
            }
        }

        /// <summary>
        /// Makes components independent.
        /// </summary>
        /// <param name="selection">The selections.</param>
        public static void MakeIndependent(ISelection selection)
        {
            MakeIndependent(selection.Items.OfType<IComponent>().ToList());
        }


        /// <summary>
        /// Deletes all empty components in assembly.
        /// </summary>
        public static void DeleteEmptyComponents()
        {
            OblaLio.IEvaluation context;
            // With no active window, or when the command reports it cannot run for the root
            // context, nothing happens.
            if (InteractionWindow.ActiveWindow != null && DeleteEmptyComponentsCommand.TryGetArguments(InteractionWindow.ActiveWindow.RootContext, out context))
            {
                var cmd= new DeleteEmptyComponentsCommand(InteractionWindow.ActiveWindow, context);
                OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            }
        }

        /// <summary>
        /// Deletes the empty components.
        /// </summary>
        /// <param name="selection">The selection either root part or a component.</param>
        public static void DeleteEmptyComponents(ISelection selection)
        {
            DeleteEmptyComponents(selection.Items.FirstOrDefault());
        }

        /// <summary>
        /// Deletes the empty components.
        /// </summary>
        /// <param name="root">The root doc object either part or component</param>
        public static void DeleteEmptyComponents(IDocObject root)
        {
            // An empty selection or null object falls back to clearing the whole assembly.
            if (root==null)
            {
                DeleteEmptyComponents();
                return;
            }

            // The wrapper is removed so the initializer receives the internal object.
            var command = new DeleteEmptyComponentsCommandInitializer(InteractionWindow.ActiveWindow, WrapperHelper.RemoveWrapper(root),null);
            command.Execute();
        }
    }
}
