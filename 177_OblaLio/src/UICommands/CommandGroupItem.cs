using System.Collections.Generic;

namespace OblaLio.UICommands
{
    /// <summary>
    /// A group of the command tree (a ribbon tab, a ribbon bar, a menu) holding commands and other groups in the
    /// order they were added.
    /// </summary>
    public class CommandGroupItem : CommandTreeItem
    {
        readonly List<CommandTreeItem> children = new List<CommandTreeItem>();

        public CommandGroupItem(CommandGroupItem parent, string id, string text)
            : base(parent, id, Clean(text))
        {
        }

        public IEnumerable<CommandTreeItem> Children
        {
            get { return children; }
        }

        /// <summary>
        /// Adds a group under this one.
        /// </summary>
        public CommandGroupItem AddGroup(string id, string text)
        {
            var group = new CommandGroupItem(this, id, text);
            children.Add(group);
            return group;
        }

        /// <summary>
        /// Adds the command under this group; a prefix (the text of the button whose menu holds the command) goes
        /// before its name.
        /// </summary>
        public CommandItem AddCommand(UICommand command, string prefix = null)
        {
            var item = new CommandItem(this, null, command, prefix);
            children.Add(item);
            return item;
        }

        /// <summary>
        /// The commands under this group and the groups under it, depth first.
        /// </summary>
        public IEnumerable<CommandItem> CommandItems
        {
            get
            {
                foreach (CommandTreeItem child in children)
                {
                    var command = child as CommandItem;
                    if (command != null)
                    {
                        yield return command;
                        continue;
                    }
                    var group = child as CommandGroupItem;
                    if (group != null)
                    {
                        foreach (CommandItem item in group.CommandItems)
                        {
                            yield return item;
                        }
                    }
                }
            }
        }
    }
}
