/*
 * A selection handler for subdividing whole subdivision bodies with a chosen cut count. While
 * enabled, it uses full select mode, up-selects preselected faces to bodies, checks the select
 * command, registers the complete command's handlers, and transfers the persistent cut count to or
 * from the input. Disabling returns to single mode and reverses each of these steps. The cut-count
 * input is created by the extended options group and stored in SubDSubdivideCutCount. The complete
 * command builds a SubDSubdivideCommand from every selected body and that value.
 */
using System;
using System.Linq;
using DevComponents.DotNetBar;
using Unity;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class SubDSubdivideHandler  : BaseSubDSelectHandler
    {
        public SubDSubdivideHandler(IInteractionWindow window) : base(window)
		{
		}

        /// <summary>
        /// This is a persistent option keyed "SubDSubdivideCutCount" with a default of 1.0. The
        /// IsEnabled setter moves its value to or from the input.
        /// </summary>
        private readonly TextInputPersistentToolOption _subDSubdivideCutCount = new TextInputPersistentToolOption("SubDSubdivideCutCount", 1.0, true);
        private SubDSubdivideOptionsGroup _optionsGroup;

        /// <summary>
        /// Execute reads Value from this input, so it must be assigned before the complete command
        /// runs.
        /// </summary>
        internal INumericInputOptionWithDefault SubDSubdivideCutCount { get; set; }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                _optionsGroup = new SubDSubdivideOptionsGroup(optionsPanel, this);
            }
            else
            {
                // The disable path needs an earlier enable call to have created the group.
                // Otherwise _optionsGroup is null and this throws NullReferenceException.
                _optionsGroup.Dispose();
                _optionsGroup = null;
            }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (target is null) return false;
            INominalBody body = target as INominalBody;
            if (body != null)
            {
                // Only bodies whose form's body is a subdivision body pass. A null form gives
                // false.
                if (body?.Form?.Body is Modeler.ISubDivBody)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                if (value == base.IsEnabled) return;
                base.IsEnabled = value;
                if (value)
                {
                    // Full mode is also the condition the preselection handler checks before
                    // calling ToolHelper.UpselectFacesToBodies.
                    Mode = SelectMode.Full;
                    Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                }
                else
                {
                    Mode = SelectMode.Single;
                    Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
                }
                UICommandManager.Instance.GetUICommand("SubDSubdivideToolSelect").Checked = value;
                SetCommandHandlers(value);
                // The transfer direction follows value, and it runs after the command handlers
                // have been set.
                _subDSubdivideCutCount.TransferValue(this, SubDSubdivideCutCount, value);
            }
        }


        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton((UICommand)UICommandManager.Instance.GetUICommand("SubDSubdivideToolSelect"));
            dialog.AddButton((UICommand)UICommandManager.Instance.GetUICommand("SubDSubdivideToolComplete"));
        }


        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (Mode == SelectMode.Full)
            {
                ToolHelper.UpselectFacesToBodies(e);
            }
        }

        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("SubDSubdivideToolComplete", SubDSubdivideToolComplete_Execute, SubDSubdivideToolComplete_Update, add);
        }

        private void SubDSubdivideToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;

            // Every selected body is passed, with no subdivision check here. The cut count is cast
            // to int, which truncates, so 2.9 would give 2.
            var selectBodies = new System.Collections.Generic.List<INominalBody>(window.RootContext.Selection.OfType<INominalBody>());

                // Create the command.
                SubDSubdivideCommand split = new SubDSubdivideCommand(window, selectBodies, (int)SubDSubdivideCutCount.Value);
                Session.Current.ExecuteCommand(split);
        }

        private void SubDSubdivideToolComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            // The command is enabled when at least one selected item is a subdivision body. An
            // empty selection disables it.
            var selection = InteractionWindow.ActiveWindow.RootContext.Selection;
            ((UICommand)sender).Enabled = selection.Any(eval =>
            {
                INominalBody body = eval as INominalBody;
                return body?.Form?.Body is Modeler.ISubDivBody;
            });
        }
    }
}
