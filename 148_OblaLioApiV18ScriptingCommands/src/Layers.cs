/*
 * Offers a static scripting surface for layer operations: creating, renaming, deleting,
 * activating, showing, locking, colouring, and assigning objects to layers. Most methods build a
 * command initializer from their arguments and wrap the boolean from Execute in a CommandResult.
 * Name lookups go through PresentationCommand.FindLayerByName. GetLayerCore throws when no layer
 * matches, while GetLayerCoreQuietly returns null. The creation methods instead run the command
 * through the session and wrap the created layer in a NewLayerResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Api.V18.Scripting;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptGeneratorType(typeof(SetLayerLockedCommandInitializer))]
    [ScriptGeneratorType(typeof(RenameLayerCommandInitializer))]
    [ScriptGeneratorType(typeof(NewLayerCommandInitializer))]
    [ScriptGeneratorType(typeof(DeleteLayerCommandInitializer))]
    [ScriptGeneratorType(typeof(ActivateLayerCommandInitializer))]
    [ScriptGeneratorType(typeof(SetLayerVisibleCommandInitializer))]
    [ScriptGeneratorType(typeof(DeleteEmptyLayersCommandInitializer))]
    [ScriptGeneratorType(typeof(SetLayerColorCommandInitializer))]
    [ScriptGeneratorType(typeof(AssignLayerCommandInitializer))]
    [ScriptGeneratorType(typeof(MoveToLayerCommandInitializer))]
    [ScriptGeneratorType(typeof(NewLayerCommandInitializerEmptySelection))]
    [ScriptGeneratorType(typeof(HideOtherLayersCommandInitializer))]

    public class Layers
    {
        /// <summary>
        /// The private constructor prevents instances; every member is static.
        /// </summary>
        private Layers()
        {
        }

        /// <summary>
        /// This throws an ArgumentException naming the name parameter when no layer matches, so
        /// callers never receive null.
        /// </summary>
        private static OblaLio.ILayer GetLayerCore(string name)
        {
            OblaLio.ILayer layer = PresentationCommand.FindLayerByName(name);
            if (layer == null)
            {
                throw new ArgumentException("Could not find layer named: " + name, "name");
            }
            return layer;
        }

        /// <summary>
        /// Returns null if no layer found.
        /// </summary>
        private static OblaLio.ILayer GetLayerCoreQuietly(string name)
        {
            OblaLio.ILayer layer = PresentationCommand.FindLayerByName(name);
            return layer;
        }
        /// <summary>
        /// Wraps the core layer as an API layer and throws for an unknown name, like GetLayerCore.
        /// </summary>
        private static ILayer GetLayerAPI(string name)
        {
            ILayer layer = Layer.Wrap(GetLayerCore(name));
            return layer;
        }

        [ScriptGeneratorMethodId(1)]
        public static NewLayerResult Create(ISelection selection, ICommandInfo info = null)
        {
            selection.SetActive();
            // The initializer gets null info, and the caller's info reaches only the returned
            // result.
            ICommand cmd = new NewLayerCommandInitializer((ICommandInfo)null).GetCommand();
            bool res = Session.Current.ExecuteCommand(cmd);
            ILayer layer = Layer.Wrap((cmd as NewLayerCommand).CreatedLayer);
            NewLayerResult nlr = new NewLayerResult(res, layer, info);
            return nlr;
        }

        [ScriptGeneratorMethodId(2)]
        public static NewLayerResult Create(ICommandInfo info = null)
        {
            ICommand cmd = new NewLayerCommandInitializer((ICommandInfo)null).GetCommand();
            bool res = Session.Current.ExecuteCommand(cmd);
            ILayer layer = Layer.Wrap((cmd as NewLayerCommand).CreatedLayer);
            NewLayerResult nlr = new NewLayerResult(res, layer, info);
            return nlr;
        }

        /// <summary>
        /// Creates a layer under its default name and then renames it. If layerName already exists,
        /// Rename throws after creation, and the default-named layer remains.
        /// </summary>
        public static NewLayerResult Create(string layerName, ICommandInfo info = null)
        {
            NewLayerResult nlr = Create(info);
            // The wrapper is removed to reach the core layer's current name, which Rename needs.
            OblaLio.ILayer l = (OblaLio.ILayer)WrapperHelper.RemoveWrapper(nlr.CreatedLayer);
            Rename(l.Name, layerName);
            return nlr;
        }

        public static Layer GetActive()
        {
            // Reads the active layer from the active window.
            return Window.ActiveWindow.ActiveLayer;
        }

        [ScriptGeneratorMethodId(3)]
        public static CommandResult Rename(string oldName, string newName)
        {
            if (GetLayerCore(oldName) == null)
            {
                throw new ArgumentException("Layer named: " + oldName + " cannot be found");
            }
            if (GetLayerCoreQuietly(newName) != null)
            {
                throw new ArgumentException("Layer named: " + newName + " already exists");
            }
            var init = new RenameLayerCommandInitializer(oldName, newName, (ICommandInfo)null);
            return new CommandResult(init.Execute());
        }

        [ScriptGeneratorMethodId(4)]
        public static CommandResult Delete(IList<string> layerNames)
        {
            var init = new DeleteLayerCommandInitializer(layerNames, (ICommandInfo)null);
            return new CommandResult(init.Execute());
        }

        [ScriptGeneratorMethodId(5)]
        public static CommandResult DeleteEmpties()
        {
            var init = new DeleteEmptyLayersCommandInitializer();
            return new CommandResult(init.Execute());
        }

        [ScriptGeneratorMethodId(6)]
        public static CommandResult AssignLayer(ISelection selection, string layerName, ICommandInfo info = null)
        {
            OblaLio.ILayer layer = GetLayerCore(layerName);
            var sel = SelectionMethods.TryGetEvaluations(selection);
            bool all = true;
            foreach (IEvaluation ev in sel)
            {
                // A non-IHasLayer item throws during the loop, after earlier items may already
                // have been assigned.
                if (!(ev is IHasLayer))
                    throw new ArgumentException("AssignLayer expects IHasLayer objects.", "selection");
                // Every object is assigned; a failed assignment only clears the overall result.
                all = AssignLayerCommand.Execute(InteractionWindow.ActiveWindow, ev as IHasLayer, layer) && all;
            }
            return new CommandResult(all, info);
        }

        [ScriptGeneratorMethodId(7)]
        public static CommandResult MoveTo(ISelection selection, string layerName)
        {
            OblaLio.ILayer layer = GetLayerCore(layerName);
            var evaluations = SelectionMethods.TryGetEvaluations(selection);
            // The list is pre-sized to the evaluation count because every item is either added or
            // causes a throw.
            var has = new List<IHasLayer>(evaluations.Count);
            foreach (IEvaluation ev in evaluations)
            {
                if (!(ev is IHasLayer))
                    throw new ArgumentException("MoveTo expects selections of IHasLayer type.", "selection");
                has.Add(ev as IHasLayer);
            }
            OblaLio.Commands.MoveToLayerCommandInitializer init = new MoveToLayerCommandInitializer(InteractionWindow.ActiveWindow.RootContext, (ICollection<IHasLayer>)has, layer);
            return new CommandResult(init.Execute());
        }

        [ScriptGeneratorMethodId(9)]
        public static CommandResult Activate(string layerName)
        {
            var init = new ActivateLayerCommandInitializer(layerName);
            return new CommandResult(init.Execute());
        }

        [ScriptGeneratorMethodId(10)]
        public static CommandResult SetVisibility(IList<string> layerNames, bool visible)
        {
            var init = new SetLayerVisibleCommandInitializer(layerNames, visible);
            return new CommandResult(init.Execute());
        }

        [ScriptGeneratorMethodId(11)]
        public static CommandResult SetLock(string layerName, bool locked)
        {
            var init = new SetLayerLockedCommandInitializer(layerName, locked, (ICommandInfo)null);
            return new CommandResult(init.Execute());
        }


        [ScriptGeneratorMethodId(12)]
        public static CommandResult HideOthers(IList<string> layerNames)
        {
            var init = new HideOtherLayersCommandInitializer(layerNames);
            return new CommandResult(init.Execute());
        }

        [ScriptGeneratorMethodId(13)]
        public static CommandResult SetColor(IList<string> layerNames, Color color, bool exact)
        {
            var init = new SetLayerColorCommandInitializer(layerNames, color, exact);
            return new CommandResult(init.Execute());
        }

        /// <summary>
        /// Throws an ArgumentException for an unknown name; it never returns null.
        /// </summary>
        public static ILayer GetLayer(string name, ICommandInfo info = null)
        {
            ILayer layer = GetLayerAPI(name);
            return layer;
        }

        public static List<string> GetAllLayerNames(ICommandInfo info = null)
        {
            // Names are returned in the order GetAllLayers yields the layers.
            return OblaLio.Commands.PresentationCommand.GetAllLayers().Select(p => p.Name).ToList();
        }

        public static List<ILayer> GetAllLayers(ICommandInfo info = null)
        {
            // Each core layer is wrapped into a new API layer list.
            return PresentationCommand.GetAllLayers().Select(p => Layer.Wrap(p)).ToList();
        }

    }
}
