/*
 * Builds an ordered list of command names for a submenu, where each null entry marks a separator.
 * A menu starts from Create, either empty or seeded with commands, and is then extended with
 * single items, separators, or groups that are closed by a separator. Internal code reads the
 * result through Items.
 */
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V14
{
    [Serializable]
    public class ContextSubMenu
    {
        readonly List<string> commandNames;

        ContextSubMenu()
        {
            commandNames = new List<string>();
        }

        ContextSubMenu(IEnumerable<Command> commands)
        {
            commandNames = commands.Select(command => command.Name).ToList();
        }

        public static ContextSubMenu Create()
        {
            return new ContextSubMenu();
        }

        public static ContextSubMenu Create(params Command[] commands)
        {
            return new ContextSubMenu(commands);
        }

        public void AddGroup(ICollection<Command> commands)
        {
            commandNames.AddRange(commands.Select(command => command.Name));
            // The null added after the group separates it from whatever is added next, so the last
            // group added also leaves a trailing separator.
            commandNames.Add(null);
        }

        public void AddItem(Command command)
        {
            commandNames.Add(command.Name);
        }

        public void AddSeparator()
        {
            commandNames.Add(null);
        }

        internal ICollection<string> Items
        {
            get
            {
                // Returns the list field itself rather than a copy, so later Add calls show up in
                // a collection already handed out.
                return commandNames;
            }
        }
    }
}
