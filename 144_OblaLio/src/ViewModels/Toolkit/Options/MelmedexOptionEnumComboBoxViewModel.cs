using System;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionEnumComboBoxViewModel<TEnum> : MelmedexOptionComboBoxViewModel, IEnumComboOption<TEnum> where TEnum : struct
    {
        private readonly List<TEnum> _values;

        /// <summary>
        /// Maps by position: the index in _values is the combo index. A value missing from the list
        /// yields -1 and clears the selection, and reading with no selection throws.
        /// </summary>
        public TEnum EnumValue
        {
            get
            {
                return _values[SelectedIndex];
            }
            set
            {
                SelectedIndex = _values.IndexOf(value);
            }
        }

        public void SetEnumValue(TEnum value)
        {
            SelectedIndex = _values.IndexOf(value);
        }
    }
}
