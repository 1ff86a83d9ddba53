/*
 * Tool handler that applies support boundary conditions to the current special-results solution.
 * While enabled it registers handlers for six support-mode commands and one complete command. For
 * fluid solutions it also turns enclosure selection on, saving the window's earlier setting and
 * restoring it on disable. Mode commands set toolMode and ask the tool to refilter the selection.
 * Complete checks the selection, takes named selections, then faces, then mesh points from the
 * root selection, and applies either a support command or a boundary condition command, clearing
 * the selection afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    class SpecialResultsSupportBcHandler : BaseToolHandler, ISupportToolComplete
    {
        private SpecialResultsSupportBcTool tool;
        /// <summary>
        /// Holds the window's enclosure-selection setting captured at enable, so disable can
        /// restore it.
        /// </summary>
        private bool allowSpecialResultsEnclosureSelection;
                
        /// <summary>
        /// Starts as Fixed, which is also the fallback for command names that GetCommandToolMode
        /// does not recognise.
        /// </summary>
        private SpecialResultsSupportBcTool.SupportToolMode toolMode = SpecialResultsSupportBcTool.SupportToolMode.Fixed;

        public SpecialResultsSupportBcHandler(IInteractionWindow window, SpecialResultsSupportBcTool tool)
            : base(window)
        {
            this.tool = tool;
        }

        public SpecialResultsSupportBcTool.SupportToolMode ToolMode
        {
            get { return toolMode; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;

                SetCommandHandlers(value);

                // Both the save on enable and the restore on disable depend on the current
                // solution being fluid at that moment.
                if (MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution())
                {
                    if (value)
                    {
                        allowSpecialResultsEnclosureSelection = ((IHostWindow)Window).AllowSpecialResultsEnclosureSelection;
                        ((IHostWindow)Window).AllowSpecialResultsEnclosureSelection = true;
                    }
                    else
                    {
                        ((IHostWindow)Window).AllowSpecialResultsEnclosureSelection = allowSpecialResultsEnclosureSelection;
                    }
                }

                if (value)
                {
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                }


            }
        }

        void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
        }

        /// <summary>
        /// All six mode commands share one Execute/Update pair, which tells them apart by command
        /// name through GetCommandToolMode.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("SetFixedSupportToolGuide", ModeToolGuide_Execute, ModeToolGuide_Update, add);
            UICommandHelper.SetCommandHandlers("SetFrictionlessSupportToolGuide", ModeToolGuide_Execute, ModeToolGuide_Update, add);
            UICommandHelper.SetCommandHandlers("SetPlanarSupportToolGuide", ModeToolGuide_Execute, ModeToolGuide_Update, add);
            UICommandHelper.SetCommandHandlers("SetBallSupportToolGuide", ModeToolGuide_Execute, ModeToolGuide_Update, add);
            UICommandHelper.SetCommandHandlers("SetCylindricalSupportToolGuide", ModeToolGuide_Execute, ModeToolGuide_Update, add);
            UICommandHelper.SetCommandHandlers("SetHingedSupportToolGuide", ModeToolGuide_Execute, ModeToolGuide_Update, add);
            UICommandHelper.SetCommandHandlers("BcToolGuideComplete", CompleteToolGuide_Execute, CompleteToolGuide_Update, add);
        }
                
        /// <summary>
        /// Only hands the current context to the host window; nothing is applied until the complete
        /// command runs.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ((IHostWindow)Window).HandleSelection(CurrentContext);
        }

        /// <summary>
        /// The Frictionless button appears only when its incubator option is on. The mode buttons
        /// form one vertical group, with the complete button after it and the base controls added
        /// last.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            List<UICommand> supportCmds = new List<UICommand>();
            supportCmds.Add(UICommandManager.Instance.GetUICommand("SetFixedSupportToolGuide"));

            if (IncubatorOptions.EnableFrictionlessSupport)
            {
                supportCmds.Add(UICommandManager.Instance.GetUICommand("SetFrictionlessSupportToolGuide"));
            }

            supportCmds.Add(UICommandManager.Instance.GetUICommand("SetCylindricalSupportToolGuide"));
            supportCmds.Add(UICommandManager.Instance.GetUICommand("SetHingedSupportToolGuide"));
            supportCmds.Add(UICommandManager.Instance.GetUICommand("SetPlanarSupportToolGuide"));
            supportCmds.Add(UICommandManager.Instance.GetUICommand("SetBallSupportToolGuide"));

            dialog.AddButtonGroup(supportCmds, ButtonGroupAlignment.Vertical);

            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));

            base.InitializeToolGuideDialog(dialog);
        }

        /// <summary>
        /// Any name outside these six cases returns Fixed.
        /// </summary>
        private SpecialResultsSupportBcTool.SupportToolMode GetCommandToolMode(UICommand cmd)
        {
            switch (cmd.CommandName)
            {
                case "SetFixedSupportToolGuide": return SpecialResultsSupportBcTool.SupportToolMode.Fixed;
                case "SetFrictionlessSupportToolGuide": return SpecialResultsSupportBcTool.SupportToolMode.Frictionless;
                case "SetPlanarSupportToolGuide": return SpecialResultsSupportBcTool.SupportToolMode.Planar;
                case "SetBallSupportToolGuide": return SpecialResultsSupportBcTool.SupportToolMode.Ball;
                case "SetCylindricalSupportToolGuide": return SpecialResultsSupportBcTool.SupportToolMode.Cylindrical;
                case "SetHingedSupportToolGuide": return SpecialResultsSupportBcTool.SupportToolMode.Hinged;
            }
            return SpecialResultsSupportBcTool.SupportToolMode.Fixed;
        }

        private void ModeToolGuide_Execute(object sender, UICommandEventArgs e)
        {
            // Commands are ignored while this handler is not active.
            if (!IsActive) return;
            UICommand cmd = (UICommand)sender;
            toolMode = GetCommandToolMode(cmd);

            // Refiltering after the mode change makes the current selection match the new mode.
            tool.RefilterSelection();
        }

        private void ModeToolGuide_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand cmd = (UICommand)sender;
            // The button is checked when its name maps to the current mode.
            cmd.Checked = GetCommandToolMode(cmd) == toolMode;
        }

        private void CompleteToolGuide_Execute(object sender, UICommandEventArgs e)
        {
            Complete();
        }

        private void CompleteOperation()
        {
            // Kinds are tried in priority order, named selections then faces then mesh points, and
            // only the first non-empty kind is used. For example, two faces and one mesh point in
            // the root selection apply to the two faces only.
            ICollection<IEvaluation> selection = null;

            if (selection == null)
            {
                List<INamedSelection> namedSelectionSelection = Window.RootContext.Selection.OfType<INamedSelection>().ToList();
                if (namedSelectionSelection.Count > 0) selection = CollectionHelper.Create<IEvaluation>(namedSelectionSelection);
            }

            if (selection == null)
            {
                List<INominalFace> faceSelection = Window.RootContext.Selection.OfType<INominalFace>().ToList();
                if (faceSelection.Count > 0) selection = CollectionHelper.Create<IEvaluation>(faceSelection);
            }
            
            if (selection == null)
            {
                List<IMeshPoint> pointSelection = Window.RootContext.Selection.OfType<IMeshPoint>().ToList();
                if (pointSelection.Count > 0) selection = CollectionHelper.Create<IEvaluation>(pointSelection);
            }

            // A selection with none of the three kinds leaves everything unchanged.
            if (selection == null) return;

            // When the tool maps the mode to a support type, that branch runs and returns; the
            // boundary-condition branch below runs only when no support type exists.
            SupportType? fixSupport = SpecialResultsSupportBcTool.GetSupportTypeFromToolMode(toolMode);
            if (fixSupport.HasValue)
            {
                // The root selection is cleared after this call without checking any outcome.
                SpecialResultsSupportBCCommand.Execute(Window, MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution, selection, fixSupport.Value);
                // SetSelectionCommand.SuspendValidation is set through SetFlag for the duration of
                // the using block while the selection is cleared.
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                {
                    Window.RootContext.ClearSelection();
                }
                return;
            }

            if (toolMode == SpecialResultsSupportBcTool.SupportToolMode.Fixed || toolMode == SpecialResultsSupportBcTool.SupportToolMode.Frictionless)
            {
                // Fixed maps to Displacement and Frictionless to FrictionlessSupport; the command
                // starts with no existing boundary conditions and a trailing argument of 0.
                BoundaryConditionType type = toolMode == SpecialResultsSupportBcTool.SupportToolMode.Fixed ? BoundaryConditionType.Displacement : BoundaryConditionType.FrictionlessSupport;
                SpecialResultsBCCommand bcCmd = new SpecialResultsBCCommand(Window, MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution, EmptyCollection<INominalBoundaryCondition>.Default, selection, type, 0);
                // The selection is cleared only when the session reports that the command
                // executed.
                if (Session.Current.ExecuteCommand(bcCmd))
                {
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    {
                        Window.RootContext.ClearSelection();
                    }
                }
            }
        }

        private void CompleteToolGuide_Update(object sender, EventArgs e)
        {
            // With no window, the command's Enabled state is left unchanged.
            if (Window == null) return;

            UICommand cmd = sender as UICommand;
            if (cmd == null) return;

            cmd.Enabled = CanComplete;
        }

        /// <summary>
        /// Fixed and Frictionless also accept named selections; other modes need a face or mesh
        /// point. For example, a selection of only a named selection in Ball mode gives false and
        /// disables completion.
        /// </summary>
        public bool CanComplete
        {
            get
            {
                if (!IsActive) return false;

                if (ToolMode == SpecialResultsSupportBcTool.SupportToolMode.Fixed || ToolMode == SpecialResultsSupportBcTool.SupportToolMode.Frictionless)
                {
                    return Window.RootContext.Selection.Any(s => s is INominalFace || s is IMeshPoint || s is INamedSelection);
                }

                return Window.RootContext.Selection.Any(s => s is INominalFace || s is IMeshPoint);
            }
        }

        public string CompleteCommandName
        {
            get { return "BcToolGuideComplete"; }
        }

        /// <summary>
        /// IsActive and CanComplete are checked again here, so a direct call through the interface
        /// does nothing when the complete button would be disabled.
        /// </summary>
        public void Complete()
        {
            if (!IsActive) return;

            if (!CanComplete) return;

            CompleteOperation();
        }
    }
}
