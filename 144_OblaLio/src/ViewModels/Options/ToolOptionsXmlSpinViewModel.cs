/*
 * Keeps a spin box view model in step with a UICommand's SpinBoxStateInternal in both directions.
 * Command updates and control-state changes both copy range, precision, step, hint and value from
 * the command into the view model. An edit to Text goes the other way: it is pushed into the state
 * and the command text, journaled, and reported through the command's text-changed event.
 */
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Xsd;

namespace OblaLio.ViewModels.Options
{
    internal class ToolOptionsXmlSpinViewModel : ToolOptionsSpinViewModel
    {
        public ToolOptionsXmlSpinViewModel(CT_SpinBox xsd)
            : base(xsd)
        {
        }

        protected override void CommandControlStateChanged(UICommand sender)
        {
            CommandUpdated(sender);
        }

        /// <summary>
        /// Each field is copied only when it differs, so unchanged properties are not reassigned;
        /// Value is applied last, after the range, decimal places and increment have been copied.
        /// </summary>
        protected override void CommandUpdated(UICommand sender)
        {
            var state = sender.ControlStateInternal as SpinBoxStateInternal;
            if (this.MinimumValue != state.MinimumValue)
            {
                this.MinimumValue = state.MinimumValue;
            }
            if (this.MaximumValue != state.MaximumValue)
            {
                this.MaximumValue = state.MaximumValue;
            }
            if (this.DecimalPlaces != state.DecimalPlaces)
            {
                this.DecimalPlaces = state.DecimalPlaces;
            }
            if (this.Increment != state.Increment)
            {
                this.Increment = state.Increment;
            }
            if (this.Hint != sender.Hint)
            {
                this.Hint = sender.Hint;
            }
            if (this.Value != state.Value)
            {
                this.SetValue(state.Value);
            }
        }

        public override string Text 
        { 
            get => base.Text; 
            set
            {

                if (base.Text!=value)
                {
                    // The old text is captured before SetValue, so OnTextChanged receives the
                    // prior text. The new text is read back from base.Text after SetText, so
                    // listeners get what SetText produced rather than the raw input.
                    var oldText = base.Text;
                    this.SetValue(value);
                    SetText(this.Value);
                    var state = command.ControlStateInternal as SpinBoxStateInternal;
                    state.Value = this.Value;
                    command.Text = state.ToString();
                    JournalCommandTextChange(command);
                    command.OnTextChanged(command, oldText, base.Text);
                }
            }
        }
    }
}
