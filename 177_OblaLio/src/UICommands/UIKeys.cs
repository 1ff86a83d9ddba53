/*
 * Turns Keys values into display strings and provides two designer collection editors.
 * UIKeysConverter takes the base KeysConverter text, swaps key names for plus and minus signs, and
 * trims the trailing segment when the value is only a modifier. The editors copy a
 * UICommandCollection or UIShortcutCollection into an array for editing, then clear and refill
 * that same collection with the edited items.
 */
using System.Windows.Forms;
using OblaLio;
using OblaLio.Controls;
using OblaLio.UICommands;
using System.Drawing.Design;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Text.RegularExpressions;

namespace OblaLio.UICommands
{
    /// <summary>
    /// Converts instances of the UI key class to and from various other representations.
    /// </summary>
    public class UIKeysConverter : KeysConverter
    {
        /// <summary>
        /// Converts a key class to its String equivalent.
        /// </summary>
        /// <param name="value">the key to convert</param>
        /// <returns>the converted string</returns>
        public string ConvertToString(object value)
        {
            string displayString = base.ConvertToString(value);

            // Oem names are replaced before the plain "Add" and "Subtract" names, so for example
            // "Ctrl+Oemplus" ends up as "Ctrl++".
            displayString = displayString.Replace("Oemplus", "+");
            displayString = displayString.Replace("OemMinus", "-");
            displayString = displayString.Replace("Add", "+");
            displayString = displayString.Replace("Subtract", "-");

            // Check to make sure that Ctrl, Alt or Shift were so the binding isn't
            // just a modifier.
            if (value is Keys)
            {
                Keys keys = (Keys)value;
                // Only these four exact values count as a bare modifier; any value that also
                // carries a non-modifier key skips the trimming.
                if (keys == Keys.Alt || keys == Keys.Control || keys == Keys.Shift || keys == (Keys.Shift | Keys.Alt))
                {
                    // Deletes the last "+" and everything after it, so only the modifier text
                    // stays.
                    displayString = Regex.Replace(displayString, @"\+[^\+]*$", "");
                }
            }

            return displayString;
        }
    }

    class UICommandCollectionEditor : CollectionEditor
    {
        public UICommandCollectionEditor()
            : base(typeof(UICommandCollection))
        {
        }

        protected override object[] GetItems(object editValue)
        {
            UICommandCollection col = (UICommandCollection)editValue;
            // The array matches the collection's size, so an empty collection yields an empty
            // array and CopyTo is skipped.
            UICommand[] commands = new UICommand[col.Count];
            if (col.Count > 0)
            {
                col.CopyTo(commands, 0);
            }
            return commands;
        }

        protected override object SetItems(object editValue, object[] value)
        {
            UICommandCollection col = (UICommandCollection)editValue;
            // The edited items replace the old contents in their edited order, and the same
            // collection instance is returned.
            col.Clear();
            foreach (object cmd in value)
            {
                col.Add((UICommand)cmd);
            }
            return col;
        }
    }

    class UIShortcutCollectionEditor : CollectionEditor
    {
        public UIShortcutCollectionEditor()
            : base(typeof(UIShortcutCollection))
        {
        }

        protected override object[] GetItems(object editValue)
        {
            UIShortcutCollection col = (UIShortcutCollection)editValue;
            object[] list = new object[col.Count];
            int index = 0;
            if (col.Count > 0)
            {
                // Each entry is unboxed to Keys, so a non-Keys entry would throw here.
                foreach (Keys item in col)
                {
                    list[index++] = item;
                }
            }
            return list;
        }

        protected override object SetItems(object editValue, object[] value)
        {
            UIShortcutCollection col = (UIShortcutCollection)editValue;
            col.Clear();
            foreach (object item in value)
            {
                col.Add((Keys)item);
            }
            return col;
        }
    }
}
