/*
 * Exposes a CheckBoxTextInput as a numeric text option with a check state. Checked reads and
 * writes the item's check box. The item's CheckBoxChanged event is re-raised as CheckedChanged
 * with this wrapper as the sender.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    class DynamicToolOptionsTextInputWithCheckOption : DynamicToolOptionsTextInputOption<CheckBoxTextInput>, IInputOptionWithCheck
    {
        public DynamicToolOptionsTextInputWithCheckOption(DynamicToolOptionsPanelGroupForm parent, CheckBoxTextInput item)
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
