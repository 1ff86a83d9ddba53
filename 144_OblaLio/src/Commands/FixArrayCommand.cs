using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the fix commands of a find-and-fix tool as one command (one undo step), named after the
    /// first fix (its singular name for one fix, its plural name for several). The user may interrupt it
    /// between two fixes: the fixes done stay, the rest are skipped and <see cref="Status"/> says
    /// <see cref="CommandStatus.Interrupted"/> (the caller then ends the interruptible operation).
    /// </summary>
    public class FixArrayCommand : CommandArrayCommand, ICommand
    {
        public enum CommandStatus
        {
            NotStarted,
            Running,
            Completed,
            Interrupted
        }

        private readonly List<IFixCommand> fixCommands;

        public FixArrayCommand(List<IFixCommand> commands, bool showPopupProgressForm, bool fromSelection)
            : base(commands.Cast<ICommand>(), GetName(commands))
        {
            fixCommands = new List<IFixCommand>(commands);
            ShowPopupProgressForm = showPopupProgressForm;
            FromSelection = fromSelection;
            Status = CommandStatus.NotStarted;
        }

        /// <summary>
        /// True when the fixes report their progress text while they run.
        /// </summary>
        public bool ShowPopupProgressForm { get; private set; }

        /// <summary>
        /// True when the fixes come from the selection rather than from found problem areas.
        /// </summary>
        public bool FromSelection { get; private set; }

        public CommandStatus Status { get; protected set; }

        /// <summary>
        /// The fix commands, in the order they run.
        /// </summary>
        public IList<IFixCommand> FixCommands
        {
            get { return fixCommands; }
        }

        private static string GetName(List<IFixCommand> commands)
        {
            Argument.IsNotNull("commands", commands);
            IFixCommand first = commands.FirstOrDefault();
            if (first == null)
                return null;
            return commands.Count == 1 ? first.NameSingular : first.NamePlural;
        }

        public new virtual void Apply()
        {
            Status = CommandStatus.Running;
            Session.Current.OnBeginInterruptibleOperation(EventArgs.Empty);
            foreach (IFixCommand command in fixCommands)
            {
                if (Session.Current.Interrupted)
                {
                    Status = CommandStatus.Interrupted;
                    return;
                }
                if (ShowPopupProgressForm && !string.IsNullOrEmpty(command.ProgressMessage))
                    Session.Current.StatusQueue.ReportStatus(command.ProgressMessage, StatusMessageType.Information);
                command.Apply();
            }
            Status = CommandStatus.Completed;
            Session.Current.OnEndInterruptibleOperation(EventArgs.Empty);
        }
    }
}
