using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    using License = OblaLio.License;
    /// <summary>
    /// Contains methods for interacting with the design.
    /// </summary>
    public static class SketchHelper
    {
        #region do not use
        /// <summary>
        /// Gets or sets the creation mode for new (non-snapped) sketch curves.
        /// </summary>
        /// <value> If the value is true, the sketch will be a layout sketch at the time that it is saved. If the value is false or null the sketch will not be a layout sketch at the time that it is saved.</value>
        public static bool? LayoutCurves
        {
            get
            {
                if (License.Instance.IsSuperSketcherEnabled)
                {
                    return UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout;
                }

                // Without the super sketcher, the layout mode lives in the checked state of the
                // "CreateLayout" UI command. Null is returned when that command cannot be
                // obtained.
                var cmd = (OblaLio.UICommands.UICommand)UICommands.UICommandHelper.GetValidatedUICommand("CreateLayout");
                if (cmd != null)
                {
                    // Refreshes the command state from all updaters first, because Checked may be
                    // stale until OnUpdate has run.
                    cmd.OnUpdate(null, UICommands.UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                    return cmd.Checked;
                }

                return null;
            }
            set
            {
                if (License.Instance.IsSuperSketcherEnabled)
                {
                    // The super sketch context holds a plain bool, so null cannot be stored and is
                    // rejected rather than mapped to false.
                    if (value == null)
                    {
                        throw new ArgumentException("value cannot be set null");
                    }
                    else
                    {
                        UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout = value.Value;
                    }
                }
                else
                {
                    var cmd = (OblaLio.UICommands.UICommand)UICommands.UICommandHelper.GetValidatedUICommand("CreateLayout");
                    if (cmd == null)
                    {
                        // If the command cannot be obtained, the call does nothing and raises no
                        // error.
                        return;
                    }

                    cmd.OnUpdate(null, UICommands.UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                    // The command is a toggle, so it runs only when the refreshed checked state
                    // differs from the requested value; a null value is treated as false, since it
                    // means the sketch is not a layout sketch.
                    if (cmd.Checked == (value ?? false))
                    {
                        return;
                    }

                    // Executing the command flips its checked state, which leaves it equal to the
                    // requested value.
                    cmd.OnExecuteFromTheApi();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to remove all interior faces when exiting the sketch
        /// </summary>
        /// <value> If true the interior faces in the sketch will be automatically removed once the sketch editing mode is exited.</value>
        public static bool? RemoveInteriors
        {
            get
            {
                // Interior-face removal exists only in the super sketch context; without it the
                // getter reports null.
                if (License.Instance.IsSuperSketcherEnabled)
                {
                    return UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Without the super sketcher, the setter does nothing, so a value written then is
                // not kept.
                if (License.Instance.IsSuperSketcherEnabled)
                {
                    if (value == null)
                    {
                        throw new ArgumentException("value cannot be set null");
                    }
                    else
                    {
                        UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit = value.Value;
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current mode of used for the selected sketch, only valid if the superSketcher is enabled..
        /// </summary>
        /// <param name="selection"> A selection holding the sketch </param>
        /// <returns> True if the sketch will be a layout sketch, false otherwise</returns>
        public static bool GetSketchLayout(ISelection selection)
        {
            if(!License.Instance.IsSuperSketcherEnabled)
            {
                throw new ArgumentException("constraint based sketching must be enabled");
            }

            // Exactly one evaluation is required; an empty or multi-item selection is rejected
            // before any type check.
            if(selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("invalid selection");
            }

            // The single evaluation must be a sketch curve container; any other object type is
            // rejected as an invalid selection.
            var curveContainer = (OblaLio.Sketch.IDCMSketchCurveContainer)selection.GetEvaluations().FirstOrDefault(p => p is OblaLio.Sketch.IDCMSketchCurveContainer);
            if (curveContainer == null)
            {
                throw new ArgumentException("invalid selection");
            }

            return curveContainer.IsDraftingSketch;
        }

        /// <summary>
        /// Sets whether a sketch is currently used for layout, only valid if the superSketcher is enabled.
        /// </summary>
        /// <param name="selection"> A selection holding the sketch </param>
        /// <param name="isLayout"> If true, sets the sketch to be for layout only at the time that it is saved.</param>
        /// <returns> Containing result of set layout command </returns>
        public static CommandResult SetSketchLayout(ISelection selection, bool isLayout)
        {
            if (!License.Instance.IsSuperSketcherEnabled)
            {
                throw new ArgumentException("constraint based sketching must be enabled");
            }

            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("invalid selection");
            }

            // The single evaluation must be a sketch curve container, the same rule as in
            // GetSketchLayout.
            var curveContainer = (OblaLio.Sketch.IDCMSketchCurveContainer)selection.GetEvaluations().FirstOrDefault(p => p is OblaLio.Sketch.IDCMSketchCurveContainer);
            if (curveContainer == null)
            {
                throw new ArgumentException("invalid selection");
            }

            // The command runs against the active window, so the result reflects that window's
            // document.
            var commandResult = new CommandResult(
                new OblaLio.Commands.LayoutSuperSketchCommandInitializer(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow, curveContainer, isLayout).Execute());

            return commandResult;
        }

        /// <summary>
        /// For solid selection mode only - creates new layout curves from the selection
        /// </summary>
        /// <param name="selection"> A selection holding the datum </param>
        /// <param name="isLayout"> If true, sets the sketch to be for layout only at the time that it is saved.</param>
        /// <returns> Containing result of layout command</returns>
        public static CommandResult AddLayoutCurves(ISelection selection, bool isLayout)
        {
            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("invalid selection");
            }

            // Unlike the sketch methods, this needs a datum, and it does not check the super
            // sketcher licence.
            var sketch = (OblaLio.IDatum)selection.GetEvaluations().FirstOrDefault(p => p is OblaLio.IDatum);
            if (sketch == null)
            {
                throw new ArgumentException("invalid selection");
            }

            var commandResult = new CommandResult(
                new OblaLio.Commands.AddLayoutCurvesCommandInitializer(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow, sketch, isLayout).Execute());

            return commandResult;
        }

        /// <summary>
        /// Sets whether there is a new sketch being started
        /// </summary>
        /// <returns>Containing result of new datum creation</returns>
        public static CommandResult StartConstraintSketching()
        {
            var context = UserInterface.Session.ApplicationContext;
            // Returns null rather than a failed result when the context reports no super
            // sketching, so callers must check for null.
            if(!context.SuperSketchContext.IsSuperSketching(null))
            {
                return null;
            }

            // The licence flag and current-version options are set before the new-sketch command
            // runs, so that command sees super sketching enabled.
            License.Instance.IsSuperSketcherEnabled = true;
            UserInterface.Session.ApplicationContext.SuperSketchContext.SetCurrentVersionOptions(true);
            var commandResult = new CommandResult(
                new OblaLio.Commands.SetNewSketchCommandInitializer(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow).Execute());

            return commandResult;
        }

        /// <summary>
        /// Sets whether a sketch curve is used for mirroring
        /// </summary>
        /// <param name="selection"> A selection of sketch curves </param>
        /// <param name="mode"> If true sets the curve to be for mirroring.</param>
        /// <returns> Containing result of mirror set command</returns>
        public static CommandResult SetMirrorLine(ISelection selection, bool mode)
        {
            var context = UserInterface.InteractionWindow.ActiveWindow;

            // Without a root context there is nothing to apply mirroring to, so this returns a
            // failed result.
            if (context.RootContext == null)
            {
                return new CommandResult(false);
            }

            // Null evaluations are skipped. Results of the individual calls are not gathered, so
            // success is reported whenever a root context exists.
            foreach (var evaluation in selection.GetEvaluations())
            {
                if (evaluation != null)
                {
                    OblaLio.Commands.SetSketchCurveMirror.SetCurveMirror(mode, evaluation, context.RootContext);
                }
            }

            return new CommandResult(true);
        }

        /// <summary>
        /// Sets whether a design curve or list of design curves is to be set to construction mode
        /// </summary>
        /// <param name="selection"> A selection of design curves</param>
        /// <param name="mode"> A bool to display whether the design curve(s) is construction or not</param>
        /// <returns> A bool stating whether the command has been completed</returns>
        public static CommandResult SetConstructionCurve(ISelection selection, bool mode)
        {
            // The cast requires the selection to implement IScriptSelection. Items that are not
            // design curves are silently dropped before unwrapping.
            var sketchCurves = DesignCurveGeneral.Unwrap("curve",
                ((Unsupported.IScriptSelection)selection).Items.OfType<IDesignCurve>().ToList());
            var sketchCurveCommand = new OblaLio.Commands.SetSketchCurveConstructionCommand(
                sketchCurves, mode);
            // Executing through the session lets the change run as a command rather than editing
            // the curves directly.
            UserInterface.Session.Current.ExecuteCommand(sketchCurveCommand);

            return new CommandResult(true);
        }
        
        /// <summary>
        /// Returns a selection wrapping the first active sketch container found under the first
        /// datum in the selection that has one.
        /// </summary>
        public static ISelection GetActiveSketch(ISelection selection)
        {
            foreach (var selectionData in selection.GetEvaluations())
            {
                var datum = selectionData as OblaLio.IDatum;
                if(datum != null)
                {
                    // Only direct sketch containers of the datum that are flagged active are
                    // considered; the first match wins.
                    var activeSketch = datum.GetChildren<OblaLio.Sketch.IDCMSketchCurveContainer>().FirstOrDefault(p => p.ActiveSketch);
                    if(activeSketch != null)
                    {
                        var result = new List<IDocObject>();
                        result.Add(DocObjectHelper.CreateWrapper(activeSketch));
                        return new OblaLio.Api.V23.Scripting.Selection.Selection(result);
                    }
                }
            }
            
            // An empty selection, not null, is returned when no datum has an active sketch.
            return OblaLio.Api.V23.Scripting.Selection.Selection.Empty();
            
        }
        #endregion
    }
}
