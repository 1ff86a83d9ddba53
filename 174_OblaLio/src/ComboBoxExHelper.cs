/*
 * Extension methods that fill a ComboBoxEx with the display strings of enum values, produced by a
 * MappedEnumConverter.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.Controls;

namespace OblaLio
{
    public static class ComboBoxExHelper
    {
        public static void PopulateFromEnum<TEnum>(this ComboBoxEx comboBox, MappedEnumConverter converter)
            where TEnum : struct
        {
            // Items follow Enum.GetValues order and are appended to any existing items, so a
            // second call adds duplicates.
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                comboBox.Items.Add(converter.ConvertToString(value));
            }
        }

        public static void PopulateFromEnum<TEnum>(this ComboBoxEx comboBox, MappedEnumConverter converter, ICollection<TEnum> values)
            where TEnum : struct
        {
            // Adds only the given values, in the collection's enumeration order.
            foreach (TEnum value in values)
            {
                comboBox.Items.Add(converter.ConvertToString(value));
            }
        }
    }
}
