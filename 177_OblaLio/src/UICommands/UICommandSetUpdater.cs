using System.Collections.Generic;

namespace OblaLio.UICommands
{
    /// <summary>
    /// An updater for a set of UI commands named up front (and added later by subclasses). Subclasses check
    /// ContainsCommand in PreUpdate or PostUpdate to change only the commands of their set.
    /// </summary>
    public abstract class UICommandSetUpdater : UICommandUpdater
    {
        readonly string[] initialCommands;
        readonly HashSet<string> commands;

        protected UICommandSetUpdater(params string[] commands)
        {
            this.initialCommands = commands ?? new string[0];
            this.commands = new HashSet<string>(this.initialCommands);
        }

        /// <summary>
        /// The command names given to the constructor.
        /// </summary>
        protected IEnumerable<string> InitialCommands
        {
            get { return initialCommands; }
        }

        /// <summary>
        /// False when the command was already in the set.
        /// </summary>
        public virtual bool AddCommand(string commandName)
        {
            return commands.Add(commandName);
        }

        /// <summary>
        /// Takes a command added to the set out again (as when the command is disposed); false when it was not in the set.
        /// </summary>
        public bool RemoveCommand(string commandName)
        {
            return commandName != null && commands.Remove(commandName);
        }

        /// <summary>
        /// Takes a command out of the set, so this updater leaves it alone.
        /// </summary>
        public void RemoveInitialCommand(string commandName)
        {
            commands.Remove(commandName);
        }

        public void RemoveInitialCommands(IEnumerable<string> commandNames)
        {
            foreach (string commandName in commandNames)
                RemoveInitialCommand(commandName);
        }

        public virtual bool ContainsCommand(string commandName)
        {
            return commandName != null && commands.Contains(commandName);
        }
    }
}
