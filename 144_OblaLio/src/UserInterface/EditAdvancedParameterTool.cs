/*
 * Window tool that guides the editing of a script tool proxy's measure and modify scripts. It
 * copies both scripts from the proxy when constructed. Its tool guide dialog offers six commands:
 * five start another tool (pull, move, script measure, measure, mass properties) inside a SetFlag
 * scope on CloseScriptsOnToolChange, and the last commits the edited scripts through an
 * EditAdvancedParameterDefinitionCommand. Enabling the tool subscribes to selection changes and
 * registers the command handlers, and disabling it undoes both. A selection change after the proxy
 * is no longer alive switches the window to the normal selection tool.
 */
using System;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class EditAdvancedParameterTool : WindowTool, IToolGuide, IAdvancedParameterTool
    {
        public EditAdvancedParameterTool(IInteractionWindow window, IScriptToolProxy scriptToolProxy) : base(window)
        {
            this.scriptToolProxy = scriptToolProxy;
            // The working copies start equal to the proxy's scripts, so Complete stays disabled
            // until at least one of them is changed.
            this.MeasureScript = scriptToolProxy.MeasureScript;
            this.ModifyScript = scriptToolProxy.ModifyScript;
        }

        /// <summary>
        /// Working measure script; it is compared with the proxy's script when enabling Complete
        /// and is passed to the edit command.
        /// </summary>
        public string MeasureScript { get; set; }

        public string ModifyScript { get; set; }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Prevents adding the selection handler twice, or removing it without having added
                // it, when the same value is set again.
                if (value == this.IsEnabled)
                {
                    return;
                }
                if (value)
                {
                    base.Window.SelectionChanged += this.WindowOnSelectionChanged;
                }
                else
                {
                    base.Window.SelectionChanged -= this.WindowOnSelectionChanged;
                }
                this.SetCommandHandlers(value);
                base.IsEnabled = value;
            }
        }

        private void WindowOnSelectionChanged(object sender, SelectionEventArgs e)
        {
            // If the edited proxy is no longer alive, the tool replaces itself with a normal
            // SelectionTool on the next selection change.
            if (!NominalHelper.IsAlive(this.scriptToolProxy))
            {
                SetToolCommand.Execute(base.Window, new SelectionTool(base.Window, SelectionToolMode.Normal), null, SetToolOperation.Default);
            }
        }

        public bool Locked
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset to any subscribers; nothing happens when there are none.
        /// </summary>
        public void ResetToolGuide()
        {
            if (this.Reset != null)
            {
                this.Reset(this, EventArgs.Empty);
            }
        }

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Each command gets its own button group, in this order; the names must match those
            // registered in SetCommandHandlers.
            UICommand command = UICommandManager.Instance.GetUICommand("AdvParamSetPullTool");
            dialog.AddButtonGroup(new UICommand[] { command });
            command = UICommandManager.Instance.GetUICommand("AdvParamSetMoveTool");
            dialog.AddButtonGroup(new UICommand[] { command });
            command = UICommandManager.Instance.GetUICommand("AdvParamSetScriptMeasureTool");
            dialog.AddButtonGroup(new UICommand[] { command });
            command = UICommandManager.Instance.GetUICommand("AdvParamSetMeasureTool");
            dialog.AddButtonGroup(new UICommand[] { command });
            command = UICommandManager.Instance.GetUICommand("AdvParamSetMassPropsTool");
            dialog.AddButtonGroup(new UICommand[] { command });
            command = UICommandManager.Instance.GetUICommand("AdvParamComplete");
            dialog.AddButtonGroup(new UICommand[] { command });
        }

        /// <summary>
        /// Attaches the execute and update handlers for all six guide commands when add is true,
        /// and detaches them when it is false; only the IsEnabled setter calls this.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("AdvParamSetPullTool", new UICommandEventHandler(this.advParamSetPullToolCommand_Execute), new EventHandler(this.advParamSetPullToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetMoveTool", new UICommandEventHandler(this.advParamSetMoveToolCommand_Execute), new EventHandler(this.advParamSetMoveToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetScriptMeasureTool", new UICommandEventHandler(this.advParamSetScriptMeasureToolCommand_Execute), new EventHandler(this.advParamSetScriptMeasureToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetMeasureTool", new UICommandEventHandler(this.advParamSetMeasureToolCommand_Execute), new EventHandler(this.advParamSetMeasureToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetMassPropsTool", new UICommandEventHandler(this.advParamSetMassPropsToolCommand_Execute), new EventHandler(this.advParamSetMassPropsToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamComplete", new UICommandEventHandler(this.advParamCompleteCommand_Execute), new EventHandler(this.advParamCompleteCommand_Update), add);
        }

        /// <summary>
        /// The tool-switching commands are always enabled while their handlers are attached.
        /// </summary>
        private void advParamSetPullToolCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = true;
        }

        private void advParamSetPullToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            PullTool pullTool = new PullTool(base.Window);
            // The switch runs inside a SetFlag scope over CloseScriptsOnToolChange with the value
            // false; the scope ends when the using block disposes it.
            using (new SetFlag(EditAdvancedParameterTool.CloseScriptsOnToolChange, false, true))
            {
                // Starts the pull tool with SetToolOperation.Start and the label Define Edit; the
                // move tool uses the same label, and the three measuring tools use Define
                // Measurment.
                SetToolCommand.Execute(base.Window, pullTool, "Define Edit", SetToolOperation.Start);
            }
        }

        private void advParamSetMoveToolCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = true;
        }

        private void advParamSetMoveToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            TransformTool transformTool = new TransformTool(base.Window, TransformToolMode.Objects);
            using (new SetFlag(EditAdvancedParameterTool.CloseScriptsOnToolChange, false, true))
            {
                SetToolCommand.Execute(base.Window, transformTool, "Define Edit", SetToolOperation.Start);
            }
        }

        private void advParamSetScriptMeasureToolCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = true;
        }

        private void advParamSetScriptMeasureToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            ScriptMeasureTool tool = new ScriptMeasureTool(base.Window);
            using (new SetFlag(EditAdvancedParameterTool.CloseScriptsOnToolChange, false, true))
            {
                SetToolCommand.Execute(base.Window, tool, "Define Measurment", SetToolOperation.Start);
            }
        }

        private void advParamSetMeasureToolCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = true;
        }

        private void advParamSetMeasureToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            MeasureTool tool = new MeasureTool(base.Window);
            using (new SetFlag(EditAdvancedParameterTool.CloseScriptsOnToolChange, false, true))
            {
                SetToolCommand.Execute(base.Window, tool, "Define Measurment", SetToolOperation.Start);
            }
        }

        private void advParamSetMassPropsToolCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = true;
        }

        private void advParamSetMassPropsToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            MassPropertiesTool tool = new MassPropertiesTool(base.Window);
            using (new SetFlag(EditAdvancedParameterTool.CloseScriptsOnToolChange, false, true))
            {
                SetToolCommand.Execute(base.Window, tool, "Define Measurment", SetToolOperation.Start);
            }
        }

        private void advParamCompleteCommand_Update(object sender, EventArgs e)
        {
            // If the proxy is no longer alive, the command's Enabled state is left as it was.
            if (!NominalHelper.IsAlive(this.scriptToolProxy))
            {
                return;
            }
            UICommand uicommand = (UICommand)sender;
            // scriptChanged records that at least one script differs from the proxy; validationFailed records that a
            // changed script failed validation.
            bool scriptChanged = false;
            bool validationFailed = false;
            // A null or empty working script counts as unchanged and is never validated.
            if (!string.IsNullOrEmpty(this.MeasureScript))
            {
                // Line breaks are removed before comparing, so a script that differs only in CR or
                // LF characters counts as unchanged; for example "x=1" followed by CR LF and "y=2"
                // compares equal to "x=1y=2".
                string strA = this.MeasureScript.Replace("\n", string.Empty).Replace("\r", string.Empty);
                string b = this.scriptToolProxy.MeasureScript.Replace("\n", string.Empty).Replace("\r", string.Empty);
                if (!string.Equals(strA, b))
                {
                    scriptChanged = true;
                    // Only a changed script is validated, against the proxy's document.
                    if (!ParameterScriptHelper.IsMeasureScriptValid(this.scriptToolProxy.Context.Document, this.MeasureScript))
                    {
                        validationFailed = true;
                    }
                }
            }
            if (!string.IsNullOrEmpty(this.ModifyScript))
            {
                string strA2 = this.ModifyScript.Replace("\n", string.Empty).Replace("\r", string.Empty);
                string b2 = this.scriptToolProxy.ModifyScript.Replace("\n", string.Empty).Replace("\r", string.Empty);
                if (!string.Equals(strA2, b2))
                {
                    scriptChanged = true;
                    if (!ParameterScriptHelper.IsModifyScriptValid(this.scriptToolProxy.Context.Document, this.ModifyScript))
                    {
                        validationFailed = true;
                    }
                }
            }
            // Complete is enabled only if at least one script changed and no changed script failed
            // validation; for example, a changed valid measure script with an unchanged modify
            // script enables it, but a changed invalid modify script disables it whatever the
            // measure script is.
            if (scriptChanged && !validationFailed)
            {
                uicommand.Enabled = true;
                return;
            }
            uicommand.Enabled = false;
        }

        private void advParamCompleteCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Commits both working scripts, including one that is unchanged or empty, by running
            // the command through the session.
            EditAdvancedParameterDefinitionCommand cmd = new EditAdvancedParameterDefinitionCommand(base.Window, this.scriptToolProxy, this.MeasureScript, this.ModifyScript);
            Session.Current.ExecuteCommand(cmd);
        }

        /// <summary>
        /// The proxy being edited; it is set once in the constructor, and its liveness is checked
        /// in the selection handler and the Complete update handler.
        /// </summary>
        private IScriptToolProxy scriptToolProxy;

        /// <summary>
        /// Static, so every instance shares it; it starts true through Flag's conversion from bool,
        /// and each tool-switch command wraps its switch in a SetFlag scope over it.
        /// </summary>
        public static Flag CloseScriptsOnToolChange = true;
    }
}
