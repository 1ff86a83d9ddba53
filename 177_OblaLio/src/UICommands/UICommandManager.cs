using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.UICommands
{
    using Component = System.ComponentModel.Component;
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Holds the program's UI commands by name, which command each control (ribbon item, button, menu item) is bound
    /// to, the updaters that refresh commands, and the shortcut and mnemonic tables; raises the events around a
    /// command's execution and update.
    /// </summary>
    [ToolboxItem(false)]
    public class UICommandManager : Component
    {
        static UICommandManager instance;

        readonly UICommandCollection uiCommands = new UICommandCollection();
        readonly Dictionary<IComponent, UICommand> componentCommands = new Dictionary<IComponent, UICommand>();
        readonly List<UICommandUpdater> updaters = new List<UICommandUpdater>();
        readonly Dictionary<char, UICommand> shortcutMnemonicCommands = new Dictionary<char, UICommand>();
        readonly Dictionary<IComponent, UICommand> focusableCommands = new Dictionary<IComponent, UICommand>();
        readonly Stack<UICommand> executing = new Stack<UICommand>();
        readonly Dictionary<string, OriginalShortcuts> originalShortcuts = new Dictionary<string, OriginalShortcuts>();

        /// <summary>
        /// The first manager made (the main window's) becomes the one Instance returns.
        /// </summary>
        public UICommandManager()
        {
            if (instance == null)
            {
                instance = this;
                System.Windows.Forms.Application.Idle += ApplicationIdle;
                idleHooked = true;
            }
        }

        bool idleHooked;
        bool idleTakenAway;
        int idlePasses;
        long idleTotalMilliseconds;
        long idleLongestMilliseconds;

        /// <summary>
        /// A debugging switch: while set, the message loop going idle runs no idle pass (DoOnIdle called by code
        /// still runs). Unlike TakeAwayIdle, DoOnIdle called by code still runs.
        /// </summary>
        public bool DebugSuspendIdleProcessing { get; set; }

        void ApplicationIdle(object sender, EventArgs e)
        {
            if (DebugSuspendIdleProcessing)
            {
                return;
            }
            DoOnIdle(false, false);
        }

        /// <summary>
        /// The idle pass: every registered command is refreshed through the active updaters, so the controls bound
        /// to it show its current state. updateQuickAccess is set when the quick access toolbar must show the new
        /// state at once (its items are controls of the commands and are refreshed with them); an unattended pass,
        /// made by code rather than by the message loop going idle, is left out of the idle statistics. After
        /// TakeAwayIdle nothing is done.
        /// </summary>
        public void DoOnIdle(bool updateQuickAccess, bool unattended = false)
        {
            if (idleTakenAway)
            {
                return;
            }
            Stopwatch watch = Stopwatch.StartNew();
            OnBeginUpdate();
            try
            {
                UICommandOnUpdateEventArgs e = UICommandOnUpdateEventArgs.CreateFromAllUpdaters();
                foreach (UICommand command in new List<UICommand>(uiCommands))
                {
                    if (!command.IsDisposed)
                    {
                        command.OnUpdate(this, e);
                    }
                }
            }
            finally
            {
                OnEndUpdate();
            }
            watch.Stop();
            if (!unattended)
            {
                idlePasses++;
                idleTotalMilliseconds += watch.ElapsedMilliseconds;
                idleLongestMilliseconds = Math.Max(idleLongestMilliseconds, watch.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Stops the idle passes (the session is ending, or changing until PutBackIdle): the manager no longer
        /// listens to the message loop going idle and DoOnIdle does nothing.
        /// </summary>
        public void TakeAwayIdle()
        {
            idleTakenAway = true;
            if (idleHooked)
            {
                System.Windows.Forms.Application.Idle -= ApplicationIdle;
                idleHooked = false;
            }
        }

        /// <summary>
        /// Undoes TakeAwayIdle: the idle passes run again, the main window's manager listening to the message
        /// loop going idle once more.
        /// </summary>
        public void PutBackIdle()
        {
            idleTakenAway = false;
            if (!idleHooked && instance == this)
            {
                System.Windows.Forms.Application.Idle += ApplicationIdle;
                idleHooked = true;
            }
        }

        /// <summary>
        /// How many idle passes ran and how long they took, one line each; empty before the first pass.
        /// </summary>
        public string CreateOnidleStatisticsReport()
        {
            if (idlePasses == 0)
            {
                return string.Empty;
            }
            StringBuilder report = new StringBuilder();
            report.AppendLine(string.Format("Idle passes: {0}", idlePasses));
            report.AppendLine(string.Format("Total time: {0}ms", idleTotalMilliseconds));
            report.AppendLine(string.Format("Average time: {0}ms", idleTotalMilliseconds / idlePasses));
            report.AppendLine(string.Format("Longest time: {0}ms", idleLongestMilliseconds));
            return report.ToString();
        }

        /// <summary>
        /// One update pass over every command, made by code (unattended: left out of the idle statistics), as the
        /// UI report times it. With timeCommands each command's update is timed, and the result lists the
        /// commands, the slowest first; without, the result is empty. After TakeAwayIdle nothing is done.
        /// </summary>
        public IList<UICommandPerformanceResultItem> CheckIdle(bool timeCommands)
        {
            List<UICommandPerformanceResultItem> results = new List<UICommandPerformanceResultItem>();
            if (idleTakenAway)
            {
                return results;
            }
            OnBeginUpdate();
            try
            {
                UICommandOnUpdateEventArgs e = UICommandOnUpdateEventArgs.CreateFromAllUpdaters();
                foreach (UICommand command in new List<UICommand>(uiCommands))
                {
                    if (command.IsDisposed)
                    {
                        continue;
                    }
                    Stopwatch watch = timeCommands ? Stopwatch.StartNew() : null;
                    command.OnUpdate(this, e);
                    if (watch != null)
                    {
                        watch.Stop();
                        results.Add(new UICommandPerformanceResultItem(command, watch.Elapsed.TotalSeconds));
                    }
                }
            }
            finally
            {
                OnEndUpdate();
            }
            results.Sort((a, b) => b.UpdateTime.CompareTo(a.UpdateTime));
            return results;
        }

        /// <summary>
        /// Puts the registered commands in order of their names (ordinal), as the UI report lists them.
        /// </summary>
        public void SortCommands()
        {
            uiCommands.Sort((a, b) => string.CompareOrdinal(a.CommandName, b.CommandName));
        }

        bool altKeyDown;

        /// <summary>
        /// Alt went down (up false) or was released (up true). While Alt is held the keys belong to the ribbon's
        /// key tips, so the single-key mnemonics are blocked; they are unblocked when Alt is released.
        /// </summary>
        public void ProcessAltKeyUpDown(bool up)
        {
            altKeyDown = !up;
        }

        /// <summary>
        /// Runs the command whose mnemonic is the character (either case) when it is enabled and visible; true if
        /// it ran. Nothing runs while Alt is held.
        /// </summary>
        public bool ProcessMnemonic(char charCode)
        {
            UICommand command;
            if (altKeyDown || charCode == '\0'
                || !(shortcutMnemonicCommands.TryGetValue(charCode, out command)
                     || shortcutMnemonicCommands.TryGetValue(char.ToUpperInvariant(charCode), out command)
                     || shortcutMnemonicCommands.TryGetValue(char.ToLowerInvariant(charCode), out command)))
            {
                return false;
            }
            if (!command.Enabled || !command.Visible)
            {
                return false;
            }
            bool ignore = false;
            ProcessingMnemonic?.Invoke(this, ref ignore);
            if (ignore)
            {
                return false;
            }
            command.OnExecute();
            return true;
        }

        /// <summary>
        /// A key pressed without Control or Alt runs the command whose mnemonic is its character; true if it ran.
        /// </summary>
        public bool ProcessMnemonic(Keys keys)
        {
            if ((keys & (Keys.Control | Keys.Alt)) != Keys.None)
            {
                return false;
            }
            return ProcessMnemonic(ConvertKeyToChar(keys));
        }

        /// <summary>
        /// The character a key types: a letter (capital with Shift), a digit of the top row or the number pad,
        /// the number pad's operators, space, enter, tab, backspace and escape; '\0' for any other key.
        /// </summary>
        public char ConvertKeyToChar(Keys keys)
        {
            Keys key = keys & Keys.KeyCode;
            bool shift = (keys & Keys.Shift) == Keys.Shift;
            if (key >= Keys.A && key <= Keys.Z)
            {
                char letter = (char)('a' + (key - Keys.A));
                return shift ? char.ToUpperInvariant(letter) : letter;
            }
            if (key >= Keys.D0 && key <= Keys.D9 && !shift)
            {
                return (char)('0' + (key - Keys.D0));
            }
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
            {
                return (char)('0' + (key - Keys.NumPad0));
            }
            switch (key)
            {
                case Keys.Space: return ' ';
                case Keys.Return: return '\r';
                case Keys.Tab: return '\t';
                case Keys.Back: return '\b';
                case Keys.Escape: return (char)27;
                case Keys.Add: return '+';
                case Keys.Subtract: return '-';
                case Keys.Multiply: return '*';
                case Keys.Divide: return '/';
                case Keys.Decimal: return '.';
            }
            return '\0';
        }

        /// <summary>
        /// After the program's language changed: the commands whose keys the user changed announce their state
        /// again, so the texts and tooltips rebuilt in the new language show the user's keys, and the ribbon is laid
        /// out anew for the new texts.
        /// </summary>
        public void UpdateCustomShortcutsForLanguageChange(RibbonControl ribbon)
        {
            foreach (string commandName in new List<string>(originalShortcuts.Keys))
            {
                UICommand command = GetUICommand(commandName);
                if (command != null)
                {
                    OnCommandUpdated(command);
                }
            }
            if (ribbon != null)
            {
                ribbon.RecalcLayout();
            }
        }

        public static UICommandManager Instance
        {
            get { return instance ?? (instance = new UICommandManager()); }
        }

        public event EventHandler BeginUpdate;
        public event EventHandler EndUpdate;
        public event EventHandler CommandExecuting;
        public event EventHandler CommandExecuted;
        public event EventHandler CommandUpdated;
        public event EventHandler CommandInitialized;
        public event EventHandler ComponentDisposed;
        public event CancelEventHandler ComponentVisibilityChanging;
        public event EventHandler<FormatTextEventArgs> ComponentFormatText;
        /// <summary>
        /// Raised before a mnemonic character runs its command; a handler that sets ignore stops it.
        /// </summary>
        public event ProcessingMnemonicEventHandler ProcessingMnemonic;

        public UICommandCollection UICommands
        {
            get { return uiCommands; }
        }

        public IEnumerable<UICommandUpdater> Updaters
        {
            get { return updaters; }
        }

        internal Dictionary<char, UICommand> ShortcutMnemonicCommands
        {
            get { return shortcutMnemonicCommands; }
        }

        internal Dictionary<IComponent, UICommand> FocusableCommands
        {
            get { return focusableCommands; }
        }

        /// <summary>
        /// How many commands are executing inside each other: 1 while a command runs on its own.
        /// </summary>
        public int NestedCommandLevel
        {
            get { return executing.Count; }
        }

        /// <summary>
        /// The innermost command executing now, or null.
        /// </summary>
        public UICommand CurrentlyExecuting
        {
            get { return executing.Count == 0 ? null : executing.Peek(); }
        }

        /// <summary>
        /// The command registered under the name, or null.
        /// </summary>
        public UICommand GetUICommand(string commandName)
        {
            UICommand command;
            if (commandName != null && uiCommands.UICommandNameToCommands.TryGetValue(commandName, out command))
            {
                return command;
            }
            return null;
        }

        /// <summary>
        /// The command the control is bound to, or null.
        /// </summary>
        public UICommand GetUICommand(IComponent component)
        {
            UICommand command;
            if (component != null && componentCommands.TryGetValue(component, out command))
            {
                return command;
            }
            return null;
        }

        /// <summary>
        /// The command the shortcut key runs, or null.
        /// </summary>
        public UICommand GetUICommand(Keys shortcut)
        {
            string commandName;
            if (UIShortcutCollection.ShortcutToCommandName.TryGetValue(shortcut, out commandName))
            {
                return GetUICommand(commandName);
            }
            return null;
        }

        /// <summary>
        /// The command bound to the ribbon item or control of that name, or null.
        /// </summary>
        public UICommand GetComponentCommand(string componentName)
        {
            if (componentName == null)
            {
                return null;
            }
            foreach (KeyValuePair<IComponent, UICommand> pair in componentCommands)
            {
                BaseItem item = pair.Key as BaseItem;
                Control control = pair.Key as Control;
                string name = item != null ? item.Name : control != null ? control.Name : null;
                if (name == componentName)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Binds the control to the command: the control takes the command's state and its Click (or the event its
        /// kind raises) runs the command. A control bound to another command is unbound from that one first; a null
        /// command only unbinds. The command is registered if it is not yet.
        /// </summary>
        public void SetUICommand(IComponent component, UICommand command)
        {
            UICommand old = GetUICommand(component);
            if (old != null && old != command)
            {
                UnsetUICommand(component);
            }

            if (command == null)
            {
                return;
            }

            uiCommands.Add(command);
            componentCommands[component] = command;
            command.SetComponent(component, true);
        }

        /// <summary>
        /// Binds the control to the command of that name, making and registering an empty command of that name
        /// when there is none yet (its handlers are set later by the code that owns it).
        /// </summary>
        public UICommand SetUICommand(IComponent component, string commandName)
        {
            UICommand command = GetUICommand(commandName);
            if (command == null)
            {
                command = new UICommand();
                command.CommandName = commandName;
                uiCommands.Add(command);
            }
            SetUICommand(component, command);
            return command;
        }

        /// <summary>
        /// Unbinds the control from its command; a click on it no longer runs the command.
        /// </summary>
        public void UnsetUICommand(IComponent component)
        {
            UICommand command = GetUICommand(component);
            if (command == null)
            {
                return;
            }
            componentCommands.Remove(component);
            if (!command.IsDisposed)
            {
                command.SetComponent(component, false);
            }
        }

        public void RemoveUICommand(string commandName)
        {
            RemoveUICommand(GetUICommand(commandName));
        }

        /// <summary>
        /// Unbinds every control of the command and takes it out of the registry.
        /// </summary>
        public void RemoveUICommand(UICommand command)
        {
            if (command == null)
            {
                return;
            }
            foreach (IComponent component in new List<IComponent>(command.Components))
            {
                UnsetUICommand(component);
            }
            uiCommands.Remove(command);
        }

        /// <summary>
        /// Runs the named command as a click on it would (refreshed first; a disabled command does not run), or
        /// as the API does when calledFromTheApi is set. An unknown name does nothing.
        /// </summary>
        public void ExecuteUICommand(string commandName, bool calledFromTheApi = false)
        {
            UICommand command = GetUICommand(commandName);
            if (command == null)
            {
                return;
            }
            if (calledFromTheApi)
            {
                command.OnExecuteFromTheApi();
            }
            else
            {
                command.OnExecute();
            }
        }

        public bool IsUICommandEnabled(string commandName, bool update = true)
        {
            return IsUICommandEnabled(GetUICommand(commandName), update);
        }

        /// <summary>
        /// Whether the command is enabled, after refreshing it through every active updater when update is set.
        /// No command is not enabled. A command without handlers is refreshed like any other, so
        /// ignoreMissingCommandHandlers (the edge size tool's spelling) changes nothing here.
        /// </summary>
        public bool IsUICommandEnabled(UICommand command, bool update = true, bool ignoreMissingCommandHandlers = false)
        {
            if (command == null)
            {
                return false;
            }
            if (update)
            {
                OnBeginUpdate();
                command.OnUpdate(this, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                OnEndUpdate();
            }
            return command.Enabled;
        }

        public void AddCommandUpdater(UICommandUpdater updater)
        {
            if (updater != null && !updaters.Contains(updater))
            {
                updaters.Add(updater);
            }
        }

        /// <summary>
        /// Removes the updaters of the given updater's type, so a fresh instance removes the one registered before.
        /// </summary>
        public void RemoveCommandUpdater(UICommandUpdater updater)
        {
            if (updater == null)
            {
                return;
            }
            Type type = updater.GetType();
            updaters.RemoveAll(registered => registered.GetType() == type);
        }

        /// <summary>
        /// Runs the command the shortcut key is assigned to when it is enabled and visible; true if it ran.
        /// </summary>
        public bool ProcessShortcuts(Keys shortcut)
        {
            UICommand command = GetUICommand(shortcut);
            if (command == null || !command.Enabled || !command.Visible)
            {
                return false;
            }
            command.OnExecute();
            return true;
        }

        /// <summary>
        /// Gives the command the mnemonic as its single key; the command that had it loses it. Both keep what they
        /// had before the first change, for RestoreShortcuts.
        /// </summary>
        public void ChangeCommandMnemonic(string commandName, char mnemonic)
        {
            UICommand command = GetUICommand(commandName);
            if (command == null)
            {
                return;
            }
            UICommand holder;
            if (shortcutMnemonicCommands.TryGetValue(mnemonic, out holder))
            {
                KeepOriginalShortcuts(holder);
            }
            KeepOriginalShortcuts(command);
            command.ShortcutMnemonic = mnemonic;
        }

        /// <summary>
        /// Makes the key combination the command's only one; the command that had it loses it. Both keep what
        /// they had before the first change, for RestoreShortcuts.
        /// </summary>
        public void ChangeCommandShortcut(string commandName, Keys keys)
        {
            UICommand command = GetUICommand(commandName);
            if (command == null)
            {
                return;
            }
            KeepOriginalShortcuts(command);
            TakeKeyFromOtherCommands(command, keys);
            command.Shortcuts.Clear();
            command.Shortcuts.Add(keys);
        }

        /// <summary>
        /// Takes every key combination and the mnemonic off the command (they are kept for RestoreShortcuts).
        /// </summary>
        public void RemoveAllShortcuts(string commandName)
        {
            UICommand command = GetUICommand(commandName);
            if (command == null)
            {
                return;
            }
            KeepOriginalShortcuts(command);
            command.Shortcuts.Clear();
            command.ShortcutMnemonic = '\0';
        }

        /// <summary>
        /// Gives the command back the keys and mnemonic it had before the first change, taking them from the
        /// commands that hold them now. A command never changed keeps what it has.
        /// </summary>
        public void RestoreShortcuts(string commandName)
        {
            UICommand command = GetUICommand(commandName);
            OriginalShortcuts original;
            if (command == null || !originalShortcuts.TryGetValue(commandName, out original))
            {
                return;
            }
            originalShortcuts.Remove(commandName);
            command.Shortcuts.Clear();
            foreach (Keys keys in original.KeyCombinations)
            {
                TakeKeyFromOtherCommands(command, keys);
                command.Shortcuts.Add(keys);
            }
            UICommand holder;
            if (original.Mnemonic != '\0' && shortcutMnemonicCommands.TryGetValue(original.Mnemonic, out holder) && holder != command)
            {
                KeepOriginalShortcuts(holder);
            }
            command.ShortcutMnemonic = original.Mnemonic;
        }

        /// <summary>
        /// The command the shortcut's mnemonic (or, for a key combination, its keys) belonged to before any change,
        /// or null.
        /// </summary>
        public UICommand GetOriginalShortcutCommand(Shortcut shortcut)
        {
            if (shortcut == null)
            {
                return null;
            }
            foreach (UICommand command in uiCommands)
            {
                OriginalShortcuts original;
                if (!originalShortcuts.TryGetValue(command.CommandName ?? string.Empty, out original))
                {
                    original = new OriginalShortcuts(command);
                }
                if (shortcut.IsMnemonic ? original.Mnemonic == shortcut.MnemonicChar
                    : shortcut.Keys != Keys.None && Array.IndexOf(original.KeyCombinations, shortcut.Keys) >= 0)
                {
                    return command;
                }
            }
            return null;
        }

        void KeepOriginalShortcuts(UICommand command)
        {
            if (command.CommandName != null && !originalShortcuts.ContainsKey(command.CommandName))
            {
                originalShortcuts.Add(command.CommandName, new OriginalShortcuts(command));
            }
        }

        void TakeKeyFromOtherCommands(UICommand command, Keys keys)
        {
            foreach (UICommand other in uiCommands)
            {
                if (other != command && other.Shortcuts.Contains(keys))
                {
                    KeepOriginalShortcuts(other);
                    other.Shortcuts.Remove(keys);
                }
            }
        }

        /// <summary>
        /// The key combinations and mnemonic a command had before the user changed them.
        /// </summary>
        sealed class OriginalShortcuts
        {
            public OriginalShortcuts(UICommand command)
            {
                KeyCombinations = command.Shortcuts.ToArray();
                Mnemonic = command.ShortcutMnemonic;
            }

            public Keys[] KeyCombinations { get; private set; }

            public char Mnemonic { get; private set; }
        }

        internal void OnBeginUpdate()
        {
            if (BeginUpdate != null)
            {
                BeginUpdate(this, EventArgs.Empty);
            }
        }

        internal void OnEndUpdate()
        {
            if (EndUpdate != null)
            {
                EndUpdate(this, EventArgs.Empty);
            }
        }

        internal void OnCommandExecuting(UICommand command)
        {
            executing.Push(command);
            if (CommandExecuting != null)
            {
                CommandExecuting(command, EventArgs.Empty);
            }
        }

        internal void OnCommandExecuted(UICommand command)
        {
            try
            {
                if (CommandExecuted != null)
                {
                    CommandExecuted(command, EventArgs.Empty);
                }
            }
            finally
            {
                if (executing.Count > 0)
                {
                    executing.Pop();
                }
            }
        }

        internal void OnCommandUpdated(UICommand command)
        {
            if (CommandUpdated != null)
            {
                CommandUpdated(command, EventArgs.Empty);
            }
        }

        internal void OnCommandInitialized(UICommand command)
        {
            if (CommandInitialized != null)
            {
                CommandInitialized(command, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The handler each bound control's Disposed event gets (an EventHandler, as the command hooks it by the
        /// event's name).
        /// </summary>
        internal EventHandler OnComponentDisposed
        {
            get { return HandleComponentDisposed; }
        }

        /// <summary>
        /// A bound control was disposed: it is unbound and the ComponentDisposed handlers hear of it.
        /// </summary>
        void HandleComponentDisposed(object sender, EventArgs e)
        {
            IComponent component = sender as IComponent;
            if (component != null)
            {
                UnsetUICommand(component);
            }
            if (ComponentDisposed != null)
            {
                ComponentDisposed(sender, e);
            }
        }

        internal void OnComponentVisibilityChanging(IComponent component, CancelEventArgs e)
        {
            if (ComponentVisibilityChanging != null)
            {
                ComponentVisibilityChanging(component, e);
            }
        }

        /// <summary>
        /// The text a control whose Tag holds "formattext" shows: the handlers may rewrite it.
        /// </summary>
        internal string OnComponentFormatText(UICommand command, IComponent component, string text)
        {
            if (ComponentFormatText == null)
            {
                return text;
            }
            FormatTextEventArgs e = new FormatTextEventArgs(command, component, text);
            ComponentFormatText(component, e);
            return e.Text;
        }

        /// <summary>
        /// Whether the control is a text box bound to a command that keeps its text in step
        /// (one of <see cref="FocusableCommands"/>), so a click elsewhere should take focus from it.
        /// </summary>
        public bool IsFocusedControl(Control control)
        {
            return control != null && focusableCommands.ContainsKey(control);
        }
    }
}
