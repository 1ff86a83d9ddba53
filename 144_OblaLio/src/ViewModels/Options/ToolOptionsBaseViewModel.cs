/*
 * Base for option view models tied to a named UI command. The command is fetched or created on
 * first access, and its four events are forwarded to virtual hooks for subclasses. Enabled and
 * Visible are cached here, refreshed from the command on each update and pushed back to it when
 * set. Dispose detaches the handlers.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

namespace OblaLio.ViewModels.Options
{
    class ToolOptionsBaseViewModel : BaseViewModel, IToolOptionsBaseViewModel, IOption
    {
        readonly string commandName;

        #region UICommand
        UICommand _command = null;
        ICommandViewModel _Command;

        /// <summary>
        /// Writes a text-change entry to the journal with the command's name, an empty string and
        /// its current text; does nothing if no action is registered under that key.
        /// </summary>
        protected static void JournalCommandTextChange(UICommand command)
        {
            JournalAction action = JournalManager.Instance.JournalActionManager.FindName(JournalKeys.UI_CMD_TEXTCHANGED);

            if (action != null)
                action.DoJournalOut(command.CommandName, String.Empty, command.Text);
        }

        public ICommandViewModel Command
        {
            get { return _Command; }
            protected set { if (_Command != value) { _Command = value; Notify("Command"); } }
        }

        /// <summary>
        /// Resolves the command lazily and caches it, which subscribes the handlers and sets
        /// Command. While IsDisposed is true nothing is fetched, so after Dispose clears the cache
        /// a read returns null.
        /// </summary>
        protected UICommand command
        {
            get
            {
                if (String.IsNullOrEmpty(commandName))
                    return null;

                if (_command == null && !IsDisposed)
                {
                    _command = UICommandManager.Instance.GetUICommand(commandName);

                    // need to create a command for it
                    if (_command == null)
                    {
                        // A name the manager doesn't know gets a new command, added to its list.
                        _command = new UICommand() { CommandName = commandName };
                        UICommandManager.Instance.UICommands.Add(_command);
                    }

                    _command.Updated += new EventHandler(Command_Update);
                    _command.Execute += new UICommandEventHandler(Command_Execute);
                    _command.TextChanged += new UICommandTextChangedEventHandler(Command_TextChanged);
                    _command.ControlStateChanged += new EventHandler(Command_ControlStateChanged);
                    _command.UsesUpdateState = false;
                    _command.ForceUpdate = true;
                    Command = Wrap(_command);
                }
                return _command;
            }
        }

        void Command_ControlStateChanged(object sender, EventArgs e)
        {
            CommandControlStateChanged(sender as UICommand);
        }

        void Command_TextChanged(object sender, UICommandTextChangedEventArgs e)
        {
            CommandTextChanged(sender as UICommand);
        }

        void Command_Execute(object sender, UICommandEventArgs e)
        {
            CommandExecuted(sender as UICommand);
        }
        #endregion UICommand

        /// <summary>
        /// Update runs here, so the command is resolved, Command is set and notified, and
        /// Enabled/Visible are copied before the subclass constructor body runs. HideOnDisabled is
        /// still false at this point.
        /// </summary>
        protected ToolOptionsBaseViewModel(string commandName)
        {
            this.commandName = commandName;
            Update();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            if (disposing && _command != null)
            {
                _command.Updated -= new EventHandler(Command_Update);
                _command.Execute -= new UICommandEventHandler(Command_Execute);
                _command.TextChanged -= new UICommandTextChangedEventHandler(Command_TextChanged);
                _command.ControlStateChanged -= new EventHandler(Command_ControlStateChanged);
                _command = null;
            }
        }

        protected virtual void CommandTextChanged(UICommand sender)
        { }

        protected virtual void CommandUpdated(UICommand sender)
        { }

        protected virtual void CommandExecuted(UICommand sender)
        { }

        protected virtual void CommandControlStateChanged(UICommand sender)
        { }

        bool _Enabled = true;
        bool _Visible = true;
        public bool HideOnDisabled { get; set; }

        /// <summary>
        /// Example: a command with Visible true and Enabled false gives Visible false when
        /// HideOnDisabled is set, and Visible true otherwise. Each flag notifies only when it
        /// changes.
        /// </summary>
        void Update()
        {
            if (command != null)
            {
                bool visible = command.Visible && (HideOnDisabled ? command.Enabled : true);
                if (_Visible != visible) { _Visible = visible; Notify("Visible"); }
                if (_Enabled != command.Enabled) { _Enabled = command.Enabled; Notify("Enabled"); }
            }
        }

        /// <summary>
        /// The cached state is refreshed before the subclass hook, so overrides see current Enabled
        /// and Visible.
        /// </summary>
        void Command_Update(object sender, EventArgs e)
        {
            Update();
            CommandUpdated(sender as UICommand);
        }

        /// <summary>
        /// No command name, so command stays null and Enabled and Visible are plain local state.
        /// </summary>
        protected ToolOptionsBaseViewModel()
        { }

        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                if (_Enabled != value)
                {
                    // The cache is set before the command is written, so a refresh that follows
                    // the write finds the values equal and raises no second notification.
                    _Enabled = value;
                    if (command != null)
                    {
                        if (command.Enabled != value)
                            command.Enabled = value;
                    }
                    Notify("Enabled");
                }
            }
        }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    if (command != null)
                    {
                        if (command.Visible != value)
                            command.Visible = value;
                    }
                    Notify("Visible");
                }
            }
        }

        string _Hint;
        public string Hint
        {
            get { return _Hint; }
            set { if (_Hint != value) { _Hint = value; Notify("Hint"); } }
        }

        public virtual string CommandName => null;

        public string OverlayHelpId { get; set; }
    }
}
