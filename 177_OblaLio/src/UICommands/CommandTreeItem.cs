using System.Text.RegularExpressions;

namespace OblaLio.UICommands
{
    /// <summary>
    /// A node of the command tree that the shortcut lists and the command search show: a group (a ribbon tab,
    /// a ribbon bar, a menu) or a command.
    /// </summary>
    public abstract class CommandTreeItem
    {
        /// <summary>
        /// Separates the names of a path ("Design/Edit/Pull") and a prefix from a name ("Color/Red").
        /// </summary>
        public const string PathSeparator = "/";

        protected CommandTreeItem(CommandGroupItem parent, string id, string name)
        {
            Parent = parent;
            Id = id;
            Name = name;
        }

        /// <summary>
        /// The group holding the item; null for the root and for items made outside the tree.
        /// </summary>
        public CommandGroupItem Parent { get; private set; }

        /// <summary>
        /// What identifies the item: a command's name, or a group's name (a ribbon bar's handle when it has none).
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The text the user reads, cleaned (see Clean).
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The names of the groups above the item, from the top, joined by PathSeparator; empty at the root.
        /// </summary>
        protected string ParentPath
        {
            get
            {
                if (Parent == null)
                {
                    return string.Empty;
                }
                string above = Parent.ParentPath;
                if (string.IsNullOrEmpty(Parent.Name))
                {
                    return above;
                }
                return string.IsNullOrEmpty(above) ? Parent.Name : above + PathSeparator + Parent.Name;
            }
        }

        /// <summary>
        /// A command or group text as a list shows it: without menu ampersands and a trailing ellipsis, on one line.
        /// </summary>
        public static string Clean(string text)
        {
            string stripped = UICommandHelper.StripText(text);
            if (string.IsNullOrEmpty(stripped))
            {
                return stripped;
            }
            return Regex.Replace(stripped, @"\s+", " ").Trim();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
