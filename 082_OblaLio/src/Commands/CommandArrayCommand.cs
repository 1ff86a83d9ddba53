using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Several commands run as one command, one undo step under one name: each phase (prepare, apply, complete,
    /// finally) runs every command's phase in the order given.
    /// </summary>
    public class CommandArrayCommand : ICommand, ICommandArrayCommand
    {
        private readonly List<ICommand> commands;
        private readonly string name;

        public CommandArrayCommand(IEnumerable<ICommand> commands, string name)
        {
            Argument.IsNotNull("commands", commands);
            this.commands = new List<ICommand>(commands);
            this.name = name;
        }

        /// <summary>
        /// One command as it is; several as one array command under the name (the first command's name when
        /// none is given).
        /// </summary>
        public static ICommand MakeCommandFromCommands(IEnumerable<ICommand> commands, string name = null)
        {
            Argument.IsNotNull("commands", commands);
            List<ICommand> list = new List<ICommand>(commands);
            if (list.Count == 1)
                return list[0];
            return new CommandArrayCommand(list, name ?? list.Select(c => c.Name).FirstOrDefault());
        }

        /// <summary>
        /// Runs the commands as one command of that name (a single command runs as it is); false
        /// when it did not run.
        /// </summary>
        public static bool Execute(IEnumerable<ICommand> commands, string name)
        {
            return UserInterface.Session.Current.ExecuteCommand(MakeCommandFromCommands(commands, name));
        }

        public string Name
        {
            get { return name; }
        }

        public ICollection<ICommand> Commands
        {
            get { return commands; }
        }

        public void Prepare()
        {
            foreach (ICommand command in commands)
                command.Prepare();
        }

        public void Apply()
        {
            foreach (ICommand command in commands)
                command.Apply();
        }

        public void Complete()
        {
            foreach (ICommand command in commands)
                command.Complete();
        }

        public void Finally(bool succeeded)
        {
            foreach (ICommand command in commands)
                command.Finally(succeeded);
        }

        /// <summary>
        /// True when any of the commands was aborted.
        /// </summary>
        public bool IsAborted
        {
            get { return commands.Any(c => c.IsAborted); }
        }
    }
}
