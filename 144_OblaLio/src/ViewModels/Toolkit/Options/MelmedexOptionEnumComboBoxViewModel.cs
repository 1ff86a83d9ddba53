/*
 * Turns an enum's standard values into a drop-down, with their display strings from the type
 * converter; _values keeps the enum values in the same order, so one index maps between text and
 * value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionEnumComboBoxViewModel<TEnum> : MelmedexOptionComboBoxViewModel, IEnumComboOption<TEnum> where TEnum : struct
    {
        private readonly List<TEnum> _values;

        public MelmedexOptionEnumComboBoxViewModel(string journalActionName, IHasIsActive hasIsActive, string label, TypeConverter typeConverter)
            : base(journalActionName, hasIsActive, label, typeConverter.GetStandardValues().Cast<TEnum>().Select(v => typeConverter.ConvertToString(v)).ToArray(), 0)
        {
            // The standard values are enumerated a second time here, and the mapping by index
            // depends on both passes giving the same order.
            _values = typeConverter.GetStandardValues().Cast<TEnum>().ToList();
        }

        public TEnum EnumValue
        {
            get
            {
                return _values[SelectedIndex];
            }
            set
            {
                // A value not in the list gives IndexOf -1, which clears the selection.
                SelectedIndex = _values.IndexOf(value);
            }
        }

        public void SetEnumValue(TEnum value)
        {
            SelectedIndex = _values.IndexOf(value);
        }
    }
}
