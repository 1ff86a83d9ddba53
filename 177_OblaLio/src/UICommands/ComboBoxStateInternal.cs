using System;
using DevComponents.DotNetBar;

namespace OblaLio.UICommands
{
    /// <summary>
    /// The state of a combo box command: its items and either free text (editable) or the selected item (fixed).
    /// </summary>
    public class ComboBoxStateInternal : ControlStateInternal
    {
        internal const string KindName = "ComboBox";

        readonly string[] items;
        readonly bool isEditable;
        string text;
        int selectedIndex;

        /// <summary>
        /// An editable combo box showing text; the selected index is that of the item equal to text, or -1.
        /// </summary>
        public ComboBoxStateInternal(string[] items, string text)
        {
            this.items = items ?? new string[0];
            this.isEditable = true;
            this.text = text ?? string.Empty;
            this.selectedIndex = Array.IndexOf(this.items, this.text);
        }

        /// <summary>
        /// A fixed (drop-down list) combo box with the item at selectedIndex selected; -1 selects nothing.
        /// </summary>
        public ComboBoxStateInternal(string[] items, int selectedIndex)
        {
            this.items = items ?? new string[0];
            this.isEditable = false;
            this.selectedIndex = selectedIndex;
        }

        public string[] Items
        {
            get { return items; }
        }

        public bool IsEditable
        {
            get { return isEditable; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
        }

        /// <summary>
        /// The shown text. Setting it selects the item equal to it (or none); a fixed combo box keeps no other text.
        /// </summary>
        public new string Text
        {
            get { return GetText(); }
            set
            {
                selectedIndex = Array.IndexOf(items, value);
                if (isEditable)
                {
                    text = value ?? string.Empty;
                }
            }
        }

        protected override string GetText()
        {
            if (isEditable)
            {
                return text;
            }
            return selectedIndex >= 0 && selectedIndex < items.Length ? items[selectedIndex] : string.Empty;
        }

        /// <summary>
        /// True when the control lists the same items in the same order, so it need not be refilled.
        /// </summary>
        public bool IsConsistentWithControl(ComboBoxItem comboBox)
        {
            if (comboBox.Items.Count != items.Length)
            {
                return false;
            }
            for (int ii = 0; ii < items.Length; ii++)
            {
                object item = comboBox.Items[ii];
                if (item == null || item.ToString() != items[ii])
                {
                    return false;
                }
            }
            return true;
        }

        internal override string Kind
        {
            get { return KindName; }
        }

        internal override string[] GetFields()
        {
            string[] fields = new string[items.Length + 2];
            fields[0] = isEditable ? "E" : "F";
            fields[1] = isEditable ? text : Format(selectedIndex);
            items.CopyTo(fields, 2);
            return fields;
        }

        internal static ComboBoxStateInternal Parse(string[] fields)
        {
            string[] items = new string[fields.Length - 2];
            Array.Copy(fields, 2, items, 0, items.Length);
            switch (fields[0])
            {
                case "E":
                    return new ComboBoxStateInternal(items, fields[1]);
                case "F":
                    return new ComboBoxStateInternal(items, ParseInt(fields[1]));
                default:
                    throw new FormatException();
            }
        }
    }
}
