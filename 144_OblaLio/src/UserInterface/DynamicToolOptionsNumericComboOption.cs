/*
 * Exposes a numeric combo input as a combo option holding nullable doubles, where null stands for
 * the empty entry. Value and selection pass straight through to the wrapped input, and its change
 * event is raised again with this option as the sender. The Items property throws in both
 * directions; lists are supplied only through SetItems.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsNumericComboOption : DynamicToolOptionsInputBaseOption<NumericComboInput>, IComboOption<double?>
    {
        public DynamicToolOptionsNumericComboOption(DynamicToolOptionsPanelGroupForm parent, NumericComboInput item)
            : base(parent, item)
        {
            item.OnValueChanged += (sender, args) => ValueChanged?.Invoke(this, args);
        }

        public ICollection<double?> Items
        {
            // The input stores display strings rather than numbers, so no typed list is available
            // to return.
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public int SelectedIndex
        {
            get => item.SelectedIndex;
            set => item.SelectedIndex = value;
        }

        public double? Value
        {
            get => item.Value;
            set => item.Value = value;
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Passes through to NumericComboInput.SetItems, which formats the values and selects the
        /// one that matches value, if any.
        /// </summary>
        public void SetItems(ICollection<double?> values, double? value) => item.SetItems(values, value);
        /// <summary>
        /// A value that matches no item leaves the current selection in place.
        /// </summary>
        public void SetValue(double? value) => item.Value = value;
    }
}
