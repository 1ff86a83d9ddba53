#pragma warning disable 0108

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using OblaLio.Collections;
using OblaLio.Api.V13;
using OblaLio.Api.V13.Extensibility;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;

namespace OblaLio.Api.V13
{
    internal class InnerCommand : Base, IDeletable
    {
        #region Events (client)

        /// <summary>
        /// One lazily created table per event serves every wrapper and is keyed by the wrapped
        /// command, so handlers added through different wrappers of the same command share one
        /// forwarder.
        /// </summary>
        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, CommandExecutingEventArgs, ExecutingForwarder> executingTable;
        public void Add_Executing(EventHandlerShim<CommandExecutingEventArgs> handler)
        {
            // Reading Subject throws when the command has been disposed, so handlers cannot be
            // attached to a deleted command.
            ExecutingTable.AddShim(Subject, handler);
        }
        public void Remove_Executing(EventHandlerShim<CommandExecutingEventArgs> handler)
        {
            ExecutingTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, CommandExecutingEventArgs, ExecutingForwarder> ExecutingTable
        {
            get { return executingTable ?? (executingTable = new EventForwarderTable<global::OblaLio.UICommands.UICommand, CommandExecutingEventArgs, ExecutingForwarder>()); }
        }

        private class ExecutingForwarder : EventForwarder<global::OblaLio.UICommands.UICommand, CommandExecutingEventArgs>
        {
            protected override void AddHandler()
            {
                Subject.Execute += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                Subject.Execute -= HandleEvent;
            }
            private void HandleEvent(object sender, global::OblaLio.UICommands.UICommandEventArgs args)
            {
                global::OblaLio.UICommands.UICommand subject = Subject;
                // The context records whether a journal is playing back when the command runs, so
                // handlers can tell replayed runs from user runs.
                ExecutionContext context = new ExecutionContext(subject, global::OblaLio.Journal.JournalManager.Instance.IsJournalRunning);
                // A fresh wrapper is made on each call from the forwarder's own subject rather
                // than from the sender.
                ForwardEvent(Command.Wrap(subject), new CommandExecutingEventArgs(context, args.ButtonRectangle));
            }
        }

        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, EventArgs, ExecutedForwarder> executedTable;
        public void Add_Executed(EventHandlerShim<EventArgs> handler)
        {
            ExecutedTable.AddShim(Subject, handler);
        }
        public void Remove_Executed(EventHandlerShim<EventArgs> handler)
        {
            ExecutedTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, EventArgs, ExecutedForwarder> ExecutedTable
        {
            get { return executedTable ?? (executedTable = new EventForwarderTable<global::OblaLio.UICommands.UICommand, EventArgs, ExecutedForwarder>()); }
        }

        private class ExecutedForwarder : EventForwarder<global::OblaLio.UICommands.UICommand, EventArgs>
        {
            protected override void AddHandler()
            {
                // The manager raises CommandExecuted for every command, so each forwarder listens
                // globally and filters by sender.
                global::OblaLio.UICommands.UICommandManager.Instance.CommandExecuted += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                global::OblaLio.UICommands.UICommandManager.Instance.CommandExecuted -= HandleEvent;
            }
            private void HandleEvent(object sender, EventArgs args)
            {
                // The cast assumes the manager always raises CommandExecuted with a UICommand as
                // sender; any other sender throws here.
                global::OblaLio.UICommands.UICommand subject = (global::OblaLio.UICommands.UICommand)sender;
                // Without this check, handlers on one command would fire whenever any command
                // finished.
                if (subject == Subject)
                    ForwardEvent(Command.Wrap(subject), EventArgs.Empty);
            }
        }

        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, EventArgs, UpdatingForwarder> updatingTable;
        public void Add_Updating(EventHandlerShim<EventArgs> handler)
        {
            UpdatingTable.AddShim(Subject, handler);
        }
        public void Remove_Updating(EventHandlerShim<EventArgs> handler)
        {
            UpdatingTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, EventArgs, UpdatingForwarder> UpdatingTable
        {
            get { return updatingTable ?? (updatingTable = new EventForwarderTable<global::OblaLio.UICommands.UICommand, EventArgs, UpdatingForwarder>()); }
        }

        private class UpdatingForwarder : EventForwarder<global::OblaLio.UICommands.UICommand, EventArgs>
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
                // The start and end tasks bracket the forwarded update, so the application knows
                // that add-in update handlers are running.
                ForwardEvent(Command.Wrap(Subject), EventArgs.Empty, new Task(global::OblaLio.UICommands.UICommand.StartApiCommandUpdate), new Task(global::OblaLio.UICommands.UICommand.EndApiCommandUpdate));
            }
        }

        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, CommandTextChangedEventArgs, TextChangedForwarder> textChangedTable;
        public void Add_TextChanged(EventHandlerShim<CommandTextChangedEventArgs> handler)
        {
            TextChangedTable.AddShim(Subject, handler);
        }
        public void Remove_TextChanged(EventHandlerShim<CommandTextChangedEventArgs> handler)
        {
            TextChangedTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<global::OblaLio.UICommands.UICommand, CommandTextChangedEventArgs, TextChangedForwarder> TextChangedTable
        {
            get { return textChangedTable ?? (textChangedTable = new EventForwarderTable<global::OblaLio.UICommands.UICommand, CommandTextChangedEventArgs, TextChangedForwarder>()); }
        }

        private class TextChangedForwarder : EventForwarder<global::OblaLio.UICommands.UICommand, CommandTextChangedEventArgs>
        {
            protected override void AddHandler()
            {
                Subject.TextChanged += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                Subject.TextChanged -= HandleEvent;
            }
            private void HandleEvent(object sender, global::OblaLio.UICommands.UICommandTextChangedEventArgs args)
            {
                ForwardEvent(Command.Wrap(Subject), new CommandTextChangedEventArgs(args.OldValue, args.NewValue));
            }
        }

        #endregion

        #region ExtensionAttribute

        /// <summary>
        /// Registers this creator for UICommand subjects, so CreateWrapper in Wrap builds an
        /// InnerCommand for them.
        /// </summary>
        [Extension(typeof(global::OblaLio.UICommands.UICommand))]
        public new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new InnerCommand((global::OblaLio.UICommands.UICommand)subject);
            }
        }

