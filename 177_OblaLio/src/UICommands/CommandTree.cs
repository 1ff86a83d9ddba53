namespace OblaLio.UICommands
{
    /// <summary>
    /// The commands of the ribbon and the application menu, grouped as they stand there, for the shortcut lists
    /// and the command search.
    /// </summary>
    public class CommandTree
    {
        readonly CommandGroupItem root = new CommandGroupItem(null, null, null);

        /// <summary>
        /// The group without a name that holds the tabs, the application menu and the top-level buttons.
        /// </summary>
        public CommandGroupItem Root
        {
            get { return root; }
        }

        /// <summary>
        /// Every command of the tree, depth first.
        /// </summary>
        public CommandItem[] CommandItemArray
        {
            get { return new System.Collections.Generic.List<CommandItem>(root.CommandItems).ToArray(); }
        }
    }
}
