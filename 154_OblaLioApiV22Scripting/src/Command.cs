using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// A command of the program, as V23's Command is written (the members this version's callers
    /// use), a thin wrapper over the program's UICommand.
    /// </summary>
    public class Command : KeepAliveObject, IEquatable<Command>
    {
        private readonly UICommand subject;

        // The program-side handlers made for each API handler, so that remove finds what add attached.
        private static readonly Dictionary<Tuple<UICommand, Delegate>, Delegate> forwarders = new Dictionary<Tuple<UICommand, Delegate>, Delegate>();

        private Command(UICommand subject)
        {
            this.subject = subject;
        }

        internal static Command Wrap(UICommand subject)
        {
            return (object)subject == null ? null : new Command(subject);
        }

        internal static UICommand Unwrap(string argName, Command wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// Creates a command of this name (an add-in's command: journaled no, run in a write block).
        /// </summary>
        public static Command Create(string name)
        {
            CheckName(name);
            if (GetCommand(name) != null)
                throw new ArgumentException(string.Format("A command already exists with the name \"{0}\".", name), "name");

            UICommand command = UICommandHelper.AddCommand(name, string.Empty);
            command.SynchronizeText = true;
            command.Journal = false;
            command.IsWriteBlock = true;
            command.IsApiCommand = true;
            command.UsesUpdateState = true;
            return Wrap(command);
        }

        /// <summary>
        /// The command of this name; null when there is none (or it is disposed).
        /// </summary>
        public static Command GetCommand(string name)
        {
            CheckName(name);
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(name);
            if ((object)uiCommand == null || uiCommand.IsDisposed)
                return null;
            return Wrap(uiCommand);
        }

        private static void CheckName(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("The name must not be empty.", "name");
            if (name.Trim().Length < name.Length)
                throw new ArgumentException("The name must not start or end with white space.", "name");
        }

        /// <summary>
        /// The command's name.
        /// </summary>
        public string Name
        {
            get { return subject.CommandName; }
        }

        /// <summary>
        /// The command's text.
        /// </summary>
        public string Text
        {
            get { return subject.Text; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                subject.Text = value;
            }
        }

        /// <summary>
        /// The command's hint (tooltip).
        /// </summary>
        public string Hint
        {
            get { return subject.Hint; }
            set { subject.Hint = value; }
        }

        /// <summary>
        /// The command's image.
        /// </summary>
        public Image Image
        {
            get { return subject.Image; }
            set { subject.Image = value; }
        }

        /// <summary>
        /// The large image shown with the command's hint.
        /// </summary>
        public Image HintImage
        {
            get { return subject.LargeImage; }
            set { subject.LargeImage = value; }
        }

        /// <summary>
        /// Whether the command can be executed.
        /// </summary>
        public bool IsEnabled
        {
            get { return subject.Enabled; }
            set { subject.Enabled = value; }
        }

        /// <summary>
        /// Whether the command shows as checked.
        /// </summary>
        public bool IsChecked
        {
            get { return subject.Checked; }
            set { subject.Checked = value; }
        }

        /// <summary>
        /// Raised when the program updates the command's state.
        /// </summary>
        public event EventHandler<EventArgs> Updating
        {
            add
            {
                UICommand command = subject;
                EventHandler forwarder = (sender, args) =>
                {
                    UICommand.StartApiCommandUpdate();
                    try { value(Wrap(command), EventArgs.Empty); }
                    finally { UICommand.EndApiCommandUpdate(); }
                };
                lock (forwarders)
                    forwarders[Tuple.Create(command, (Delegate)value)] = forwarder;
                command.Update += forwarder;
            }
            remove
            {
                Delegate forwarder;
                lock (forwarders)
                {
                    var key = Tuple.Create(subject, (Delegate)value);
                    if (!forwarders.TryGetValue(key, out forwarder))
                        return;
                    forwarders.Remove(key);
                }
                subject.Update -= (EventHandler)forwarder;
            }
        }

        /// <summary>
        /// Raised when the command is executed.
        /// </summary>
        public event EventHandler<CommandExecutingEventArgs> Executing
        {
            add
            {
                UICommand command = subject;
                UICommandEventHandler forwarder = (sender, args) =>
                {
                    bool isNested = ((ISessionCore)UserInterface.Session.Current).ApiCommandIsInProgress;
                    var context = new ExecutionContext(command, JournalManager.Instance.IsJournalRunning, isNested);
                    value(Wrap(command), new CommandExecutingEventArgs(context, args.ButtonRectangle));
                };
                lock (forwarders)
                    forwarders[Tuple.Create(command, (Delegate)value)] = forwarder;
                command.Execute += forwarder;
            }
            remove
            {
                Delegate forwarder;
                lock (forwarders)
                {
                    var key = Tuple.Create(subject, (Delegate)value);
                    if (!forwarders.TryGetValue(key, out forwarder))
                        return;
                    forwarders.Remove(key);
                }
                subject.Execute -= (UICommandEventHandler)forwarder;
            }
        }

        public static bool operator ==(Command a, Command b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return ReferenceEquals(a.subject, b.subject);
        }

        public static bool operator !=(Command a, Command b) { return !(a == b); }

        public bool Equals(Command other) { return this == other; }

        public override bool Equals(object other) { return this == other as Command; }

        public override int GetHashCode() { return subject.GetHashCode(); }
    }
}
