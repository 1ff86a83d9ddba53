/*
 * Provides an interactive tool for editing a blend. Enabling it registers the tool as a selection
 * post-filter, hooks Ctrl key-up and active-tool changes on the window, and queues the handler's
 * setup from the current selection. The handler holds the current edit mode and a
 * KeepEditBlendTool flag, and the tool guide buttons switch modes or change the tool stack through
 * it. The selection filter accepts faces or sketch curves depending on the mode. When another tool
 * becomes active and only one tool remains on the stack, the tool clears the selection, closes the
 * blend edit and disables itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.UICommands;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class EditBlendTool : Tool, ISelectionPostFilter, IHasToolOptions
    {
        #region Variables
        /// <summary>
        /// Move, section, bend and replace-and-simplify buttons, shown as one centered group in the
        /// tool guide dialog and rebuilt on each InitializeToolGuideCommands call.
        /// </summary>
        private readonly List<UICommand> toolGuideMoveButtonGroupCommands = new List<UICommand>();
        /// <summary>
        /// Add-plane and remove-plane buttons, shown as a second centered group.
        /// </summary>
        private readonly List<UICommand> toolGuideAddButtonGroupCommands = new List<UICommand>();
        private UICommand toolGuideEditBlendSelect;
        /// <summary>
        /// Holds the edit mode and the KeepEditBlendTool flag; FindActiveHandler hands this same
        /// object to outside callers.
        /// </summary>
        private readonly EditBlendToolHandler handler;
        /// <summary>
        /// Set the first time the tool is enabled and cleared only in Window_ActiveToolChanged or
        /// by ReactivateEditBlendTool(true). While it is true, toggling IsEnabled skips the
        /// one-time setup, so the ActiveToolChanged subscription, handler setup and tool guide
        /// setup are not repeated.
        /// </summary>
        private bool enabled;
        private EditBlendOptionsPanel optionsPanel;
        #endregion

        #region Constructors
        public EditBlendTool(IInteractionWindow window)
            : base(window)
        {
            // One handler is created per tool and used for the tool's whole lifetime.
            handler = new EditBlendToolHandler(window);
        }
        #endregion

        #region Methods
        protected override void SetupHandles()
        {
        }
        #endregion

        #region Properties
        public override bool Locked
        {
            // The tool reports itself locked exactly while the handler asks to keep it.
            get { return handler.KeepEditBlendTool; }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The early return keeps window subscriptions balanced: enabling twice would add
                // CtrlKeyUp twice, and disabling twice would pop the filter twice.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                base.EnableHandler(handler, value);
                if (value)
                {
                    // The filter is pushed on enable and popped on disable, so every selection
                    // passes through IsValid only while the tool is enabled.
                    Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    Window.PopSelectionPostFilter(this, true);
                }
                if (value)
                {
                    Window.KeyUp += CtrlKeyUp;
                }
                else
                {
                    Window.KeyUp -= CtrlKeyUp;
                }
                // Example: enable (setup runs, enabled becomes true), disable (block skipped,
                // ActiveToolChanged stays subscribed), enable again (block skipped). The block
                // runs again only after Window_ActiveToolChanged resets the flag.
                if (!enabled)
                {
                    if (value)
                    {
                        Window.ActiveToolChanged += Window_ActiveToolChanged;
                    }
                    else if (!handler.KeepEditBlendTool)
                    {
                        Window.ActiveToolChanged -= Window_ActiveToolChanged;
                    }
                    // Setup from the selection is deferred through BeginInvoke on the active view
                    // so it runs after the current message. It is skipped when the window is
                    // already editing a blend.
                    if (value && !Window.IsEditBlend())
                    {
                        Window.ActiveView.BeginInvoke((MethodInvoker)delegate { handler.InitFromSelection(); });
                    }
                    // While the handler keeps the tool during a tool-stack change, the guide
                    // commands are left untouched.
                    if (!handler.KeepEditBlendTool)
                    {
                        InitializeToolGuideCommands(value);
                    }
                    if (value)
                    {
                        enabled = true;
                    }
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Neither; }
        }

        /// <summary>
        /// Reactivates the edit blend tool after the DesignBlend
        /// has been replaced by a body
        /// </summary>
        /// <param name="value"></param>
        public void ReactivateEditBlendTool(bool value)
        {
            // The ActiveToolChanged handler is added only when not already enabled, so it is never
            // subscribed twice; passing false does nothing.
            if (value && !enabled)
            {
                Window.ActiveToolChanged += Window_ActiveToolChanged;
                enabled = value;
            }
        }

        private void CtrlKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only the release of a Ctrl key reaches the handler; other keys are ignored.
            if (e.KeyValue == (int) System.Windows.Forms.Keys.ControlKey)
            {
                handler.CtrlKeyUp();
            }
        }
        #endregion

        #region Event Handlers

        private void Window_ActiveToolChanged(object sender, EventArgs e)
        {
            // Nothing happens while the handler keeps the tool or while the new active tool is
            // itself an edit blend tool.
            if (!handler.KeepEditBlendTool && !(Window.ActiveTool is EditBlendTool))
            {
                // Shutdown happens only when the stack holds exactly one tool; with a second tool
                // still stacked, this tool stays alive.
                if (Window.ToolStack.Count == 1)
                {
                    CurrentContext.ClearSelection();
                    // The close command is not issued while the undo manager reports that it is
                    // rolling, or when the window is no longer editing a blend.
                    if (Window.IsEditBlend() && !UndoManagerBase.Instance.IsRolling)
                        Commands.CloseEditBlendCommand.Execute(Window);
                    Window.ActiveToolChanged -= Window_ActiveToolChanged;
                    InitializeToolGuideCommands(false);
                    // enabled is cleared before IsEnabled is set to false, so the setter's disable
                    // path repeats the unsubscribe and the guide teardown. Removing an event
                    // handler that is already gone has no effect in C#.
                    enabled = false;
                    IsEnabled = false;
                }
            }
        }

        #endregion

        #region ISelectionPostFilter Members
        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            // A null selection, which clears the selection, is accepted in every mode except
            // Select.
            if (selection == null && handler.Mode != EditBlendMode.Select)
            {
                return true;
            }
            // In remove-plane mode only sketch curves with a master occurrence pass; in every
            // other mode only nominal faces with a master occurrence pass.
            if (handler.Mode != EditBlendMode.RemovePlane)
            {
                if (Occurrence.GetMaster(selection as INominalFace) != null)
                {
                    return true;
                }
            }
            else if (handler.Mode == EditBlendMode.RemovePlane && Occurrence.GetMaster(selection as ISketchCurve) != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region IHasToolOptions Members

        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public UserControl OptionsPanel
        {
            get { return null; }
        }

        public string OptionsPanelName
        {
            get { return OblaLio.Properties.Resources.BlendButtonText; }
        }

        protected virtual void OnPanelChanged(System.EventArgs e)
        {
            if (PanelChanged != null)
                PanelChanged(this, e);
        }

        public event EventHandler PanelChanged;

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Each enable wraps the dynamic panel in a new options object, and disabling drops the
            // reference.
            if (enable)
                this.optionsPanel = new EditBlendOptionsPanel(optionsPanel, this);
            else
                this.optionsPanel = null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Finds the EditBlendToolHandler of the first edit blend tool on the window's tool stack
        /// </summary>
        /// <param name="window">Reference to the window whose tool stack is searched</param>
        /// <returns>The handler of the edit blend tool or null if the window is not editing a blend or holds no edit blend tool</returns>
        public static EditBlendToolHandler FindActiveHandler(IInteractionWindow window)
        {
            // Returns null at once, without searching, when the window is not editing a blend.
            if (window.IsEditBlend())
            {
                // let's go up the tool stack until we find a EditBlendTool
                EditBlendTool tool = null;
                // The search runs from index 0 upward and stops at the first edit blend tool
                // found.
                for (int i = 0; i < window.ToolStack.Count; ++i)
                {
                    tool = window.ToolStack[i] as EditBlendTool;
                    if (tool != null)
                        break;
                }
                if (tool != null)
                    return tool.handler;
            }
            return null;
        }

        #endregion

        #region Tool Guide

        protected override void InitializeToolGuideCommands(bool enable)
        {
            base.InitializeToolGuideCommands(enable);

            // Clear previous button groups
            toolGuideMoveButtonGroupCommands.Clear();
            // Both group lists are emptied so repeated calls do not pile up duplicate buttons.
            toolGuideAddButtonGroupCommands.Clear();

            ICollection<UICommand> toolGuideCommands = ToolGuideCommands;
            // SetCommandHandlers receives the enable flag, so the same sequence serves both to
            // attach handlers and, on disable, to detach them.
            toolGuideEditBlendSelect = UICommandHelper.SetCommandHandlers("ToolGuideEditBlendSelect", ExecuteGuideEditBlendSelect, UpdateGuideEditBlendSelect, enable);
            toolGuideCommands.Add(toolGuideEditBlendSelect);

            UICommand uiCommand = UICommandHelper.SetCommandHandlers("ToolGuideEditBlendMove", ExecuteGuideEditBlendMove, UpdateGuideEditBlendMove, enable);
            toolGuideCommands.Add(uiCommand);
            toolGuideMoveButtonGroupCommands.Add(uiCommand);

            uiCommand = UICommandHelper.SetCommandHandlers("ToolGuideEditBlendSection", ExecuteGuideEditBlendSection, UpdateGuideEditBlendSection, enable);
            toolGuideCommands.Add(uiCommand);
            toolGuideMoveButtonGroupCommands.Add(uiCommand);

            uiCommand = UICommandHelper.SetCommandHandlers("ToolGuideEditBlendBend", ExecuteGuideEditBlendBend, UpdateGuideEditBlendBend, enable);
            toolGuideCommands.Add(uiCommand);
            toolGuideMoveButtonGroupCommands.Add(uiCommand);

            // ReplaceAndSimplify is an existing command that is only fetched, with no handlers
            // attached here, and shown in the move group.
            uiCommand = UICommandHelper.GetValidatedUICommand("ReplaceAndSimplify");
            toolGuideCommands.Add(uiCommand);
            toolGuideMoveButtonGroupCommands.Add(uiCommand);

            uiCommand = UICommandHelper.SetCommandHandlers("ToolGuideEditBlendAddPlane", ExecuteEditBlendAddPlane, UpdateEditBlendAddPlane, enable);
            toolGuideCommands.Add(uiCommand);
            toolGuideAddButtonGroupCommands.Add(uiCommand);

            uiCommand = UICommandHelper.SetCommandHandlers("ToolGuideEditBlendRemovePlane", ExecuteEditBlendRemovePlane, UpdateEditBlendRemovePlane, enable);
            toolGuideCommands.Add(uiCommand);
            toolGuideAddButtonGroupCommands.Add(uiCommand);

            // On disable the commands are still built so that their handlers get detached;
            // afterward the shared collection is emptied, while the group lists keep their entries
            // until the next call.
            if (!enable)
            {
                toolGuideCommands.Clear();
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // This call depends on an earlier InitializeToolGuideCommands(true), which fills this
            // field and both lists.
            dialog.AddButton(toolGuideEditBlendSelect);
            dialog.AddButtonGroup(toolGuideMoveButtonGroupCommands, ButtonGroupAlignment.Center);
            dialog.AddButtonGroup(toolGuideAddButtonGroupCommands, ButtonGroupAlignment.Center);
        }

        public void ExecuteGuideEditBlendSelect(object sender, UICommandEventArgs e)
        {
            // Every guide handler in this class does nothing unless the tool is active.
            if (IsActive)
            {
                handler.Mode = EditBlendMode.Select;
                // The UndoToolTransform request is issued only when the stack holds two tools,
                // that is, when another tool sits alongside this one.
                if (Window.ToolStack.Count == 2)
                    Commands.SetToolCommand.Execute(Window, null, null, SetToolOperation.UndoToolTransform);
                // Entering select mode also switches off the section view.
                if (this.Window.ShowSection)
                    OblaLio.Commands.ShowSectionCommand.Execute(Window, false);
                
            }
        }
        private void UpdateGuideEditBlendSelect(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var uiCommand = sender as UICommand;
                bool isCheck = (handler.Mode == EditBlendMode.Select);
                // Select is always enabled, whereas the other guide buttons follow IsEditBlend.
                uiCommand.Enabled = true;
                uiCommand.Checked = isCheck;
            }
        }

        public void ExecuteGuideEditBlendMove(object sender, UICommandEventArgs e)
        {
            if (IsActive)
            {
                handler.SwitchToMoveTool();
            }
        }
        private void UpdateGuideEditBlendMove(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var uiCommand = sender as UICommand;
                // When Window is null, Enabled keeps its previous value but Checked is still
                // updated.
                if (Window != null) uiCommand.Enabled = Window.IsEditBlend();
                uiCommand.Checked = (handler.Mode == EditBlendMode.Move);
            }
        }

        public void ExecuteGuideEditBlendSection(object sender, UICommandEventArgs e)
        {
            if (IsActive)
            {
                handler.SwitchToSectionTool();
            }
        }
        private void UpdateGuideEditBlendSection(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var uiCommand = sender as UICommand;
                if (Window != null) uiCommand.Enabled = Window.IsEditBlend();
                uiCommand.Checked = (handler.Mode == EditBlendMode.Section);
            }
        }

        public void ExecuteGuideEditBlendBend(object sender, UICommandEventArgs e)
        {
            if (IsActive)
            {
                handler.SwitchToBendTool();
            }
        }
        private void UpdateGuideEditBlendBend(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var uiCommand = sender as UICommand;
                if (Window != null) uiCommand.Enabled = Window.IsEditBlend();
                uiCommand.Checked = (handler.Mode == EditBlendMode.Bend);
            }
        }

        private void ExecuteEditBlendAddPlane(object sender, EventArgs e)
        {
            if (IsActive)
            {
                // Leaving a move, section, bend or replace mode: KeepEditBlendTool stays true
                // during SetToolCommand, so the resulting ActiveToolChanged and IsEnabled calls
                // skip shutdown and guide teardown. The flag is reset right after.
                if (handler.Mode == EditBlendMode.Move || handler.Mode == EditBlendMode.Section || handler.Mode == EditBlendMode.Bend || handler.Mode == EditBlendMode.Replace)
                {
                    if (Window.ToolStack.Count == 2)
                    {
                        handler.KeepEditBlendTool = true;
                        Commands.SetToolCommand.Execute(Window, null, null, SetToolOperation.UndoToolTransform);
                        handler.KeepEditBlendTool = false;
                    }
                }

                if (this.Window.ShowSection)
                {
                    OblaLio.Commands.ShowSectionCommand.Execute(this.Window, false);
                }
                // The mode is set last, after the tool stack change and after the section view is
                // hidden.
                handler.Mode = EditBlendMode.AddPlane;
            }
        }
        private void UpdateEditBlendAddPlane(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var uiCommand = sender as UICommand;
                if (Window != null) uiCommand.Enabled = Window.IsEditBlend();
                uiCommand.Checked = handler.Mode == EditBlendMode.AddPlane;
            }
        }

        private void ExecuteEditBlendRemovePlane(object sender, EventArgs e)
        {
            if (IsActive)
            {
                if (handler.Mode == EditBlendMode.Move || handler.Mode == EditBlendMode.Section || handler.Mode == EditBlendMode.Bend || handler.Mode == EditBlendMode.Replace)
                {
                    // Unlike add-plane, the mode becomes RemovePlane before the tool stack
                    // changes, so the handler is already in that mode during the SetToolCommand
                    // call.
                    handler.Mode = EditBlendMode.RemovePlane;
                    if (Window.ToolStack.Count == 2)
                    {
                        handler.KeepEditBlendTool = true;
                        Commands.SetToolCommand.Execute(Window, null, null, SetToolOperation.UndoToolTransform);
                        handler.KeepEditBlendTool = false;
                    }
                }
                else
                {
                    handler.Mode = EditBlendMode.RemovePlane;
                }
                // If anything is selected when this mode starts, DeleteEditBlendPlaneCommand runs
                // at once with an empty curve collection.
                if (CurrentContext.Selection.Count > 0)
                {
                    Commands.DeleteEditBlendPlaneCommand.Execute(Window, Collections.EmptyCollection<IEditBlendSketchCurve>.Default);
                }
                if (this.Window.ShowSection)
                {
                    OblaLio.Commands.ShowSectionCommand.Execute(this.Window, false);
                }
            }
        }
        private void UpdateEditBlendRemovePlane(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var uiCommand = sender as UICommand;
                if (Window != null) uiCommand.Enabled = Window.IsEditBlend();
                // Checked tracks the handler's mode on every update, so the button also reflects
                // mode changes made elsewhere.
                uiCommand.Checked = (handler.Mode == EditBlendMode.RemovePlane);
            }
        }
        #endregion
    }
}
