using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.UICommands;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Static entry points for creating, finding and running commands, and for the global
    /// CommandExecuted event.
    /// </summary>
    internal sealed class CommandStatic : RemoteStatic
    {
        #region Event Owners

        private static CommandExecutedForwarder commandExecutedForwarder;

        public void Add_CommandExecuted(EventHandlerShim<SubjectEventArgs<Command>> handler)
        {
            CommandExecuted.AddShim(handler);
        }

        public void Remove_CommandExecuted(EventHandlerShim<SubjectEventArgs<Command>> handler)
        {
            CommandExecuted.RemoveShim(handler);
        }

        private static CommandExecutedForwarder CommandExecuted
        {
            get { return commandExecutedForwarder ?? (commandExecutedForwarder = new CommandExecutedForwarder()); }
        }

        private class CommandExecutedForwarder : EventForwarder<UICommand, EventHandlerArgs<SubjectEventArgs<Command>>>
        {
            protected override void AddHandler()
            {
                UICommandManager.Instance.CommandExecuted += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                UICommandManager.Instance.CommandExecuted -= HandleEvent;
            }

            /// <summary>
            /// Unlike the per-command forwarder, this one forwards every executed command, with the
            /// Command type as the sender.
            /// </summary>
            private void HandleEvent(object sender, EventArgs args)
            {
                UICommand commandSender = (UICommand)sender;
                ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Command>>(typeof(Command), new SubjectEventArgs<Command>(Command.Wrap(commandSender))));
            }
        }

        #endregion

        public Command Create(string name)
        {
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
                {
                    // Checked inside the same remote call as the creation, so a name clash found
                    // here throws before anything is added.
                    if (GetCommand(name) != null)
                        throw new ArgumentException(string.Format("A command already exists with the name {0}.", StringHelper.Quote(name)), "name");

                    return Command.Wrap(CreateUICommand(name));
                });
        }

        public void Execute(string commandName)
        {
            Argument.StringIsNotEmpty("commandName", commandName);
            Argument.StringIsNotTrimmable("commandName", commandName);
            // The lookup runs outside any remote call. GetCommand returns null for a command that
            // is missing or disposed.
            Command command = GetCommand(commandName);
            if (command == null)
                throw new ArgumentException("Command not found.", "commandName");

            command.Execute();
        }

        public ICollection<Command> AllCommands
        {
            // The list is wrapped one command at a time. The shared empty placeholder command
            // comes back as null.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (ICollection<Command>)Command.Wrap((IList<UICommand>)UICommandManager.Instance.UICommands); }); }
        }

        public Command GetCommand(string name)
        {
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    UICommand uiCommand = UICommandManager.Instance.GetUICommand(name);
                    // A disposed command counts as not found, so Create may reuse its name.
                    if ((object)uiCommand == null || uiCommand.IsDisposed)
                        return null;
                    return Command.Wrap(uiCommand);
                });
        }

        public Command GetCommand(Keys shortcut)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Command.Wrap(UICommandManager.Instance.GetUICommand(shortcut)); });
        }

        /// <summary>
        /// New API commands sync their text, are not journaled, run inside a write block when
        /// executed and refresh only as needed (AsNeeded).
        /// </summary>
        private static UICommand CreateUICommand(string name)
        {
            UICommand command = UICommandHelper.AddCommand(name, String.Empty);
            command.SynchronizeText = true;
            command.Journal = false;
            command.IsWriteBlock = true;
            command.IsApiCommand = true;
            command.UsesUpdateState = true;
            return command;
        }
    }
}
