using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Ordered list of command names in which a null entry marks a separator; it is added to a
    /// context menu with ContextMenu.AddSubMenu.
    /// </summary>
    [Serializable]
    public class ContextSubMenu
    {
        readonly List<string> commandNames;

        ContextSubMenu(IEnumerable<Command> commands)
        {
            commandNames = commands.Select(command => command.Name).ToList();
        }

        public static ContextSubMenu Create(params Command[] commands)
        {
            Argument.ObjectIsNotNull("commands", commands);
            return new ContextSubMenu(commands);
        }

        public void AddItem(Command command)
        {
            Argument.ObjectIsNotNull("command", command);
            commandNames.Add(command.Name);
        }

        public void AddSeparator()
        {
            commandNames.Add(null);
        }

        /// <summary>
        /// Exposes the live list, not a copy; internal callers see later additions.
        /// </summary>
        internal ICollection<string> Items
        {
            get
            {
                return commandNames;
            }
        }
    }
}
