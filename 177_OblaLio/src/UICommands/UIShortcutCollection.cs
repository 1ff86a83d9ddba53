using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UICommands
{
    /// <summary>
    /// The shortcut keys of one command. Adding a key maps it to the command's name in the table shared by all
    /// commands (ShortcutToCommandName), so a key press finds its command; removing it takes the key out again.
    /// </summary>
    public class UIShortcutCollection : List<Keys>
    {
        static readonly Dictionary<Keys, string> shortcutToCommandName = new Dictionary<Keys, string>();
        static readonly HashSet<string> toggleOnAltCommands = new HashSet<string>();
        static readonly UIKeysConverter keysConverter = new UIKeysConverter();

        readonly UICommand command;

        public UIShortcutCollection(UICommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Which command name each shortcut key runs. A key added to a second command runs that one.
        /// </summary>
        public static Dictionary<Keys, string> ShortcutToCommandName
        {
            get { return shortcutToCommandName; }
        }

        /// <summary>
        /// The names of the commands that run when Alt is pressed or released.
        /// </summary>
        public static HashSet<string> ToggleOnAltCommands
        {
            get { return toggleOnAltCommands; }
        }

        public new void Add(Keys key)
        {
            base.Add(key);
            if (command != null && command.CommandName != null)
            {
                shortcutToCommandName[key] = command.CommandName;
            }
        }

        public new void AddRange(IEnumerable<Keys> keys)
        {
            foreach (Keys key in keys)
            {
                Add(key);
            }
        }

        public new bool Remove(Keys key)
        {
            if (!base.Remove(key))
            {
                return false;
            }
            UnmapKey(key);
            return true;
        }

        public new void Clear()
        {
            foreach (Keys key in this)
            {
                UnmapKey(key);
            }
            base.Clear();
        }

        /// <summary>
        /// Takes the key out of the shared table only while it still runs this command.
        /// </summary>
        void UnmapKey(Keys key)
        {
            string name;
            if (command != null && shortcutToCommandName.TryGetValue(key, out name) && name == command.CommandName)
            {
                shortcutToCommandName.Remove(key);
            }
        }

        public override string ToString()
        {
            return ToString(this);
        }

        /// <summary>
        /// The keys as the user reads them ("Ctrl+S"), separated by commas; empty for no keys.
        /// </summary>
        public static string ToString(IEnumerable<Keys> keys)
        {
            List<string> texts = new List<string>();
            if (keys != null)
            {
                foreach (Keys key in keys)
                {
                    texts.Add(keysConverter.ConvertToString(key));
                }
            }
            return string.Join(", ", texts);
        }
    }
}
