/*
 * Exposes a string combo input as a combo option. Reads and writes go straight to the wrapped
 * input, and its value-changed event is raised again with this option as the sender. The item list
 * can be read but not assigned; SetItems replaces it together with the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsComboOption : DynamicToolOptionsInputBaseOption<ComboInput>, IComboOption<string>
    {
        public DynamicToolOptionsComboOption(DynamicToolOptionsPanelGroupForm parent, ComboInput item)
            : base(parent, item)
        {
            // The event is re-raised with this option as the sender, so subscribers see the option
            // rather than the inner input.
            item.OnValueChanged += (sender, args) => ValueChanged?.Invoke(this, args);

        }

        public ICollection<string> Items
        {
            // ToList returns a copy, so editing the returned collection does not change the combo.
            get => item.ComboBoxItems.ToList();
            // The item list can only be replaced through SetItems.
            set => throw new NotSupportedException();
        }

        public int SelectedIndex
        {
            get => item.SelectedIndex; set => item.SelectedIndex = value;
        }

        public string Value
        {
            get => item.Value;
            set => item.Value = value;
        }

        public event EventHandler ValueChanged;

        public void SetItems(ICollection<string> values, string value) => item.SetItems(values, value);
        public void SetValue(string value) => item.Value = value;
    }
}
