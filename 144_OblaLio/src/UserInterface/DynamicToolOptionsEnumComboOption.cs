/*
 * Exposes an enum combo input as a combo option, offering the value both as the enum and as text.
 * The text form is converted through the supplied TypeConverter in both directions. The item list
 * comes from the enum's members, so assigning items, in either form, throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsEnumComboOption<TEnum> : DynamicToolOptionsInputBaseOption<EnumComboInput<TEnum>>, IEnumComboOption<TEnum>
        where TEnum : struct
    {
        /// <summary>
        /// Must match the converter used to build the input's item strings; otherwise the text
        /// returned by Value will not match the displayed items.
        /// </summary>
        readonly TypeConverter typeConverter;

        public DynamicToolOptionsEnumComboOption(DynamicToolOptionsPanelGroupForm parent, EnumComboInput<TEnum> item, TypeConverter typeConverter)
            : base(parent, item)
        {
            this.typeConverter = typeConverter;
            item.OnValueChanged += (sender, args) => ValueChanged?.Invoke(this, args);
        }

        public TEnum EnumValue 
        {
            get => item.Value;
            set => item.Value = value;
        }

        public ICollection<string> Items
        {
            get => item.ComboBoxItems;
            set => throw new NotSupportedException();
        }

        public int SelectedIndex 
        {
            get => item.SelectedIndex;
            set => item.SelectedIndex = value;
        }

        public string Value
        {
            // Converts the selected enum member to its display text; when nothing is selected the
            // default member is converted.
            get => typeConverter.ConvertToString(EnumValue);
            // If the text does not convert to a member of the enum, the cast or the conversion
            // throws. A value that is not in the list leaves the selection unchanged.
            set => EnumValue = (TEnum)typeConverter.ConvertFromString(value);
        }

        public event EventHandler ValueChanged;

        public void SetEnumValue(TEnum value) => item.Value = value;
        /// <summary>
        /// The items are fixed by the enum type, so replacing them is not supported.
        /// </summary>
        public void SetItems(ICollection<string> values, string value) => throw new NotSupportedException();
        public void SetValue(string value) => item.Value = (TEnum)typeConverter.ConvertFromString(value);
    }
}
