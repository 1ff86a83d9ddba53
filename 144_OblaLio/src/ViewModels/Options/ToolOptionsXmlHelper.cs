/*
 * Turns deserialized tool options XML elements into view models, and the subclasses below keep
 * those view models in step with their UI commands. Convert picks a view model by the element's
 * runtime type. Each subclass overrides CommandUpdated to pull text, hint, items or range from the
 * command. The overridden setters push user edits back to the command, raise OnTextChanged and
 * journal the change. After writing to the command, a setter takes on whatever value the command
 * or its control state ended up holding, so the view model never shows a value the command
 * refused.
 */
using System;
using System.Linq;
using OblaLio.Xsd;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Options
{
    internal static class ToolOptionsXmlHelper
    {
        /// <summary>
        /// Tests run in order and the first match wins; a null or unrecognised element returns
        /// null, because "is" is false for null.
        /// </summary>
        public static RalvoLio.ViewModels.Options.IToolOptionsBaseViewModel Convert(object xsd)
        {
            if (xsd is CT_ItemContainer)
            {
                return new ToolOptionsXmlContainerViewModel((CT_ItemContainer)xsd);
            }
            if (xsd is CT_Label)
            {
                return new ToolOptionsXmlLabelViewModel((CT_Label)xsd);
            }
            // Radio buttons and check boxes share one view model; the subclass constructor sets
            // the radio flag from the runtime type.
            if (xsd is CT_RadioButton)
            {
                return new ToolOptionsXmlCheckBoxViewModel((IRibbonItem)xsd);
            }
            if (xsd is CT_Checkbox)
            {
                return new ToolOptionsXmlCheckBoxViewModel((IRibbonItem)xsd);
            }
            if (xsd is CT_Textbox)
            {
                return new ToolOptionsXmlTextInputViewModel((CT_Textbox)xsd);
            }
            if (xsd is CT_Spacer)
            {
                // A spacer becomes a label with no text whose only effect is its minimum width.
                return new ToolOptionsXmlLabelViewModel((CT_Spacer)xsd);
            }
            if (xsd is CT_Combobox)
            {
                return new ToolOptionsXmlComboBoxViewModel((CT_Combobox)xsd);
            }
            if (xsd is CT_Slider)
            {
                return new ToolOptionsXmlSliderViewModel((CT_Slider)xsd);
            }
            if (xsd is CT_Button)
            {
                return new ToolOptionsXmlButtonViewModel((CT_Button)xsd);
            }
            if (xsd is CT_SpinBox)
            {
                return new ToolOptionsXmlSpinViewModel((CT_SpinBox)xsd);
            }
            return null;
        }

        /// <summary>
        /// A null or empty command name returns null without asking the command manager.
        /// </summary>
        public static UICommand GetCommand(IRibbonItem item)
        {
            if (!string.IsNullOrEmpty(item.UICommand))
            {
                return UICommandManager.Instance.GetUICommand(item.UICommand);
            }
            return null;
        }

    }

    internal class ToolOptionsXmlLabelViewModel : ToolOptionsLabelViewModel
    {
        public ToolOptionsXmlLabelViewModel(CT_Spacer xsd)
            : base(xsd)
        {
            // A missing width defaults to 3; non-numeric text makes Convert.ToInt32 throw, so
            // construction fails.
            this.MinWidth = string.IsNullOrEmpty(xsd.width) ? 3 : Convert.ToInt32(xsd.width);
        }

        /// <summary>
        /// Text and hint are assigned only when they differ from the command's, which avoids
        /// redundant change notifications.
        /// </summary>
        protected override void CommandUpdated(UICommand sender)
        {
            if(Value != sender.Text)
            {
                Value = sender.Text;
            }
            if(Hint != sender.Hint)
            {
                Hint = sender.Hint;
            }

            // The base update runs after the label's own text and hint are refreshed.
            base.CommandUpdated(sender);
        }
    }

    internal class ToolOptionsXmlCheckBoxViewModel : ToolOptionsCheckBoxViewModel
    {
        public ToolOptionsXmlCheckBoxViewModel(IRibbonItem item)
            :base(item, item is CT_RadioButton)
        { }
    }

    internal class ToolOptionsXmlTextInputViewModel : ToolOptionsTextInputViewModel
    {
        public ToolOptionsXmlTextInputViewModel(CT_Textbox xsd)
            : base(xsd)
        { 
            // The command may be null here, so the initial text and hint are copied only when it
            // exists.
            if (command != null)
            {
                Value = command.Text;
                Hint = command.Hint;
            }
        }

        protected override void CommandUpdated(UICommand sender)
        {
            if (Value != command.Text)
            { 
                Value = command.Text;
            }
            if (Hint != command.Hint)
            {
                Hint = command.Hint;
            }
        }

        /// <summary>
        /// The command gets the new text first; if it then reports different text, that text is
        /// what the view model stores.
        /// </summary>
        protected override void SetValueInternal(string value)
        {
            if (Value != value && command != null)
            {
                command.Text = value;
                if (value != command.Text)
                    value = command.Text;
            }
            base.SetValueInternal(value);
        }

        public override string Text
        {
            get { return base.Text; }
            set 
            {
                // Setting the same text returns early, so no text-changed event or journal entry
                // is produced.
                if (value == base.Text)
                    return;
                // The old text is captured before the base setter overwrites it, so OnTextChanged
                // receives both the old and the new value.
                string oldValue = base.Text;
                base.Text = value; 
                if (command != null)
                    command.OnTextChanged(command, oldValue, value);
                JournalCommandTextChange(command);
            }
        }
    }

    internal class ToolOptionsXmlComboBoxViewModel : ToolOptionsComboBoxViewModel<string>
    {
        public ToolOptionsXmlComboBoxViewModel(CT_Combobox xsd)
            : base(xsd)
        {
        }

        protected override void CommandUpdated(UICommand sender)
        {
            if (sender.ControlStateInternal is ComboBoxStateInternal cb)
            {
                // If the command's item list differs from Values, only the list is replaced in
                // this pass. Otherwise the selection is synced when SelectedIndex is 0 or more.
                // Example: items and Values both ["A","B"], SelectedIndex 1 and Value "A" lead to
                // SetValue("B").
                if (!cb.Items.SequenceEqual(Values.Select(v => v.ToString())))
                {
                    Values = new System.Collections.ObjectModel.ObservableCollection<string>(cb.Items);
                }
                else if (cb.SelectedIndex >= 0 && !Equals(Value, Values[cb.SelectedIndex]))
                {
                    SetValue(Values[cb.SelectedIndex]);
                }
            }
            if (Hint != sender.Hint)
            {
                Hint = sender.Hint;
            }
        }

        protected override string ConvertString(string value)
        {
            return value;
        }

        protected override void SetValueInternal(string value)
        {
            if (Value != value && command != null)
            {
                var state = command.ControlStateInternal as ComboBoxStateInternal;
                // A value not in the state's items triggers a refresh from the command first, in
                // case the item list has changed since the last update.
                if (!state.Items.Contains(value))
                    this.CommandUpdated(command);
                // Only a value the control state lists is written to the state and the command;
                // otherwise nothing is sent to the command.
                if (state.Items.Contains(value))
                {
                    state.Text = value.ToString();
                    command.Text = state.ToString();
                    command.OnTextChanged(command, Value, value);
                }
                // The view model then takes on the state's text, which stays unchanged if the
                // value was rejected.
                if (value != command.ControlStateInternal.Text)
                    value = command.ControlStateInternal.Text;
            }
            base.SetValueInternal(value);
        }

        public override string SelectedValue
        {
            get
            {
                return base.SelectedValue;
            }
            set
            {
                base.SelectedValue = value;
                // The change is journaled after the base setter has applied the selection.
                JournalCommandTextChange(command);
            }
        }
    }

    internal class ToolOptionsXmlSliderViewModel : ToolOptionsSliderViewModel<int>
    {
        public ToolOptionsXmlSliderViewModel(CT_Slider xsd)
            : base(xsd)
        {
        }

        protected override void CommandUpdated(UICommand sender)
        {
            var state = sender.ControlStateInternal as SliderStateInternal;
            // The value, maximum, minimum and hint are each copied only when they differ from the
            // control state.
            if (!Equals(Value, state.Value))
            {
                SetValue(state.Value);
            }
            if (Maximum != state.MaximumValue)
            {
                Maximum = state.MaximumValue;
            }
            if (Minimum != state.MinimumValue)
            {
                Minimum = state.MinimumValue;
            }

            if (Hint != sender.Hint)
            {
                Hint = sender.Hint;
            }
        }

        private readonly CT_Slider slider;

        public override int Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Order matters: the state is updated, then the command text is rebuilt from the
                // state and journaled, then OnTextChanged receives the old base value before
                // base.Value is overwritten.
                if (base.Value != value)
                {
                    if (command != null)
                    {
                        var state = command.ControlStateInternal as SliderStateInternal;
                        state.Value = value;
                        command.Text = state.ToString();
                        JournalCommandTextChange(command);
                        command.OnTextChanged(command, base.Value.ToString(), value.ToString());
                        // If the state holds a different value after the assignment, that value is
                        // stored instead of the requested one.
                        if (value != ((SliderStateInternal)command.ControlStateInternal).Value)
                            value = ((SliderStateInternal)command.ControlStateInternal).Value;
                    }
                    base.Value = value;
                }
            }
        }
    }

    internal class ToolOptionsXmlButtonViewModel : ToolOptionsButtonViewModel
    {
        /// <summary>
        /// The button of a tool options XML entry: its command, in the style the entry names.
        /// </summary>
        public ToolOptionsXmlButtonViewModel(CT_Button xsd)
            : base(xsd.command, GetStyle(xsd))
        {
        }

        /// <summary>
        /// Styles other than image-and-text and text-only-always fall back to ImageOnly. With the
        /// base constructor, only ImageAndText always shows text; TextOnly and ImageOnly show text
        /// only while the command has neither an image nor an image key.
        /// </summary>
        private static OptionButtonStyle GetStyle(CT_Button xsd)
        {
            if (xsd.style == ST_Style.imageandtext)
            {
                return OptionButtonStyle.ImageAndText;
            }
            if (xsd.style == ST_Style.textonlyalways)
            {
                return OptionButtonStyle.TextOnly;
            }
            return OptionButtonStyle.ImageOnly;
        }

    }
}
