using System;
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// An operation of the application, the item shown in the ribbon, menu or toolbar (as V19's
    /// Command, with the members the V18 add-ins use), a thin wrapper of the program's UICommand.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// The program's handler subscribed for each (command, API handler) pair, so that a remove
        /// through another wrapper of the same command takes off the handler that the add put on.
        /// </summary>
        private static readonly Dictionary<KeyValuePair<UICommand, Delegate>, Delegate> subscribed = new Dictionary<KeyValuePair<UICommand, Delegate>, Delegate>();

        private readonly UICommand subject;

        private Command(UICommand subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null and the shared empty placeholder command give null (as V19's InnerCommand.Wrap).
        /// </summary>
        internal static Command Wrap(UICommand subject)
        {
            if ((object)subject == null || (object)subject == (object)UICommandCollection.EmptyCommand)
                return null;
            return new Command(subject);
        }

        /// <summary>
        /// Indicates that the command is about to be executed.
        /// </summary>
        public event EventHandler<CommandExecutingEventArgs> Executing
        {
            add
            {
                if (value == null) return;
                UICommandEventHandler handler = (sender, args) => value(Wrap(subject), new CommandExecutingEventArgs());
                lock (subscribed)
                {
                    var key = new KeyValuePair<UICommand, Delegate>(subject, value);
                    if (subscribed.ContainsKey(key)) return;
                    subscribed.Add(key, handler);
                }
                subject.Execute += handler;
            }
            remove
            {
                Delegate handler = Unsubscribe(value);
                if (handler != null)
                    subject.Execute -= (UICommandEventHandler)handler;
            }
        }

        /// <summary>
        /// Raised whenever the command's state is read, so that the command can update itself
        /// before it is shown or checked.
        /// </summary>
        public event EventHandler<EventArgs> Updating
        {
            add
            {
                if (value == null) return;
                EventHandler handler = (sender, args) =>
                {
                    // The start and end calls bracket the handler, marking it as running inside an
                    // API update pass (as V19's forwarder does).
                    UICommand.StartApiCommandUpdate();
                    try
                    {
                        value(Wrap(subject), EventArgs.Empty);
                    }
                    finally
                    {
                        UICommand.EndApiCommandUpdate();
                    }
                };
                lock (subscribed)
                {
                    var key = new KeyValuePair<UICommand, Delegate>(subject, value);
                    if (subscribed.ContainsKey(key)) return;
                    subscribed.Add(key, handler);
                }
                subject.Update += handler;
            }
            remove
            {
                Delegate handler = Unsubscribe(value);
                if (handler != null)
                    subject.Update -= (EventHandler)handler;
            }
        }

        private Delegate Unsubscribe(Delegate value)
        {
            if (value == null) return null;
            lock (subscribed)
            {
                var key = new KeyValuePair<UICommand, Delegate>(subject, value);
                Delegate handler;
                if (!subscribed.TryGetValue(key, out handler)) return null;
                subscribed.Remove(key);
                return handler;
            }
        }

        /// <summary>
        /// Gets a command by its name; null if no such command exists or it is disposed.
        /// </summary>
        public static Command GetCommand(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("The name must not be empty.", "name");
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                UICommand uiCommand = UICommandManager.Instance.GetUICommand(name);
                if ((object)uiCommand == null || uiCommand.IsDisposed)
                    return null;
                return Wrap(uiCommand);
            });
        }

        /// <summary>
        /// Creates a command of the given name, as V19's: an API command of the program (not journaled,
        /// a write block, updated through its Updating event); a name already taken throws.
        /// </summary>
        public static Command Create(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim() != name)
                throw new ArgumentException("The name must not be empty nor start or end with white space.", "name");
            return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
            {
                if (GetCommand(name) != null)
                    throw new ArgumentException(string.Format("A command already exists with the name \"{0}\".", name), "name");
                UICommand command = UICommandHelper.AddCommand(name, String.Empty);
                command.SynchronizeText = true;
                command.Journal = false;
                command.IsWriteBlock = true;
                command.IsApiCommand = true;
                command.UsesUpdateState = true;
                return Wrap(command);
            });
        }

        /// <summary>
        /// Gets or sets the command's text; a changed text refreshes the ribbon and the tool options
        /// (as V19's, for a command that is no combo box).
        /// </summary>
        public string Text
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return subject.Text; }); }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate
                {
                    if (subject.Text == value)
                        return;
                    subject.Text = value;
                    subject.ForceRibbonRefresh();
                    subject.ForceRefreshToolOptionsPanel();
                }));
            }
        }

        /// <summary>
        /// Gets or sets the command's hint, the text in its tooltip.
        /// </summary>
        public string Hint
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return subject.Hint; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { subject.Hint = value; })); }
        }

        /// <summary>
        /// Gets or sets the command's image.
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return subject.Image; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { subject.Image = value; })); }
        }

        /// <summary>
        /// Gets or sets whether the command is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return subject.Enabled; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { subject.Enabled = value; })); }
        }
    }
}
