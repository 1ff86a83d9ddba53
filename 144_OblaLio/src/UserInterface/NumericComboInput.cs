/*
 * Fills a combo input with nullable numbers shown as formatted lengths, with an empty string
 * standing for null. It converts back by parsing the selected text. SetItems formats a new list
 * and, when given a value, selects the first item that equals it within tolerance. The
 * GetItemIndex helpers search display strings for an empty entry or a parsed length. The Value
 * setter and the numeric combo option both rely on them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    internal class NumericComboInput : ComboInput
    {
        /// <summary>
        /// Selects the formatting used each time the strings are rebuilt in the constructor and in
        /// SetItems.
        /// </summary>
        readonly NumericComboValueType valueType;

        public enum ValueType
        {
            Length
        }

        public static NumericComboInput Create(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection,
                                               NumericComboValueType valueType, OptionTextDelegate labelTextDelegate, 
                                               IList<double?> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            // The constructor registers the input with the parent; Initialize follows once
            // construction is complete.
            var input = new NumericComboInput(parent, parentSubItemsCollection, valueType, hasIsActive, index, indent, labelTextDelegate, values);
            input.Initialize();
            return input;
        }

        protected NumericComboInput(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection, NumericComboValueType valueType,
            IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate, IList<double?> values)
            : base(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate, ConvertToStrings(values, valueType))
        {
            this.valueType = valueType;
            parent.AddInput(this);
        }

        /// <summary>
        /// A null value becomes an empty string. A non-null value is formatted only when valueType
        /// is Length, with default units. For example, {null, 5, 10} gives {"", text(5), text(10)}.
        /// </summary>
        static IList<string> ConvertToStrings(ICollection<double?> values, NumericComboValueType valueType)
        {
            List<string> items = new List<string>();
            foreach (var value in values)
            {
                if (!value.HasValue)
                {
                    items.Add(string.Empty);
                }
                else if (valueType == NumericComboValueType.Length)
                {
                    items.Add(Length.Format(value.Value, Units.Default, false));
                }
            }
            return items;
        }

        public void SetItems(ICollection<double?> items, double? selectedValue = default(double?))
        {
            // Stays -1 when selectedValue is null or no item matches.
            int selectedIndex = -1;
            if (selectedValue.HasValue)
            {
                int index = 0;
                foreach (var item in items)
                {
                    // Null items are skipped, and the search stops at the first match. For items
                    // {null, 5, 10} and selectedValue 10, index counts 0, 1, 2 and selectedIndex
                    // becomes 2.
                    if (item.HasValue && Accuracy.EqualDoubles(item.Value, selectedValue.Value))
                    {
                        selectedIndex = index;
                        break;
                    }
                    index++;
                }
            }
            // The strings are replaced first and the selection is set afterwards, so the index
            // refers to the new list. When nothing matches, the selection is whatever the base
            // SetItems leaves.
            base.SetItems(ConvertToStrings(items, valueType));
            if (selectedIndex != -1) SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Return the currently selected value
        /// </summary>
        public double? Value
        {
            get
            {
                // Reads the displayed text of the selection. Empty text maps to null, matching how
                // null items are formatted.
                if (string.IsNullOrEmpty(base.Value)) return null;
                double value;
                // Text that does not parse as a length also gives null.
                if (!Length.Parse(base.Value, Units.Default, out value)) return null;
                return value;
            }
            set
            {
                // Null selects the first empty item. A number selects the first item whose parsed
                // length matches, and no match leaves the selection as it was.
                int index = GetItemIndex(this, value);
                if (index != -1) SelectedIndex = index;
            }
        }

        /// <summary>
        /// Return the index of the item in the comboInput based on value
        /// </summary>
        public static int GetItemIndex(ComboInput comboInput, double? value)
        {
            var items = comboInput.ComboBoxItems;
            // A null value matches only empty strings. A number matches only non-empty strings,
            // compared as lengths within tolerance.
            for (int i = 0; i < items.Length; i++)
            {
                if (!value.HasValue)
                {
                    if (string.IsNullOrEmpty(items[i]))
                        return i;
                }
                else
                {
                    if (!string.IsNullOrEmpty(items[i]))
                    {
                        double otherValue;
                        // The first non-empty item that fails to parse ends the whole search with
                        // -1, even when a later item would match.
                        if (!Length.Parse(items[i], Units.Default, out otherValue))
                            return -1;
                        if (Accuracy.EqualLengths(otherValue, value.Value))
                            return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Same search as the ComboInput overload, run over an option's Items. The items are copied
        /// into a list first so they can be indexed.
        /// </summary>
        public static int GetItemIndex(IComboOption<string> comboInput, double? value)
        {
            var items = comboInput.Items;
            var strings = new List<string>(items);
            for (int i = 0; i < strings.Count; i++)
            {
                if (!value.HasValue)
                {
                    if (string.IsNullOrEmpty(strings[i]))
                        return i;
                }
                else
                {
                    if (!string.IsNullOrEmpty(strings[i]))
                    {
                        double otherValue;
                        // As in the other overload, one unparsable item ends the search with -1.
                        if (!Length.Parse(strings[i], Units.Default, out otherValue))
                            return -1;
                        if (Accuracy.EqualLengths(otherValue, value.Value))
                            return i;
                    }
                }
            }
            return -1;
        }
    }
}
