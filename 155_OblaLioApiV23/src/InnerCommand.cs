using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps a UICommand for the scripting API. Every member goes through Subject, so a disposed
    /// command throws instead of being used, except IsDeleted, which reads RawSubject.
    /// </summary>
    internal sealed class InnerCommand : Base, IDeletable
    {
        #region Event Owners

        /// <summary>
        /// The forwarder tables are static and keyed by the UICommand, so every wrapper of the same
        /// command shares one set of handlers.
        /// </summary>
        private static EventForwarderTable<UICommand, EventHandlerArgs<CommandExecutingEventArgs>, ExecutingForwarder> executingTable;

        public void Add_Executing(EventHandlerShim<CommandExecutingEventArgs> handler)
        {
            ExecutingTable.AddShim(Subject, handler);
        }

        public void Remove_Executing(EventHandlerShim<CommandExecutingEventArgs> handler)
        {
            ExecutingTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<UICommand, EventHandlerArgs<CommandExecutingEventArgs>, ExecutingForwarder> ExecutingTable
        {
            // Created lazily on first use. This is not thread-safe, so first use is expected on a
            // single thread.
            get { return executingTable ?? (executingTable = new EventForwarderTable<UICommand, EventHandlerArgs<CommandExecutingEventArgs>, ExecutingForwarder>()); }
        }

        private static EventForwarderTable<UICommand, EventHandlerArgs<EventArgs>, ExecutedForwarder> executedTable;

        public void Add_Executed(EventHandlerShim<EventArgs> handler)
        {
            ExecutedTable.AddShim(Subject, handler);
        }

        public void Remove_Executed(EventHandlerShim<EventArgs> handler)
        {
            ExecutedTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<UICommand, EventHandlerArgs<EventArgs>, ExecutedForwarder> ExecutedTable
        {
            get { return executedTable ?? (executedTable = new EventForwarderTable<UICommand, EventHandlerArgs<EventArgs>, ExecutedForwarder>()); }
        }

        private static EventForwarderTable<UICommand, EventHandlerArgs<EventArgs>, UpdatingForwarder> updatingTable;

        public void Add_Updating(EventHandlerShim<EventArgs> handler)
        {
            UpdatingTable.AddShim(Subject, handler);
        }

        public void Remove_Updating(EventHandlerShim<EventArgs> handler)
        {
            UpdatingTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<UICommand, EventHandlerArgs<EventArgs>, UpdatingForwarder> UpdatingTable
        {
            get { return updatingTable ?? (updatingTable = new EventForwarderTable<UICommand, EventHandlerArgs<EventArgs>, UpdatingForwarder>()); }
        }

        private static EventForwarderTable<UICommand, EventHandlerArgs<CommandTextChangedEventArgs>, TextChangedForwarder> textChangedTable;

        public void Add_TextChanged(EventHandlerShim<CommandTextChangedEventArgs> handler)
        {
            TextChangedTable.AddShim(Subject, handler);
        }

        public void Remove_TextChanged(EventHandlerShim<CommandTextChangedEventArgs> handler)
        {
            TextChangedTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<UICommand, EventHandlerArgs<CommandTextChangedEventArgs>, TextChangedForwarder> TextChangedTable
        {
            get { return textChangedTable ?? (textChangedTable = new EventForwarderTable<UICommand, EventHandlerArgs<CommandTextChangedEventArgs>, TextChangedForwarder>()); }
        }

        private sealed class ExecutingForwarder : EventForwarder<UICommand, EventHandlerArgs<CommandExecutingEventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.Execute += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                Subject.Execute -= HandleEvent;
            }

            private void HandleEvent(object sender, UICommandEventArgs args)
            {
                // The command is wrapped once and kept alive for the call, so handlers receive one
                // wrapper that stays valid while they run.
                UICommand subject = Subject;
                Command command = Command.Wrap(subject);
                Api.KeepAlive(command, true);

                // Read before the write block starts, so the context reports whether an API
                // command was already running when this one was triggered.
                bool isNested = ((ISessionCore)UserInterface.Session.Current).ApiCommandIsInProgress;
                bool isWriteBlock = command.IsWriteBlock;
                // Write-block commands run handlers inside a block named after the command text.
                // The finally ends it even if a handler throws, so the block is never left open.
                if (isWriteBlock)
                    WriteBlockStatic.Instance.StartBlock(command, command.Text);
                try
                {
                    ExecutionContext nestedExecutionContext = new ExecutionContext(subject, JournalManager.Instance.IsJournalRunning, isNested);
                    ForwardEvent(new EventHandlerArgs<CommandExecutingEventArgs>(command, new CommandExecutingEventArgs(nestedExecutionContext, args.ButtonRectangle)));
                }
                finally
                {
                    if (isWriteBlock)
                        WriteBlockStatic.Instance.EndBlock(command, false);
                }
            }
        }

        private sealed class ExecutedForwarder : EventForwarder<UICommand, EventHandlerArgs<EventArgs>>
        {
            protected override void AddHandler()
            {
                UICommandManager.Instance.CommandExecuted += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                UICommandManager.Instance.CommandExecuted -= HandleEvent;
            }

            private void HandleEvent(object sender, EventArgs args)
            {
                UICommand commandSender = (UICommand)sender;
                // CommandExecuted is raised by the manager for every command, so only events from
                // this forwarder's own command are passed on.
                if ((object)commandSender == (object)Subject)
                    ForwardEvent(new EventHandlerArgs<EventArgs>(Command.Wrap(commandSender), EventArgs.Empty));
            }
        }

        private sealed class UpdatingForwarder : EventForwarder<UICommand, EventHandlerArgs<EventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.Update += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                Subject.Update -= HandleEvent;
            }

            private void HandleEvent(object sender, EventArgs args)
            {
                // The start and end callbacks bracket the handlers, marking them as running inside
                // an API update pass.
                ForwardEvent(new EventHandlerArgs<EventArgs>(Command.Wrap(Subject), EventArgs.Empty), UICommand.StartApiCommandUpdate, UICommand.EndApiCommandUpdate);
            }
        }

        private sealed class TextChangedForwarder : EventForwarder<UICommand, EventHandlerArgs<CommandTextChangedEventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.TextChanged += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                Subject.TextChanged -= HandleEvent;
            }

            private void HandleEvent(object sender, UICommandTextChangedEventArgs args)
            {
                ForwardEvent(new EventHandlerArgs<CommandTextChangedEventArgs>(Command.Wrap(Subject), new CommandTextChangedEventArgs(args.OldValue, args.NewValue)));
            }
        }

        #endregion

        #region WrapperCreator

        /// <summary>
        /// Registered for UICommand so that CreateWrapper can build an InnerCommand for a raw
        /// command.
        /// </summary>
        [Extension(typeof(UICommand))]
        public class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new InnerCommand((UICommand)subject);
            }
        }

        #endregion

        private InnerCommand(UICommand subject) : base(subject)
        {
        }

        private new UICommand RawSubject
        {
            get { return (UICommand)base.RawSubject; }
        }

        internal UICommand Subject
        {
            get { return Unwrap("this", this); }
        }

        public static InnerCommand Wrap(UICommand subject)
        {
            // The shared empty placeholder command is treated as no command, so Wrap on it gives
            // the same result as Wrap on null.
            if ((object)subject == (object)UICommandCollection.EmptyCommand)
                subject = null;

            return (InnerCommand)CreateWrapper(subject);
        }

        public static ICollection<InnerCommand> Wrap(ICollection<UICommand> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        public static IList<InnerCommand> Wrap(IList<UICommand> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        public static UICommand Unwrap(string argName, InnerCommand wrapper)
        {
            // A null wrapper gives a null subject. The cast to Base makes the comparison use
            // Base's equality operator.
            if ((Base)wrapper == null)
                return null;

            UICommand subject = wrapper.RawSubject;
            // A wrapper whose command is disposed is rejected with an argument error naming
            // argName.
            if (subject.IsDisposed)
                throw Argument.ObjectIsNotDeletedViolation(argName);

            return subject;
        }

        public static ICollection<UICommand> Unwrap(string argName, ICollection<InnerCommand> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(InnerCommand wrapper) { return Unwrap(argName, wrapper); });
        }

        public static IList<UICommand> Unwrap(string argName, IList<InnerCommand> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(InnerCommand wrapper) { return Unwrap(argName, wrapper); });
        }

        public void Execute(string data = null)
        {
            // The license check runs on the calling thread before anything is queued, so a failure
            // is thrown to the caller.
            License.CheckLicenseToExecuteBuiltInCommand(this);

            RemoteObject.ExecuteOnMainThread(new Task(delegate
            {
                UICommand command = Subject;
                // data travels to the command's handlers through Tag. A later Execute overwrites
                // it, null included.
                command.Tag = data;
                command.OnExecuteFromTheApi();
            }));
        }

        public void AddToContextMenu(ContextMenuStrip menu, int index)
        {
            UICommandHelper.AddMenuItem(menu, index, Name, null);
        }

        public string Name
        {
            // The name is read on any thread, while most other members are marshalled to the main
            // thread.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.CommandName; }); }
        }

        public string Text
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                    {
                        UICommand command = Subject;
                        ControlStateInternal state = command.ControlStateInternal;
                        // Commands with a control state, such as a combo box, show the state's
                        // text rather than the command's own Text.
                        if ((object)state == null)
                            return command.Text;
                        return state.Text;
                    });
            }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate
                {
                    UICommand command = Subject;
                    ComboBoxStateInternal comboBoxState = command.ControlStateInternal as ComboBoxStateInternal;
                    if ((object)comboBoxState == null)
                    {
                        // The ribbon and tool options panel are refreshed only when the text
                        // really changes, which avoids redundant redraws.
                        if (command.Text != value)
                        {
                            command.Text = value;
                            command.ForceRibbonRefresh();
                            command.ForceRefreshToolOptionsPanel();
                        }
                    }
                    else
                    {
                        // A non-editable combo box accepts only one of its items. Anything else
                        // throws, and the state is left unchanged.
                        if (!comboBoxState.IsEditable && Array.IndexOf(comboBoxState.Items, value) < 0)
                            throw new InvalidOperationException("The value is not valid for the combo box.");

                        comboBoxState.Text = value;
                        // The modified state is assigned back so the command sees the change, as a
                        // plain field edit may not be picked up.
                        command.ControlStateInternal = comboBoxState;
                    }
                }));
            }
        }

        public ControlState ControlState
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return ControlStateHelper.ToExternal(Subject.ControlStateInternal); }); }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate
                {
                    Subject.ControlStateInternal = ControlStateHelper.ToInternal(value);
                }));
            }
        }

        public string Hint
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.Hint; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.Hint = value; })); }
        }

        public string DisabledHint
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.DisabledHint; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.DisabledHint = value; })); }
        }

        public MemoryStream Image
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return ImageHelper.ToStream(Subject.Image); }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.Image = ImageHelper.FromStream(value); })); }
        }

        public MemoryStream HintImage
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return ImageHelper.ToStream(Subject.LargeImage); }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.LargeImage = ImageHelper.FromStream(value); })); }
        }

        public bool IsVisible
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.Visible; }); }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate
                {
                    UICommand command = Subject;
                    if (command.Visible != value)
                    {
                        command.Visible = value;
                        command.ForceRibbonRefresh();
                        command.ForceRefreshToolOptionsPanel();
                    }
                }));
            }
        }

        public bool IsEnabled
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.Enabled; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.Enabled = value; })); }
        }

        public bool IsChecked
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.Checked; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.Checked = value; })); }
        }

        public bool IsWriteBlock
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.IsWriteBlock; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.IsWriteBlock = value; })); }
        }

        public bool TabIsActive
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return ApplicationManager.Application.TabIsActive(Subject); }); }
        }

        public ICollection<Keys> Shortcuts
        {
            // A copy is returned, so callers can't change the command's shortcuts through it.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return ((List<Keys>)Subject.Shortcuts).ToArray(); }); }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate
                {
                    // Each key is first removed from any command that owns it, so one key maps to
                    // only one command. An owner left with no keys gets null instead of an empty
                    // collection.
                    foreach (Keys shortcut in value)
                    {
                        UICommand uiCommand = UICommandManager.Instance.GetUICommand(shortcut);
                        if ((object)uiCommand != null)
                        {
                            UIShortcutCollection shortcutCollection = uiCommand.Shortcuts;
                            shortcutCollection.Remove(shortcut);
                            uiCommand.Shortcuts = ((List<Keys>)shortcutCollection).Count == 0 ? null : shortcutCollection;
                        }
                    }
                    // The new set replaces the old one outright. Keys this command had before but
                    // that are not in value are dropped.
                    UIShortcutCollection subjectShortcutCollection = new UIShortcutCollection(Subject);
                    subjectShortcutCollection.AddRange(value);
                    Subject.Shortcuts = subjectShortcutCollection;
                }));
            }
        }

        public char ShortcutMnemonic
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.ShortcutMnemonic; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.ShortcutMnemonic = value; })); }
        }

        public string KeyTip
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.KeyTip; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { Subject.KeyTip = value; })); }
        }

        public string HelpId
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.HelpId; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, new Task(delegate { Subject.HelpId = value; })); }
        }

        public UpdateFrequency UpdateFrequency
        {
            // UsesUpdateState true maps to AsNeeded and false maps to Always.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.UsesUpdateState ? UpdateFrequency.AsNeeded : UpdateFrequency.Always; }); }
            set
            {
                bool usesUpdateState;
                switch (value)
                {
                    case UpdateFrequency.Always:
                        usesUpdateState = false;
                        break;
                    case UpdateFrequency.AsNeeded:
                        usesUpdateState = true;
                        break;
                    // Unknown enum values fall back to AsNeeded, the same as the default for new
                    // API commands.
                    default:
                        usesUpdateState = true;
                        break;
                }
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, new Task(delegate { Subject.UsesUpdateState = usesUpdateState; }));
            }
        }

        public void Delete()
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate { UICommandManager.Instance.RemoveUICommand(Subject); }));
        }

        public bool IsDeleted
        {
            // RawSubject is used because Subject would throw on a disposed command.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return RawSubject.IsDisposed; }); }
        }
    }
}
