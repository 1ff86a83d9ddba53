using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
    /// <summary>
    ///     Represents the state of the combo box UI control.
    /// </summary>
    [Serializable]
    public class ComboBoxState :
        ControlState
    {
        readonly string[] items;
        readonly string text;
        readonly int selectedIndex;

        /// <summary>
        /// Editable form. The selected index is derived from the text: with items {"A","B"} and
        /// text "B" it is 1, and with text "C" it is -1.
        /// </summary>
        private ComboBoxState(string[] items, string text)
        {
            this.items = items;
            this.text = text;
            this.selectedIndex = Array.IndexOf(items, text);
        }

        /// <summary>
        ///     Initializes a new instance of an editable combo box that has the
        ///     specified items and the specified value.
        /// </summary>
        /// <param name="items">
        ///     The collection of items in the combo box.
        /// </param>
        /// <param name="text">
        ///     The value that appears in the edit portion of the combo box.
        /// </param>
        /// <returns>
        ///     The new instance.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     items is null.
        /// </exception>
        public static ComboBoxState CreateEditable(IList<string> items, string text)
        {
            Argument.ObjectIsNotNull(nameof(items), items);
            // A null text becomes empty so the state stays editable, because IsEditable depends
            // only on text being non-null.
            return new ComboBoxState(items.ToArray(), text ?? string.Empty);
        }

        /// <summary>
        /// Fixed form: a null text marks the state as not editable.
        /// </summary>
        private ComboBoxState(string[] items, int selectedIndex)
        {
            this.items = items;
            this.selectedIndex = selectedIndex;
            this.text = null;
        }

        /// <summary>
        ///     Initializes a new instance of a fixed combo box with the specified
        ///     items and the specified selected index.
        /// </summary>
        /// <param name="items">
        ///     The collection of items in the combo box.
        /// </param>
        /// <param name="selectedIndex">
        ///     The index of the highlighted item.
        /// </param>
        /// <returns>
        ///     The new instance.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     items is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        ///     selectedIndex is less than -1.
        ///     -or-
        ///     selectedIndex is greater than or equal to the number of items
        ///     in the combo box.
        /// </exception>
        public static ComboBoxState CreateFixed(IList<string> items, int selectedIndex)
        {
            Argument.ObjectIsNotNull(nameof(items), items);
            // With no items the index is forced to -1 whatever was passed, so an empty fixed combo
            // box never throws.
            if (items.Count == 0)
            {
                selectedIndex = -1;
            }
            else
            {
                // Accepts -1 up to Count-1, matching the documented range, so -1 means nothing is
                // selected.
                Argument.ValueIsInRange(nameof(selectedIndex), selectedIndex, -1, items.Count);
            }
            return new ComboBoxState(items.ToArray(), selectedIndex);
        }

        /// <summary>
        ///     Gets a value indicating whether the contents of the combo box
        ///     can be edited.
        /// </summary>
        /// <value>
        ///     true if the contents of the combo box can be edited; otherwise, false.
        /// </value>
        public bool IsEditable => text != null;

        /// <summary>
        ///     Gets the items.
        /// </summary>
        /// <value>
        ///     A collection of controls strings, one for each item in the combo box.
        /// </value>
        public IList<string> Items => Array.AsReadOnly(items);

        /// <summary>
        ///     Gets the text.
        /// </summary>
        /// <value>
        ///     The text that is shown in the combo box control.
        ///     If IsEditable is false, this is the same as the
        ///     SelectedIndex-th item; otherwise, this can be an
        ///     arbitrary string.
        /// </value>
        public string Text => text ?? (selectedIndex >= 0 ? items[selectedIndex] : string.Empty);

        /// <summary>
        ///     Gets the selected item.
        /// </summary>
        /// <value>
        ///     The index of the highlighted item or -1 if the highlighted
        ///     item is not in the Items collection or could not be determined
        ///     by OblaLio.
        /// </value>
        public int SelectedIndex => selectedIndex;
    }
}
