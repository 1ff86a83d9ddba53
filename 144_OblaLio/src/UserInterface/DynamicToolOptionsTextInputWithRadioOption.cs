/*
 * Exposes a RadioButtonTextInput as a numeric text option with a check state. Checked reads and
 * writes the item's radio button. The item's CheckBoxChanged event is re-raised as CheckedChanged
 * with this wrapper as the sender.
 */
using System;

namespace OblaLio.UserInterface
{
    class DynamicToolOptionsTextInputWithRadioOption : DynamicToolOptionsTextInputOption<RadioButtonTextInput>, IInputOptionWithCheck
    {
        public DynamicToolOptionsTextInputWithRadioOption(DynamicToolOptionsPanelGroupForm parent, RadioButtonTextInput item)
            : base(parent, item)
        {
            this.item.CheckBoxChanged += delegate(object sender, EventArgs args)
            {
                if (this.CheckedChanged != null)
                {
                    this.CheckedChanged(this, args);
                }
            };
        }

        #region IInputOptionWithCheck Members

        public bool Checked
        {
            get
            {
                return item.Checked;
            }
            set
            {
                item.Checked = value;
            }
        }

        public event EventHandler CheckedChanged;
        #endregion
    }
}
