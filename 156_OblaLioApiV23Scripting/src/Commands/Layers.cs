/*
 * Exposes layer operations to scripts as static methods. Most of them build a command initializer,
 * execute it and wrap the success flag in a CommandResult; the rest read layers straight from
 * PresentationCommand. Name lookups go through two helpers: one throws when the name is missing
 * and the other returns null. Selection-based methods turn the script selection into evaluations
 * and require each to implement IHasLayer. Layers handed back to scripts are core layers wrapped
 * in the API Layer type, and Create(string) relies on running Create(info) and then Rename in that
 * order.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;

    [ScriptGeneratorType(typeof(SetLayerLockedCommandInitializer)), 
    ScriptGeneratorType(typeof(RenameLayerCommandInitializer)), 
    ScriptGeneratorType(typeof(NewLayerCommandInitializer)), 
    ScriptGeneratorType(typeof(DeleteLayerCommandInitializer)), 
    ScriptGeneratorType(typeof(ActivateLayerCommandInitializer)), 
    ScriptGeneratorType(typeof(SetLayerVisibleCommandInitializer)), 
    ScriptGeneratorType(typeof(DeleteEmptyLayersCommandInitializer)), 
    ScriptGeneratorType(typeof(SetLayerColorCommandInitializer)), 
    ScriptGeneratorType(typeof(AssignLayerCommandInitializer)), 
    ScriptGeneratorType(typeof(MoveToLayerCommandInitializer)), 
    ScriptGeneratorType(typeof(NewLayerCommandInitializerEmptySelection)), 
    ScriptGeneratorType(typeof(HideOtherLayersCommandInitializer))]
    public partial class Layers
    {
        /// <summary>
        /// Private, so no instance can be created from outside the class and its static members are
        /// the way in.
        /// </summary>
        private Layers()
        {
        }

        /// <summary>
        /// Strict lookup that throws an ArgumentException naming the "name" parameter when nothing
        /// matches, so callers never receive null.
        /// </summary>
        private static OblaLio.ILayer GetLayerCore(string name)
        {
            OblaLio.ILayer layer = PresentationCommand.FindLayerByName(name);
            if (layer == null)
            {
                throw new ArgumentException($"Could not find layer named: {name}", "name");
            }
            return layer;
        }

        /// <summary>
        /// Tolerant lookup that returns null for an unknown name, for checks where absence is the
        /// expected outcome.
        /// </summary>
        private static OblaLio.ILayer GetLayerCoreQuietly(string name)
        {
            return PresentationCommand.FindLayerByName(name);
        }

        /// <summary>
        /// Resolves through the strict lookup, so an unknown name throws before anything is
        /// wrapped.
        /// </summary>
        private static global::OblaLio.Api.V23.ILayer GetLayerAPI(string name)
        {
            return global::OblaLio.Api.V23.Layer.Wrap(GetLayerCore(name));
        }

        /// <summary>
        /// Creates a layer under its default name and makes it the result's created layer.
        /// </summary>
        [ScriptGeneratorMethodId(2)]
        public static NewLayerResult Create(ICommandInfo info = null)
        {
            // The initializer gets a null info; the caller's info is only attached to the returned
            // result.
            ICommand cmd = new NewLayerCommandInitializer((ICommandInfo)null).GetCommand();
            bool res = OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            // CreatedLayer is read after ExecuteCommand has run, so it refers to the layer this
            // call just made.
            global::OblaLio.Api.V23.ILayer layer = global::OblaLio.Api.V23.Layer.Wrap((cmd as NewLayerCommand).CreatedLayer);
            return new NewLayerResult(res, layer, info);
        }

        [LocalizedParameter("layerName", "ScriptLayerName", null)]
        public static NewLayerResult Create(string layerName, ICommandInfo info = null)
        {
            // The layer is first made under its default name and then renamed from that name. If
            // layerName is already taken, Rename throws after creation, and the new layer keeps
            // its default name.
            NewLayerResult r = Create(info);
            // The API layer is unwrapped to reach the core object's name, which Rename expects as
            // the old name.
            Rename((r.CreatedLayer.RemoveWrapper() as IHasName).Name, layerName);
            return r;
        }

        public static OblaLio.Api.V23.Layer GetActive()
        {
            return OblaLio.Api.V23.Window.ActiveWindow.ActiveLayer;
        }

        [LocalizedParameter("oldName", "ScriptOldName", null), ScriptGeneratorMethodId(3), LocalizedParameter("newName", "ScriptNewName", null)]
        public static CommandResult Rename(string oldName, string newName)
        {
            // GetLayerCore already throws its own exception for an unknown old name, so that is
            // the error a missing layer produces.
            if (GetLayerCore(oldName) == null)
            {
                throw new ArgumentException("Layer named: " + oldName + " cannot be found");
            }
            else if (GetLayerCoreQuietly(newName) != null)
            {
                throw new ArgumentException("Layer named: " + newName + " already exists");
            }
            else
            {
                return new CommandResult(new RenameLayerCommandInitializer(oldName, newName).Execute());
            }
        }
 
        [ScriptGeneratorMethodId(4), LocalizedParameter("layerNames", "ScriptLayerNames", null)]
        public static CommandResult Delete(IList<string> layerNames)
        {
            // The list is passed on unchanged, so handling of unknown or repeated names is left to
            // the initializer.
            return new CommandResult(new DeleteLayerCommandInitializer(layerNames).Execute());
        }

        [ScriptGeneratorMethodId(5)]
        public static CommandResult DeleteEmpties()
        {
            return new CommandResult(new DeleteEmptyLayersCommandInitializer().Execute());
        }

        /// <summary>
        /// The validation attribute requires the selection count to be greater than zero.
        /// </summary>
        [SelectionValidationAttribute2("AssignLayer", "selection", SelectionType.Any, 0, ValidationComparer.GreaterThan, "ScriptSelection", null, "ScriptSelectionError"), LocalizedParameter("layerName", "ScriptLayerName", null), ScriptGeneratorMethodId(6)]
        public static CommandResult AssignLayer(ISelection selection, string layerName, ICommandInfo info = null)
        {
            // The layer is resolved first, so an unknown layer name throws before any selected
            // object is examined.
            OblaLio.ILayer layer = GetLayerCore(layerName);
            ICollection<OblaLio.IEvaluation> tes = SelectionMethods.TryGetEvaluations(selection);
            // Every object is assigned; a failed assignment only clears the overall result.
            bool execute = true;
            foreach(OblaLio.IEvaluation te in tes)
            {
                OblaLio.IHasLayer hasLayer = te as OblaLio.IHasLayer;
                if(hasLayer == null)
                {
                    throw new ArgumentException("AssignLayer expects IHasLayer objects.", "selection");
                }
                // The call sits before the &&, so every object is still assigned after a failure.
                // Results of true, false and true run all three assignments and give false.
                execute = OblaLio.Commands.AssignLayerCommand.Execute(InteractionWindow.ActiveWindow, hasLayer, layer) && execute;
            }

            return new CommandResult(execute, info);
        }

        [ScriptGeneratorMethodId(7), SelectionValidationAttribute2("MoveToLayer", "selection", SelectionType.Any, 0, ValidationComparer.GreaterThan, "ScriptSelection", null, "ScriptSelectionError"), LocalizedParameter("layerName", "ScriptLayerName", null)]
        public static CommandResult MoveTo(ISelection selection, string layerName)
        {
            // An unknown layer name throws here, before the selection is converted.
            OblaLio.ILayer layer = GetLayerCore(layerName);
            ICollection<OblaLio.IEvaluation> tes = SelectionMethods.TryGetEvaluations(selection);
            List<OblaLio.IHasLayer> objects = new List<OblaLio.IHasLayer>(tes.Count);

            // Every object is checked before the command runs, so one object without IHasLayer
            // aborts the whole move and nothing is moved.
            foreach(OblaLio.IEvaluation te in tes)
            {
                OblaLio.IHasLayer hasLayer = te as OblaLio.IHasLayer;
                if(hasLayer == null)
                {
                    throw new ArgumentException("MoveTo expects selections of IHasLayer type.", "selection");
                }
                objects.Add(hasLayer);
            }

            // The active window is cast to IHasRootContext to supply the root context that the
            // move command works within.
            return new CommandResult(new MoveToLayerCommandInitializer(((OblaLio.UserInterface.IHasRootContext)OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext, objects, layer).Execute());
        }

        [LocalizedParameter("layerName", "ScriptLayerName", null), ScriptGeneratorMethodId(9)]
        public static CommandResult Activate(string layerName)
        {
            // Activation by name is left entirely to the initializer; no lookup happens here.
            return new CommandResult(new ActivateLayerCommandInitializer(layerName).Execute());
        }

        [LocalizedParameter("layerNames", "ScriptLayerNames", null), LocalizedParameter("visible", "ScriptVisible", null), ScriptGeneratorMethodId(10)]
        public static CommandResult SetVisibility(IList<string> layerNames, bool visible)
        {
            // One visibility flag is applied to every layer named in the list.
            return new CommandResult(new SetLayerVisibleCommandInitializer(layerNames, visible).Execute());
        }

        [LocalizedParameter("layerName", "ScriptLayerName", null), LocalizedParameter("locked", "ScriptLocked", null), ScriptGeneratorMethodId(11)]
        public static CommandResult SetLock(string layerName, bool locked)
        {
            return new CommandResult(new SetLayerLockedCommandInitializer(layerName, locked).Execute());
        }

        [LocalizedParameter("layerNames", "ScriptLayerNames", null), ScriptGeneratorMethodId(12)]
        public static CommandResult HideOthers(IList<string> layerNames)
        {
            // The initializer receives the layers to keep; the method name suggests the other
            // layers are the ones hidden.
            return new CommandResult(new HideOtherLayersCommandInitializer(layerNames).Execute());
        }

        [LocalizedParameter("layerNames", "ScriptLayerNames", null), LocalizedParameter("color", "ScriptColor", null), LocalizedParameter("exact", "ScriptExact", null), ScriptGeneratorMethodId(13)]
        public static CommandResult SetColor(IList<string> layerNames, Color color, bool exact)
        {
            // The exact flag is passed through untouched, and its meaning lies inside the
            // initializer.
            return new CommandResult(new SetLayerColorCommandInitializer(layerNames, color, exact).Execute());
        }

        public static OblaLio.Api.V23.ILayer GetLayer(string name, ICommandInfo info = null)
        {
            // Delegates to the strict lookup, so an unknown name throws an ArgumentException
            // instead of returning null.
            return GetLayerAPI(name);
        }

        public static List<string> GetAllLayerNames(ICommandInfo info = null)
        {
            // Names come back in the order GetAllLayers yields them, with no sorting or removal of
            // duplicates.
            return OblaLio.Commands.PresentationCommand.GetAllLayers().Select(p => p.Name).ToList();
        }
        
        public static List<global::OblaLio.Api.V23.ILayer> GetAllLayers(ICommandInfo info = null)
        {
            // Each core layer is wrapped, and the explicit ToList<ILayer> types the list as the
            // API interface rather than the concrete wrapper.
            return OblaLio.Commands.PresentationCommand.GetAllLayers().Select(p => OblaLio.Api.V23.Layer.Wrap(p)).ToList<OblaLio.Api.V23.ILayer>();
        }
    }
}
