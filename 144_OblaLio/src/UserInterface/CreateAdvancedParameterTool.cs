/*
 * A window tool that guides the user through defining a script-driven parameter. Guide-dialog
 * buttons push an editing tool (pull or move) or a measuring tool (script measure, measure, mass
 * properties) onto the tool stack, and each button first clears the script it is about to define.
 * The ModifyScript and MeasureScript strings are the shared state: the measuring buttons enable
 * only once a modify script exists, and completion enables only when both scripts validate against
 * the current part's document. Command handlers are attached when the tool becomes enabled and
 * detached when it is disabled. CreateToolProxy turns both scripts and a measured starting value
 * into a script proxy evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using Point = OblaLio.Geometry.Point3D;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Commands;
using System.Windows.Media;

namespace OblaLio.UserInterface
{
    public class CreateAdvancedParameterTool : WindowTool, IToolGuide, IHasToolProxy, ITool, IAdvancedParameterTool
    {
        /// <summary>
        /// Cleared before each measuring tool is pushed; an empty value keeps completion disabled
        /// and stops proxy creation.
        /// </summary>
        public string MeasureScript { get; set; }

        /// <summary>
        /// While this is empty, all three measuring buttons and completion stay disabled.
        /// </summary>
        public string ModifyScript { get; set; }

        public CreateAdvancedParameterTool(IInteractionWindow window)
            : base(window)
        {
            // Both start as empty strings rather than null, so the IsNullOrEmpty checks treat a
            // fresh tool as having neither step defined.
            this.MeasureScript = "";
            this.ModifyScript = "";
        }

        /// <summary>
        /// Raised by ResetToolGuide when at least one handler is attached.
        /// </summary>
        public event EventHandler Reset;

        public void ResetToolGuide()
        {
            if (this.Reset != null)
            {
                this.Reset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool Locked
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Attaches (add true) or detaches (add false) the execute and update handlers of the six
        /// guide commands. The names must match the ones fetched in InitializeToolGuideDialog, and
        /// the IsEnabled setter calls this once per state change.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("AdvParamSetPullTool", new UICommandEventHandler(advParamSetPullToolCommand_Execute), new EventHandler(advParamSetPullToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetMoveTool", new UICommandEventHandler(advParamSetMoveToolCommand_Execute), new EventHandler(advParamSetMoveToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetScriptMeasureTool", new UICommandEventHandler(advParamSetScriptMeasureToolCommand_Execute), new EventHandler(advParamSetScriptMeasureToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetMeasureTool", new UICommandEventHandler(advParamSetMeasureToolCommand_Execute), new EventHandler(advParamSetMeasureToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamSetMassPropsTool", new UICommandEventHandler(advParamSetMassPropsToolCommand_Execute), new EventHandler(advParamSetMassPropsToolCommand_Update), add);
            UICommandHelper.SetCommandHandlers("AdvParamComplete", new UICommandEventHandler(advParamCompleteCommand_Execute), new EventHandler(advParamCompleteCommand_Update), add);
        }

        /// <summary>
        /// Each command gets its own one-button group, in this order: editing tools, then measuring
        /// tools, then completion.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            UICommand command6 = UICommandManager.Instance.GetUICommand("AdvParamSetPullTool");
            dialog.AddButtonGroup(new UICommand[] { command6 });
            UICommand command7 = UICommandManager.Instance.GetUICommand("AdvParamSetMoveTool");
            dialog.AddButtonGroup(new UICommand[] { command7 });
            UICommand command5 = UICommandManager.Instance.GetUICommand("AdvParamSetScriptMeasureTool");
            dialog.AddButtonGroup(new UICommand[] { command5 });
            UICommand command3 = UICommandManager.Instance.GetUICommand("AdvParamSetMeasureTool");
            dialog.AddButtonGroup(new UICommand[] { command3 });
            UICommand command4 = UICommandManager.Instance.GetUICommand("AdvParamSetMassPropsTool");
            dialog.AddButtonGroup(new UICommand[] { command4 });
            UICommand command = UICommandManager.Instance.GetUICommand("AdvParamComplete");
            dialog.AddButtonGroup(new UICommand[] { command });
        }

        private void advParamSetPullToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = true;
        }

        private void advParamSetPullToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Clearing first disables the measuring and completion buttons until a new modify
            // script is set.
            this.ModifyScript = "";
            PullTool tool = new PullTool(base.Window);
            // Pushes onto the tool stack instead of replacing the current tool, unlike completion,
            // which replaces it with the selection tool.
            SetToolCommand.Execute(base.Window, tool, "Define Edit", SetToolOperation.Push);

        }

        private void advParamSetMoveToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = true;
        }

        private void advParamSetMoveToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Same reset as for the pull tool, so a previous edit definition cannot carry over.
            this.ModifyScript = "";
            TransformTool tool = new TransformTool(base.Window, TransformToolMode.Objects);
            SetToolCommand.Execute(base.Window, tool, "Define Edit", SetToolOperation.Push);
        }

        private void advParamSetScriptMeasureToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Measuring is offered only after an edit has been defined.
            command.Enabled = !string.IsNullOrEmpty(this.ModifyScript);
        }

        private void advParamSetScriptMeasureToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Clearing first keeps completion disabled until a new measure script is set.
            this.MeasureScript = "";
            ScriptMeasureTool tool = new ScriptMeasureTool(base.Window);
            SetToolCommand.Execute(base.Window, tool, "Define Measurment", SetToolOperation.Push);
        }

        private void advParamSetMeasureToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = !string.IsNullOrEmpty(this.ModifyScript);
        }

        private void advParamSetMeasureToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Each of the three measuring commands clears the same MeasureScript, so only the most
            // recently chosen measurement counts.
            this.MeasureScript = "";
            MeasureTool tool = new MeasureTool(base.Window);
            SetToolCommand.Execute(base.Window, tool, "Define Measurment", SetToolOperation.Push);
        }

        private void advParamSetMassPropsToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = !string.IsNullOrEmpty(this.ModifyScript);
        }

        private void advParamSetMassPropsToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.MeasureScript = "";
            MassPropertiesTool tool = new MassPropertiesTool(base.Window);
            SetToolCommand.Execute(base.Window, tool, "Define Measurment", SetToolOperation.Push);
        }

        private void advParamCompleteCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Validity is checked on every update, against the document of the active window's
            // current part.
            IDocument document = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow).Context.Document;
            // The empty check short-circuits, so the validators only ever receive non-empty
            // scripts.
            bool modifyValid = !string.IsNullOrEmpty(this.ModifyScript) && ParameterScriptHelper.IsModifyScriptValid(document, this.ModifyScript);
            bool measureValid = !string.IsNullOrEmpty(this.MeasureScript) && ParameterScriptHelper.IsMeasureScriptValid(document, this.MeasureScript);
            command.Enabled = modifyValid && measureValid;
        }

        private void advParamCompleteCommand_Execute(object sender, UICommandEventArgs e)
        {
            // With nothing selected, the root part becomes the selection, so the named group has
            // something to contain.
            if (base.Window.RootContext.Selection.Count < 1)
                base.Window.RootContext.Selection = new List<IEvaluation> { CurrentPartHelper.GetRootPart(base.Window) };
            CreateNamedSelectionGroupCommand command = new CreateNamedSelectionGroupCommand(this.Window, this.Window.RootContext.ActiveContext, true, false);
            // Runs through the session's command execution rather than being applied directly.
            Session.Current.ExecuteCommand(command);
            // Replacing the tool with a normal selection tool ends the guided workflow.
            SetToolCommand.Execute(base.Window, new SelectionTool(base.Window, SelectionToolMode.Normal), null, SetToolOperation.Replace);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the current state again returns early. This means handlers are never
                // attached twice and never detached when they were not attached.
                if (value == this.IsEnabled)
                    return;
                if (value)
                {
                    var parameterEnvironment = ParameterScriptHelper.ParameterEnvironment;
                }
                // Handlers are attached or detached before the base state changes.
                this.SetCommandHandlers(value);
                base.IsEnabled = value;
            }
        }

        /// <summary>
        /// Scans the open script editor documents for one whose name contains "edit.py" and one
        /// whose name contains "measure.py", and returns true only when both are found. A later
        /// match overwrites an earlier one. A name containing both strings counts only as the edit
        /// document because of the else-if. Only whether the texts were found is used, not their
        /// content.
        /// </summary>
        public bool CanCreateToolProxy(IInteractionContext context)
        {
            string registerEdit = null;
            string measureCode = null;
            var documents = Session.Current.ScriptingContext.ActiveEditorViewModel.GetDocuments();
            foreach (ScriptEditorContracts.ViewModels.IDocumentEditorViewModel document in documents)
            {
                if (document.Name.Contains("edit.py"))
                {
                    registerEdit = document.Text;
                }
                else if (document.Name.Contains("measure.py"))
                {
                    measureCode = document.Text;
                }
            }
            if (registerEdit is null || measureCode is null) { return false; }
            return true;
        }

        public bool CreateToolProxy(IInteractionContext context, IStoredSelection storedSelection)
        {
            // Both scripts must be non-empty; otherwise nothing is created and false is returned.
            if (!string.IsNullOrEmpty(this.MeasureScript) && !string.IsNullOrEmpty(this.ModifyScript))
            {
                double currentValue;
                string measureScript;
                // Runs the measure script on the stored selection's document to get the starting
                // value. If that fails, false is returned before any proxy exists.
                if (!ParameterScriptHelper.TryGetValueFromMeasureScript(storedSelection.Context.Document, this.MeasureScript, out currentValue, out measureScript))
                    return false;
                // The proxy definition holds the stored selection's definition, both scripts and
                // the measured value, and its evaluation is created in the stored selection's
                // context.
                new ScriptToolProxyDef(storedSelection.Definition, this.ModifyScript, this.MeasureScript, currentValue).CreateEvaluation(storedSelection.Context);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Nothing is restored from a proxy.
        /// </summary>
        public void RestoreFromToolProxy(IInteractionContext context, IToolProxy toolProxy)
        {
        }

        /// <summary>
        /// The tool keeps no proxy of its own: the script proxy it creates measures and sets its
        /// value through its scripts, so there is no value here to read or set.
        /// </summary>
        public bool TryGetDimensionValue(out double value, out Numeric.ValueInfo valueInfo)
        {
            return TryGetHelper.Failed(out value, out valueInfo);
        }

        public bool SetDimensionValue(double value)
        {
            // Every value is rejected.
            return false;
        }

        /// <summary>
        /// Neither property is assigned, so both read false.
        /// </summary>
        public bool EnableDimensionActionButton { get; }
        public bool ShowDimensionActionButton { get; }

        /// <summary>
        /// Plain stored flag with no logic of its own here.
        /// </summary>
        public bool CreateMidSurfaceDrivingDim
        {
            get;
            set;
        }
    }
}
