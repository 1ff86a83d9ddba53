using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.MiniToolbarValidation
{
    /// <summary>
    /// The items a mini toolbar shows: each named visible control with whether it is enabled. Its
    /// journal form is <c>name:1,name:0,...</c> (1 enabled, 0 disabled), in the toolbar's order.
    /// </summary>
    public class MiniToolbarValidationInfo
    {
        private const char itemSeparator = ',';
        private const char stateSeparator = ':';

        private readonly List<KeyValuePair<string, bool>> items = new List<KeyValuePair<string, bool>>();

        private MiniToolbarValidationInfo()
        {
        }

        public MiniToolbarValidationInfo(MiniToolbarBase miniToolbar)
        {
            if (miniToolbar != null)
                AddItems(miniToolbar.Controls);
        }

        /// <summary>
        /// The items by name and enabled state, in the toolbar's order.
        /// </summary>
        public IList<KeyValuePair<string, bool>> Items
        {
            get { return items; }
        }

        private void AddItems(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (!control.Visible)
                    continue;
                if (!string.IsNullOrEmpty(control.Name))
                    items.Add(new KeyValuePair<string, bool>(control.Name, control.Enabled));
                AddItems(control.Controls);
            }
        }

        /// <summary>
        /// Reads the journal form back; null when the text is not in that form.
        /// </summary>
        public static MiniToolbarValidationInfo FromString(string text)
        {
            if (text == null)
                return null;
            var info = new MiniToolbarValidationInfo();
            if (text.Length == 0)
                return info;
            foreach (string item in text.Split(itemSeparator))
            {
                int index = item.LastIndexOf(stateSeparator);
                if (index <= 0)
                    return null;
                string state = item.Substring(index + 1);
                if (state != "1" && state != "0")
                    return null;
                info.items.Add(new KeyValuePair<string, bool>(item.Substring(0, index), state == "1"));
            }
            return info;
        }

        /// <summary>
        /// The differences of the toolbar shown on replay (actual) from the one the journal holds.
        /// </summary>
        public static MiniToolbarValidationResults Compare(MiniToolbarValidationInfo actual, MiniToolbarValidationInfo journal)
        {
            return new MiniToolbarValidationResults(actual, journal);
        }

        public override string ToString()
        {
            return string.Join(itemSeparator.ToString(), items.Select(item => item.Key + stateSeparator + (item.Value ? "1" : "0")));
        }
    }
}
