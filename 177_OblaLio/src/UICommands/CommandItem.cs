using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UICommands
{
    /// <summary>
    /// A command of the command tree, or one made for a list outside it (a popular command, a command named by
    /// a shortcut), with the name, place, hint, image and keys the shortcut forms show.
    /// </summary>
    public class CommandItem : CommandTreeItem
    {
        readonly UICommand command;
        readonly string prefix;

        /// <summary>
        /// The item of the command registered under that name.
        /// </summary>
        public CommandItem(CommandGroupItem parent, string commandName)
            : this(parent, commandName, UICommandManager.Instance.GetUICommand(commandName), null)
        {
        }

        /// <summary>
        /// The item of the command; id defaults to the command's name. The prefix (the button whose menu holds
        /// the command, or the place of a command the ribbon does not show) goes before its name.
        /// </summary>
        public CommandItem(CommandGroupItem parent, string id, UICommand command, string prefix)
            : base(parent, id ?? (command != null ? command.CommandName : null), NameOf(id, command))
        {
            this.command = command;
            this.prefix = string.IsNullOrEmpty(prefix) ? null : prefix;
        }

        static string NameOf(string id, UICommand command)
        {
            if (command != null)
            {
                string text = Clean(command.Text);
                return string.IsNullOrEmpty(text) ? command.CommandName : text;
            }
            return id;
        }

        public UICommand Command
        {
            get { return command; }
        }

        /// <summary>
        /// The name with its prefix ("Color/Red"), as the command lists show and search it.
        /// </summary>
        public string FullName
        {
            get { return prefix == null ? Name : prefix + PathSeparator + Name; }
        }

        /// <summary>
        /// Where the command is found: the groups above it, its prefix and its name ("Design/Edit/Pull").
        /// </summary>
        public string Path
        {
            get
            {
                string above = ParentPath;
                return string.IsNullOrEmpty(above) ? FullName : above + PathSeparator + FullName;
            }
        }

        public string Hint
        {
            get { return command != null ? command.Hint : null; }
        }

        public Image Image
        {
            get { return command != null ? command.Image : null; }
        }

        /// <summary>
        /// The single key that runs the command: from the shortcut tables when they are filled (they hold the
        /// custom shortcuts too), else the command's own; '\0' for none.
        /// </summary>
        public char Mnemonic
        {
            get
            {
                if (ShortcutHelper.MnemonicDict != null)
                {
                    foreach (KeyValuePair<char, string> pair in ShortcutHelper.MnemonicDict)
                    {
                        if (pair.Value == Id)
                        {
                            return pair.Key;
                        }
                    }
                    return '\0';
                }
                return command != null ? command.ShortcutMnemonic : '\0';
            }
        }

        public bool HasMnemonic
        {
            get { return Mnemonic != '\0'; }
        }

        /// <summary>
        /// The first key combination that runs the command, found as Mnemonic is; Keys.None for none.
        /// </summary>
        public Keys Shortcut
        {
            get
            {
                if (ShortcutHelper.ShortcutDict != null)
                {
                    foreach (KeyValuePair<Keys, string> pair in ShortcutHelper.ShortcutDict)
                    {
                        if (pair.Value == Id)
                        {
                            return pair.Key;
                        }
                    }
                    return Keys.None;
                }
                return command != null && command.Shortcuts.Count > 0 ? command.Shortcuts[0] : Keys.None;
            }
        }
    }
}