        #endregion

        private InnerCommand(global::OblaLio.UICommands.UICommand subject)
          : base(subject)
        {
        }

        private new global::OblaLio.UICommands.UICommand RawSubject
        {
            get { return (global::OblaLio.UICommands.UICommand)base.RawSubject; }
        }

        internal new global::OblaLio.UICommands.UICommand Subject
        {
            // Reading Subject checks liveness each time and throws once the command is disposed;
            // RawSubject skips that check.
            get { return Unwrap("this", this); }
        }

        public static new InnerCommand Wrap(global::OblaLio.UICommands.UICommand subject)
        {
            return (InnerCommand)CreateWrapper(subject);
        }
        public static new ICollection<InnerCommand> Wrap(ICollection<global::OblaLio.UICommands.UICommand> subjects)
        {
            return subjects.ToArray<global::OblaLio.UICommands.UICommand, InnerCommand>(Wrap);
        }
        public static new IList<InnerCommand> Wrap(IList<global::OblaLio.UICommands.UICommand> subjects)
        {
            return subjects.ToArray<global::OblaLio.UICommands.UICommand, InnerCommand>(Wrap);
        }

        /// <summary>
        /// A null wrapper gives null, which lets callers pass null to mean "no command", as
        /// ExecuteTask does.
        /// </summary>
        public static new global::OblaLio.UICommands.UICommand Unwrap(string argName, InnerCommand wrapper)
        {
            if ((object)wrapper == null)
                return null;
            global::OblaLio.UICommands.UICommand subject = wrapper.RawSubject;
            // A disposed subject is rejected here, so no caller can act on a deleted command.
            if (subject.IsDisposed)
                throw Argument.ObjectIsNotDeletedViolation(argName);
            else
                return subject;
        }

