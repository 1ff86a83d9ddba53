/*
 * Exposes command services to API clients: creating, looking up and running UI commands, and
 * wrapping client code in a start and end command pair. Lookups and creation do their work through
 * RemoteObject.Result with a read or permitted-write access level. Starting and ending a command
 * are queued with ExecuteOnMainThread. ExecuteTask calls StartCommand, then ExecuteClientCode,
 * then EndCommand in a finally block, so the end step runs even when client code throws. A single
 * lazily created forwarder passes on each command execution reported by the command manager to
 * subscribed clients as a wrapped Command.
 */
#pragma warning disable 0108

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using OblaLio.Api.V9;
using OblaLio.Api.V9.Extensibility;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Modeler;

namespace OblaLio.Api.V9
{
    internal class CommandStatic : RemoteStatic
    {
        #region Events

        /// <summary>
        /// Shared by all instances and created on first use through the CommandExecuted property.
        /// </summary>
        static CommandExecutedForwarder commandExecutedForwarder;
        public void Add_CommandExecuted(EventHandlerShim<SubjectEventArgs<Command>> handler)
        {
            CommandExecuted.AddShim(handler);
        }
        public void Remove_CommandExecuted(EventHandlerShim<SubjectEventArgs<Command>> handler)
        {
            CommandExecuted.RemoveShim(handler);
        }

        static CommandExecutedForwarder CommandExecuted
        {
            get { return commandExecutedForwarder ?? (commandExecutedForwarder = new CommandExecutedForwarder()); }
        }

        /// <summary>
        /// Listens to the manager-wide CommandExecuted event, so its handlers see executions of
        /// every command, not of one.
        /// </summary>
        private class CommandExecutedForwarder : EventForwarder<global::OblaLio.UICommands.UICommand, SubjectEventArgs<Command>>
        {
            protected override void AddHandler()
            {
                global::OblaLio.UICommands.UICommandManager.Instance.CommandExecuted += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                global::OblaLio.UICommands.UICommandManager.Instance.CommandExecuted -= HandleEvent;
            }
            private void HandleEvent(object sender, EventArgs args)
            {
                // The manager's sender is cast to the inner UI command and wrapped, so clients
                // only ever see the API Command type.
                global::OblaLio.UICommands.UICommand inner_command = (global::OblaLio.UICommands.UICommand)sender;
                Command outerCommand = Command.Wrap(inner_command);
                ForwardEvent(typeof(Command), new SubjectEventArgs<Command>(outerCommand));
            }
        }

        #endregion

        public void StartCommand(Command command, string commandText)
        {
            // The command is unwrapped inside the lambda, so its argument check runs when the main
            // thread runs the task, not at this call.
            RemoteObject.ExecuteOnMainThread(new Task(() => global::OblaLio.UserInterface.Session.Current.StartCommand(Command.Unwrap("command", command), commandText, true, false, false)));
        }

        public void EndCommand(Command command, bool addToLastCommand)
        {
            // Cleanup of unused new bodies and documents and creation of the session update state
            // run on the calling thread, before the end step is queued to the main thread.
            Modeler.NewBodies.DeleteUnusedBodies();

            NewDocuments.DeleteUnusedDocuments();
            global::OblaLio.UserInterface.Session.Current.CreateSessionUpdateState();
            RemoteObject.ExecuteOnMainThread(new Task(() => global::OblaLio.UserInterface.Session.Current.EndCommand(Command.Unwrap("command", command), addToLastCommand, false)));
        }

        public Command Create(string name)
        {
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            return RemoteObject.Result<Command>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
                {
                    // GetCommand returns null for a disposed command, so a name held only by a
                    // disposed command does not count as a duplicate here.
                    if (GetCommand(name) != null)
                        throw new ArgumentException(string.Format("A command already exists with the name {0}.", StringHelper.Quote(name)), "name");
                    else
                        return Command.Wrap(CreateUICommand(name));
                });
        }

        public void Execute(string commandName)
        {
            Argument.StringIsNotEmpty("commandName", commandName);
            Argument.StringIsNotTrimmable("commandName", commandName);
            // Lookup goes through GetCommand, so a disposed command is also reported as not found.
            Command command = GetCommand(commandName);
            if (command == null)
                throw new ArgumentException("Command not found.", "commandName");
            else
                command.Execute();
        }

        public void ExecuteTask(string commandText, TaskShim shim, bool addToLastCommand)
        {
            Argument.StringIsNotEmpty("commandText", commandText);
            Argument.StringIsNotTrimmable("commandText", commandText);
            // Both StartCommand and EndCommand get a null command; only commandText and
            // addToLastCommand come from the caller.
            StartCommand(null, commandText);
            try
            {
                ExecuteClientCode(new Task(shim.Execute));
            }
            finally
            {
                // Placed in finally so the command is ended even when the task throws an exception
                // that ExecuteClientCode does not catch.
                EndCommand(null, addToLastCommand);
            }
        }

        /// <summary>
        /// Runs client code and turns LockedException and CommandException into status reports
        /// instead of letting them propagate; any other exception goes on to the caller. A null or
        /// empty message means the exception is swallowed with no report.
        /// </summary>
        public static void ExecuteClientCode(Task task)
        {
            try
            {
                task();
            }
            catch (LockedException ex)
            {
                // OriginalMessage, not Message, is what goes to the session status queue.
                string message = ex.OriginalMessage;
                if (!string.IsNullOrEmpty(message))
                    global::OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(message);
            }
            catch (CommandException ex)
            {
                string message = ex.Message;
                if (!string.IsNullOrEmpty(message))
                    ApplicationStatic.Instance.ReportStatus(message, ex.MessageType, ex.TaskShim);
            }
        }

        public ICollection<Command> AllCommands
        {
            get { return RemoteObject.Result<ICollection<Command>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Command.Wrap(global::OblaLio.UICommands.UICommandManager.Instance.UICommands)); }
        }

        public Command GetCommand(string name)
        {
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            return RemoteObject.Result<Command>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    global::OblaLio.UICommands.UICommand command = global::OblaLio.UICommands.UICommandManager.Instance.GetUICommand(name);
                    // Missing and disposed commands both give null, so callers see a single
                    // not-found result.
                    if (command == null)
                        return null;
                    if (command.IsDisposed)
                        return null;
                    else
                        return Command.Wrap(command);
                });
        }

        public Command GetCommand(Keys shortcut)
        {
            // Unlike the name lookup, this makes no argument checks and no disposed check;
            // whatever the manager returns for the shortcut is wrapped.
            return RemoteObject.Result<Command>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Command.Wrap(global::OblaLio.UICommands.UICommandManager.Instance.GetUICommand(shortcut)));
        }

        private static global::OblaLio.UICommands.UICommand CreateUICommand(string name)
        {
            // Registers the command with an empty second argument, then sets its flags before
            // returning it: journaling is off and it is marked as an API command.
            global::OblaLio.UICommands.UICommand command = OblaLio.UICommands.UICommandHelper.AddCommand(name, string.Empty);
            command.SynchronizeText = true;
            command.Journal = false;
            command.IsApiCommand = true;
            command.UsesUpdateState = true;
            return command;
        }
    }
}
