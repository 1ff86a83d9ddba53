/*
 * Holds two option-panel pieces. InputCheckBoxItem is a checkbox whose Checked setter also enables
 * or disables the controls of its linked text input. RemoveFilletsPanelGroup builds the fix group
 * for removal tools: an auto-extend checkbox and a width-proportion input limited to the range 0
 * to 1. The group registers the FillToolAutoExtend command handlers in its constructor and removes
 * them when disposed. The auto-extend state is a plain field that the command toggles, and it is
 * not persisted.
 */
using System;
using System.Windows.Forms;

using OblaLio;
using OblaLio.UICommands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class InputCheckBoxItem : DevComponents.DotNetBar.CheckBoxItem
    {
        readonly CheckBoxTextInputBase textInput;

        public InputCheckBoxItem(CheckBoxTextInputBase textInput)
        {
            this.textInput = textInput;
        }

        public override bool Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                base.Checked = value;
                // The linked controls follow every set, including a set that leaves the value
                // unchanged.
                textInput.EnableControls(value);
            }
        }
    }

    internal class RemoveFilletsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Starts as false in each new group, so the setting is not kept when the panel is rebuilt.
        /// </summary>
        private bool autoExtend;

        private readonly INumericInputOption widthInput;
        private readonly BaseRemoveHandler handler;

        public RemoveFilletsPanelGroup(IDynamicToolOptionsPanel panel, BaseRemoveHandler handler)
            : base(panel)
        {
            this.handler = handler;
            SubItems.Add(CreateCheckBox("FillToolAutoExtend"));
            // The label is supplied through a lambda, so the resource is looked up when needed;
            // the input sits at index 0.
            widthInput = CreateTextInput(SubItems, OptionValueType.PositiveDouble, () => Resources.FindFixWidthProportionLabel, handler, 0);
            widthInput.MinimumValue = 0;
            // Values are bounded by 0 and 1, so the input accepts a proportion such as 0.5.
            widthInput.MaximumValue = 1;
            // The handlers are registered at construction, which ties their lifetime to this
            // group.
            SetCommandHandlers(true);
        }

        protected override string HeaderText
        {
            get { return Resources.CaeToolPanelGroupFix; }
        }

        public bool AutoExtend
        {
            get { return autoExtend; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handlers are removed only on the disposing path, before the base class
                // cleans up.
                SetCommandHandlers(false);
            }

            base.Dispose(disposing);
        }

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(
                "FillToolAutoExtend",
                FillToolAutoExtend_Execute,
                FillToolAutoExtend_Update,
                add);
        }

        private void FillToolAutoExtend_Execute(object sender, UICommandEventArgs e)
        {
            // Command events are ignored while the owning handler is inactive, so the state cannot
            // be toggled by another tool.
            if (!handler.IsActive)
                return;

            autoExtend = !autoExtend;
        }

        private void FillToolAutoExtend_Update(object sender, EventArgs e)
        {
            if (!handler.IsActive)
                return;

            UICommand command = (UICommand)sender;

            command.Checked = autoExtend;
        }

        public INumericInputOption WidthInput
        {
            get { return widthInput; }
        }    
    }

}