        public static new ICollection<global::OblaLio.UICommands.UICommand> Unwrap(string argName, ICollection<InnerCommand> wrappers)
        {
            return wrappers.ToArray<InnerCommand, global::OblaLio.UICommands.UICommand>(wrapper => Unwrap(argName, wrapper));
        }
        public static new IList<global::OblaLio.UICommands.UICommand> Unwrap(string argName, IList<InnerCommand> wrappers)
        {
            return wrappers.ToArray<InnerCommand, global::OblaLio.UICommands.UICommand>(wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// The licence is checked on the calling thread before work is handed to the main thread,
        /// so a refusal reaches the caller directly.
        /// </summary>
        public void Execute(string data = null)
        {
            License.CheckLicenseToExecuteBuiltInCommand(Subject);
            RemoteObject.ExecuteOnMainThread(new Task(()=>
            {
                global::OblaLio.UICommands.UICommand subject = Subject;
                // The data string travels to the command's handlers through Tag; null is stored as
                // is and replaces any earlier tag.
                subject.Tag = data;
                subject.OnExecuteFromTheApi();
            }));
        }
        public void AddToContextMenu(ContextMenuStrip menu, int index)
        {
            global::OblaLio.UICommands.UICommandHelper.AddMenuItem(menu, index, Name, null);
        }

        #region Name and Text

        public string Name
        {
            // The command name is read on any thread, unlike Text and the other properties, which
            // are marshalled to the main thread.
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CommandName); }
        }

        public string Text
        {
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.Text); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.Text = value; })); }
        }

        public string Hint
        {
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.Hint); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.Hint = value; })); }
        }

        public string DisabledHint
        {
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.DisabledHint); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.DisabledHint = value; })); }
        }

        #endregion

        #region Images

        public MemoryStream Image
        {
            get { return RemoteObject.Result<MemoryStream>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => global::OblaLio.Api.V13.ImageHelper.ToStream(Subject.Image)); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.Image = global::OblaLio.Api.V13.ImageHelper.FromStream(value); })); }
        }

        public MemoryStream HintImage
        {
            get { return RemoteObject.Result<MemoryStream>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => global::OblaLio.Api.V13.ImageHelper.ToStream(Subject.LargeImage)); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.LargeImage = global::OblaLio.Api.V13.ImageHelper.FromStream(value); })); }
        }

        #endregion

        #region Visible, Enabled, Checked

        public bool IsVisible
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.Visible); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.Visible = value; })); }
        }

        public bool IsEnabled
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.Enabled); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.Enabled = value; })); }
        }

        public bool IsChecked
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.Checked); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.Checked = value; })); }
        }

        #endregion

        #region Keyboard

        public ICollection<Keys> Shortcuts
        {
            get { return RemoteObject.Result<Keys[]>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.Shortcuts.ToArray()); }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() =>
                {
                    // First the keys are taken from any command that already owns them, so one
                    // shortcut never belongs to two commands.
                    foreach (Keys key in value)
                    {
                        global::OblaLio.UICommands.UICommand command = global::OblaLio.UICommands.UICommandManager.Instance.GetUICommand(key);
                        if (command != null)
                        {
                            global::OblaLio.UICommands.UIShortcutCollection shortcuts = command.Shortcuts;
                            shortcuts.Remove(key);
                            // A command left with no shortcuts gets null instead of an empty
                            // collection.
                            command.Shortcuts = shortcuts.Count == 0 ? null : shortcuts;
                        }
                    }
                    // The new collection replaces the old one instead of merging with it, so any
                    // shortcut left out of value is dropped from this command.
                    global::OblaLio.UICommands.UIShortcutCollection newShortcuts = new global::OblaLio.UICommands.UIShortcutCollection(Subject);
                    newShortcuts.AddRange(value);
                    Subject.Shortcuts = newShortcuts;
                }));
            }
        }

        public char ShortcutMnemonic
        {
            get { return RemoteObject.Result<char>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.ShortcutMnemonic); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.ShortcutMnemonic = value; })); }
        }

        #endregion

        #region KeyTips

        public string KeyTip
        {
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.KeyTip); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => { Subject.KeyTip = value; })); }
        }

        #endregion

        #region Help

        public string HelpId
        {
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>  Subject.HelpId); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, new Task(() => { Subject.HelpId = value; })); }
        }

        #endregion

        public void Delete()
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(() => global::OblaLio.UICommands.UICommandManager.Instance.RemoveUICommand(Subject)));
        }

        public bool IsDeleted
        {
            // RawSubject is used because Subject would throw on a disposed command instead of
            // returning true.
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => RawSubject.IsDisposed); }
        }
    }
}
