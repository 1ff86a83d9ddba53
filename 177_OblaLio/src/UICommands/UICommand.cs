namespace OblaLio.UICommands {
    using Component = System.ComponentModel.Component;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using DevComponents.DotNetBar.Controls;
    using OblaLio.Journal;
    using OblaLio.Journal.Validation;
    using OblaLio.Properties;
    using DevComponents.DotNetBar.Ribbon;
    using OblaLio.SessionCore;
    using OblaLio.UserInterface;
    using Trace = System.Diagnostics.Trace;

    [DesignTimeVisible(false), DefaultEvent("Execute"), DefaultProperty("CommandName"), ToolboxItem(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Deep dependency graph.")]
    public class UICommand : Component {
        bool disposed; //False. Used by the IsDisposed property.
        /// <summary>
        /// One CommandData per attached component, keyed by the component itself; SetComponent adds
        /// and removes entries, the propagating setters loop over its values, and Dispose clears it
        /// and sets it to null.
        /// </summary>
        Dictionary<IComponent, CommandData> commandData = new Dictionary<IComponent, CommandData>();

        bool isEnabled = true;
        bool isVisible = true;
        bool isChecked;
        CheckState checkState;

        string name;

        string text;
        string shortText;

        Image image;
        Image largeImage;

        string hint;
        string disabledHint;
        string comment;

        UIShortcutCollection shortcuts;
        bool toggleOnAlt;

        char shortcutMnemonic;
        string keyTip;

        string initializeEventName;

        bool journal = true;

        object tag;

        /// <summary>
        /// A value of -1 means the update-state mechanism is off; UsesUpdateState treats any value
        /// of 0 or more as on, and ResetUpdateState writes 0.
        /// </summary>
        int updateState = -1;

        bool forceUpdate;

        bool synchronizeText;

        /// <summary>
        /// Taken from the UICommandManager singleton in the constructor; internal so the nested
        /// CommandData can reach the manager's FocusableCommands table.
        /// </summary>
        internal UICommandManager commandManager;

        /// <summary>
        /// Dirty flag set by the setters that change what components or the manager show, and by
        /// SetComponent; OnCommandPossiblyUpdated clears it after notifying the manager.
        /// </summary>
        bool commandUpdated = false;

        /// <summary>
        /// True only while OnUpdate runs updaters and handlers; OnExecute returns at once during
        /// that time, so code running inside an update pass cannot trigger execution.
        /// </summary>
        bool inOnUpdate = false;

        string helpId;
        /// <summary>
        /// While true, Enabled and Visible changes are recorded as pending but not pushed to
        /// components, and the manager is not notified; SetDeferUpdates flushes the pending work
        /// when it switches back to false.
        /// </summary>
        bool deferUpdates;

        bool isApiCommand;
        /// <summary>
        /// Static, so one flag is shared by every command; it is only written by
        /// StartApiCommandUpdate and EndApiCommandUpdate, and volatile makes a write on one thread
        /// visible to readers on others.
        /// </summary>
        static volatile bool apiCommandIsUpdating;

        /// <summary>
        /// Limits logging of exceptions thrown during OnUpdate to the first one per command
        /// instance.
        /// </summary>
        bool exceptionLogged;

        IContainer components;

        /// <summary>
        /// Flushes the work held back while deferral was on: pending Enabled and Visible changes
        /// are pushed to the components, then the manager is notified if anything was marked
        /// changed. When deferral has just been switched on, it does nothing.
        /// </summary>
        private void OnDeferUpdatesChanged(object sender, EventArgs e) {
            if (!deferUpdates) {
                OnEnabledChanged();
                OnVisibleChanged();
                OnCommandPossiblyUpdated();
            }
        }

        public UICommand() {
            InitializeComponent();
            commandManager = UICommandManager.Instance;

            _ = DesignMode;

            // An observable list lets any Add or Remove on DisplayOnlyShortcuts mark the command
            // as changed, even though the property itself has no setter.
            var displayOnlyShortcuts = new ObservableCollection<Keys>();
            displayOnlyShortcuts.CollectionChanged += (sender, args) =>
            {
                commandUpdated = true;
            };
            this._DisplayOnlyShortcuts = displayOnlyShortcuts;

        }

        public UICommand(IContainer container)
            : this() {
            // Adding the command to a designer container makes the container dispose it along with
            // the rest of its components.
            container.Add(this);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommandManager CommandManager {
            get { return commandManager; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection<IComponent> Components {
            // Returns the dictionary's live key collection, so it reflects later SetComponent
            // calls instead of being a snapshot.
            get { return commandData.Keys; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed {
            get { return disposed; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsApiCommand {
            get { return isApiCommand; }
            set { isApiCommand = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool DeferUpdates {
            get { return deferUpdates; }
        }

        /// <summary>
        /// Returns the previous setting so the caller can restore it, as OnUpdate does in its
        /// finally block; this makes nesting work: an outer call turns deferral on, an inner call
        /// gets true back and restores true, and only the outermost restore to false fires the
        /// flush.
        /// </summary>
        internal bool SetDeferUpdates(bool value) {
            bool oldDeferUpdates = deferUpdates;
            deferUpdates = value;
            if (oldDeferUpdates != value) {
                OnDeferUpdatesChanged(this, EventArgs.Empty);
            }
            return oldDeferUpdates;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UsesUpdateState {
            get { return updateState >= 0; }
            // Turning it on from off starts at 0 (unchanged); turning it off writes -1 and
            // discards the stored value; assigning the current on/off value keeps the stored
            // value, so setting true while it is 3 leaves 3.
            set
            {
                if (value == this.UsesUpdateState)
                {
                    return;
                }

                updateState = value ? 0 : -1;
            }
        }

        /// <summary>
        /// Sets the static flag for all commands at once; within this class it is read only through
        /// ApiCommandIsUpdating.
        /// </summary>
        public static void StartApiCommandUpdate() {
            apiCommandIsUpdating = true;
        }

        public static void EndApiCommandUpdate() {
            apiCommandIsUpdating = false;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool ApiCommandIsUpdating {
            get { return apiCommandIsUpdating; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int UpdateState {
            get { return updateState; }
            set { updateState = value; }
        }

        public void ResetUpdateState() {
            this.UpdateState = 0; // Ribbon.UpdateState.Unchanged
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Occurs when the item is clicked")]
        public event UICommandEventHandler Execute;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasExecute {
            get { return Execute != null; }
        }

        /// <summary>
        /// Runs the Execute handlers as an API call, which skips the nested-command guard and the
        /// pre-execution update and Enabled check that a UI call goes through.
        /// </summary>
        public void OnExecuteFromTheApi() {
            OnExecute(null, EventArgs.Empty, true);
        }

        /// <summary>
        /// A UI-style call with no sender: the nested-command guard and the fresh Enabled check
        /// both apply.
        /// </summary>
        public void OnExecute() {
            OnExecute(null, EventArgs.Empty, false);
        }

        private void OnExecute(object sender, EventArgs e) {
            this.OnExecute(sender, e, false);
        }

        /// <summary>
        /// Core execution path shared by Click, LaunchDialog, tab selection and the public
        /// OnExecute variants; the calledFromTheApi flag decides whether the UI gates run.
        /// </summary>
        private void OnExecute(object sender, EventArgs e, bool calledFromTheApi) {

            // Ignored in the designer and while OnUpdate is running, so updaters and Update
            // handlers cannot execute the command.
            if (this.DesignMode || inOnUpdate) {
                return;
            }

            // With no handler nothing runs, and the manager's executing and executed notifications
            // are not raised either.
            if (Execute == null) {
                return;
            }

            if (!calledFromTheApi) {

                var currentScriptContext = Session.Current.ScriptingContext;
                // While an API command is in progress, a UI execution is refused unless a script
                // is running or a feature track is regenerating; the refusal beeps and is traced,
                // except while the scripting context is solving, when it is refused silently.
                if (Session.Current.ApiCommandIsInProgress && !ScriptHelper.IsScriptRunning && !currentScriptContext.IsFeatureTrackRegenerating)
                 {

                    // Solving via a GE is OK
                    if (!currentScriptContext.IsSolving)
                    {
                        Trace.WriteLine("UICommand.OnExecute: Nested command '" + CommandName + "' prevented from executing. This is the source of the *ding*");
                        Sounds.PlayConditionally(Sounds.Beep);
                    }

                    return;
                }

                // Re-evaluates the command from all updaters right before running it, bracketed by
                // the manager's begin and end update, so an Enabled value left over from the last
                // idle pass cannot let a command run that has since become disabled.
                this.commandManager.OnBeginUpdate();
                this.OnUpdate(this, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                this.commandManager.OnEndUpdate();

                if (!this.Enabled) {
                    return;
                }

            }

            // OnCommandExecuting and OnCommandExecuted bracket the handler call; the executed
            // notification is reached when the handlers return normally or throw anything other
            // than the two rethrown exception types.
            this.commandManager.OnCommandExecuting(this);

            try {
                // The sender becomes the event's component only when it is an IComponent;
                // OnExecute() and OnExecuteFromTheApi pass null, and the Click wiring passes the
                // clicked control.
                Execute(this, new UICommandEventArgs(sender as IComponent));
            } catch (AssertAsException) {
                throw;
            } catch (JournalValidationException) {
                throw;
            } catch (Exception ex) {
                Session.Current.StatusQueue.ReportStatus(string.Format(Resources.ExceptionExecutingUICommand, this.Text), StatusMessageType.Error);
                Trace.WriteLine(string.Format("An exception occurred in the Execute method of UICommand '{0}': {1}", this.CommandName, ex.Message));
                Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
            }
            this.commandManager.OnCommandExecuted(this);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void HandleExecute(Disposable subscriber,
                              UICommandEventHandler handler) {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            EventInfo info = subscriber.GetType().GetEvent("Disposed");
            if (info != null && info.EventHandlerType == typeof(EventHandler)) {
                Execute += handler;
                info.AddEventHandler(subscriber,
                                     new EventHandler((sender, eventArgs) => Execute -= handler));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Called during OnIdle processing to change appearance of item.")]
        public event EventHandler Update;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Called during OnIdle processing to change appearance of item.")]
        public event EventHandler Updated;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Called when the one of the Image properties changes.")]
        public event EventHandler ImageChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Called when the ControlStateInternal property changes.")]
        public event EventHandler ControlStateChanged;

        /// <summary>
        /// Runs the update pipeline in a fixed order: each updater's PreUpdate, the Update
        /// handlers, each updater's PostUpdate, the Updated handlers, and finally a single manager
        /// notification if anything changed.
        /// </summary>
        public void OnUpdate(object sender,
                             UICommandOnUpdateEventArgs e) {

            if (this.DesignMode) {
                return;
            }

            // Deferral is switched on so Enabled and Visible changes made by updaters and handlers
            // are only recorded; the finally block restores the previous setting, which flushes
            // them right away when that setting was off.
            this.inOnUpdate = true;
            // This local shadows the field and holds the previous deferral setting for the restore
            // in finally.
            bool deferUpdates = SetDeferUpdates(true);
            try {
                foreach (UICommandUpdater updater in e.Updaters) {
                    updater.PreUpdate(this);
                }

                if (Update != null) {
                    Update(this, e);
                }

                foreach (UICommandUpdater updater in e.Updaters) {
                    updater.PostUpdate(this);
                }

                if (Updated != null) {
                    Updated(this, e);
                }

                // The field is still true here, so this call returns without notifying; the
                // notification happens through the restore in the finally block when deferral was
                // off before.
                OnCommandPossiblyUpdated();

            } catch (Exception ex) {
                // Exceptions from updaters or handlers are swallowed so one failing command does
                // not stop its caller; the inOnUpdate flag and deferral are still restored by the
                // finally block.
                string title = string.Format("An exception occurred in the Update method of UICommand '{0}'", CommandName);
                // Only output the message to the log once.
                if (!exceptionLogged) {
                    Trace.WriteLine(title);
                    Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
                    exceptionLogged = true;
                }
            } finally {
                this.inOnUpdate = false;
                SetDeferUpdates(deferUpdates);
            }
        }

        /// <summary>
        /// Notifies the manager at most once per batch of changes: nothing happens while deferred
        /// or when no change has been marked since the last notification.
        /// </summary>
        void OnCommandPossiblyUpdated() {
            if (deferUpdates) return;
            if (commandUpdated) {
                commandManager.OnCommandUpdated(this);
                commandUpdated = false;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void HandleUpdate(object subscriber, EventHandler handler) {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            EventInfo info = subscriber.GetType().GetEvent("Disposed");
            if (info != null && info.EventHandlerType == typeof(EventHandler)) {
                Update += handler;
                info.AddEventHandler(subscriber,
                                     new EventHandler((sender, eventArgs) => Update -= handler));
            }
        }

        [Description("Called when a component is added to a UICommand.")]
        public event UICommandEventHandler ComponentAdded;

        /// <summary>
        /// Raised by SetComponent only when a component is recorded for the first time, never for a
        /// re-attach.
        /// </summary>
        public void OnComponentAdded(object sender,
                                     UICommandEventArgs e) {

            if (this.DesignMode) {
                return;
            }

            if (ComponentAdded != null) {
                ComponentAdded(this, e);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void HandleComponentAdded(Disposable subscriber,
                                         UICommandEventHandler handler) {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            EventInfo info = subscriber.GetType().GetEvent("Disposed");
            if (info != null && info.EventHandlerType == typeof(EventHandler)) {
                ComponentAdded += handler;
                info.AddEventHandler(subscriber,
                                     new EventHandler((sender, eventArgs) => ComponentAdded -= handler));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Called when the InitializeEventName is raised.")]
        public event UICommandEventHandler Initialize;

        /// <summary>
        /// Wired to the component event named by InitializeEventName; the manager hears of the
        /// initialization only when at least one Initialize handler is attached.
        /// </summary>
        public void OnInitialize(object sender, EventArgs e) {

            if (this.DesignMode) {
                return;
            }

            if (Initialize != null) {
                Initialize(this, new UICommandEventArgs(sender as IComponent));
                commandManager.OnCommandInitialized(this);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Called when the Text property is changed (for TextBox and ComboBox controls).")]
        public event UICommandTextChangedEventHandler TextChanged;

        /// <summary>
        /// Called by CommandData after it has already written the control's value into Text, so
        /// handlers reading Text see the new value.
        /// </summary>
        public void OnTextChanged(object sender, string oldValue, string newValue) {

            if (this.DesignMode) {
                return;
            }

            if (TextChanged != null) {
                TextChanged(this, new UICommandTextChangedEventArgs(sender as IComponent, oldValue, newValue));
            }
        }

        [Description("Called during OnChangeLanguage processing.")]
        public event UICommandEventHandler ChangeLanguage;

        /// <summary>
        /// Returns whether any handler ran, so a caller can tell if the command handled the
        /// language change itself; unlike the other On methods it passes the caller's sender and
        /// arguments through unchanged and has no design-mode check.
        /// </summary>
        public bool OnChangeLanguage(object sender, UICommandEventArgs e) {
            if (ChangeLanguage == null) {
                return false;
            }

            ChangeLanguage(sender, e);
            return true;
        }

        public void ClearExecuteEvents() {
            if (Execute == null) {
                return;
            }

            // GetInvocationList returns an array copy, so removing each delegate while looping
            // over it does not disturb the iteration.
            foreach (Delegate value in Execute.GetInvocationList()) {
                Execute -= (UICommandEventHandler)value;
            }
        }

        public void ClearUpdateEvents() {
            if (Update == null) {
                return;
            }

            foreach (Delegate value in Update.GetInvocationList()) {
                Update -= (EventHandler)value;
            }
        }

        [Category("Design")]
        [Description("Name of the Command. It should be same as in the (Name) field " +
                     "with the 'Command' part removed and the first character capitalized.")]
        [Localizable(false)]
        public string CommandName {
            get { return name; }
            set {
                // Assigning the current name is a no-op, leaving the manager's name map and the
                // components untouched.
                if (name == value) {
                    return;
                }

                // The manager's name map is updated only for commands that are registered in it.
                // The old key is removed only if it maps to this command, and the new key is added
                // only if that name is free, so when two commands share a name, the first one keeps
                // the entry.
                if (name != null &&
                    commandManager.UICommands.Contains(this) &&
                    commandManager.UICommands.UICommandNameToCommands.ContainsKey(name) &&
                    ReferenceEquals(commandManager.UICommands.UICommandNameToCommands[name], this)) {
                    commandManager.UICommands.UICommandNameToCommands.Remove(name);
                }

                name = value;

                // The Name property of each attached component follows the command name.
                foreach (CommandData data in commandData.Values) {
                    data.Name = name;
                }

                if (name != null &&
                    commandManager.UICommands.Contains(this) &&
                    !commandManager.UICommands.UICommandNameToCommands.ContainsKey(name)) {
                    commandManager.UICommands.UICommandNameToCommands.Add(name, this);
                }

                // Marked even for commands not registered with the manager, so a later
                // notification still reports the rename.
                commandUpdated = true;
            }
        }

        [Category("Behavior")]
        [Description("Determines whether the item is visible or hidden.")]
        [Localizable(false)]
        [DefaultValue(true)]
        public bool Visible {
            get { return isVisible; }
            // The setter always records a pending change; OnVisibleChanged decides whether it
            // reaches the components.
            set {
                isVisible = value;
                visibleChanged = true;
                OnVisibleChanged();
            }
        }

        /// <summary>
        /// Pending-change flag; isVisibleAtLastUpdate holds the value last pushed to components and
        /// starts true to match isVisible.
        /// </summary>
        bool visibleChanged;
        bool isVisibleAtLastUpdate = true;
        /// <summary>
        /// Pushes visibility only when not deferred, a change is pending, and the value differs
        /// from the last one pushed. Example: under deferral Visible is set false then true; at the
        /// flush isVisible is true, equal to the last pushed true, so the pending flag is cleared
        /// and no component is touched.
        /// </summary>
        private void OnVisibleChanged() {
            if (deferUpdates || !visibleChanged) return;
            visibleChanged = false;

            if (isVisible == isVisibleAtLastUpdate) return;
            isVisibleAtLastUpdate = isVisible;

            foreach (CommandData data in commandData.Values) {
                data.Visible = isVisible;
            }

            commandUpdated = true;
        }

        [Category("Behavior")]
        [Description("Indicates whether the item is enabled.")]
        [Localizable(false)]
        [DefaultValue(true)]
        public bool Enabled {
            get {
                return isEnabled;
            }
            // Like Visible, the assignment is recorded as pending; OnEnabledChanged pushes it to
            // components only when it differs from the last pushed value.
            set {
                isEnabled = value;
                enabledChanged = true;
                OnEnabledChanged();
            }
        }

        bool enabledChanged;
        bool isEnabledAtLastUpdate = true;
        /// <summary>
        /// Same rules as OnVisibleChanged: skipped while deferred or when nothing is pending, and
        /// components are written only when the value differs from the one last pushed to them.
        /// </summary>
        private void OnEnabledChanged() {
            if (deferUpdates || !enabledChanged) return;

            enabledChanged = false;
            if (isEnabled == isEnabledAtLastUpdate) return;
            isEnabledAtLastUpdate = isEnabled;

            foreach (CommandData data in commandData.Values) {
                data.Enabled = isEnabled;
            }

            commandUpdated = true;
        }

        [Category("Appearance")]
        [Description("Resource name of the Image that will be displayed on the item. Used as a key into external image libraries (such as Vector Graphics in WPF)")]
        [DefaultValue(null)]
        [Localizable(false)]
        public string ImageResource
        {
            get { return this._ImageResource; }
            // Stored only and not pushed to components; the change mark lets the manager refresh
            // whatever displays this resource name.
            set
            {
                if (this._ImageResource != value)
                {
                    this._ImageResource = value;
                    this.commandUpdated = true;
                }
            }
        }
        string _ImageResource;

        [Category("Appearance")]
        [Description("Resource name of the Image from WPF Toolkit that will be displayed on the item. Used as a key into external image libraries (such as Vector Graphics in WPF)")]
        [DefaultValue(null)]
        [Localizable(false)]
        public object ToolkitImageResource
        {
            get { return this._ToolkitImageResource; }
            // The object comparison uses reference inequality, so a distinct but equal object,
            // such as a newly boxed value, counts as a change.
            set
            {
                if (this._ToolkitImageResource != value)
                {
                    this._ToolkitImageResource = value;
                    this.commandUpdated = true;
                }
            }
        }
        object _ToolkitImageResource;

        [Category("Appearance")]
        [Description("Click gesture that accompanies this commend. For display purposes only: i.e. ctrl+click can be displayed in the tooltips")]
        [DefaultValue(null)]
        [Localizable(false)]
        public ClickGestureType ClickGesture
        {
            get { return this._ClickGesture; }
            // Stored for display and only marks the command changed; no code here acts on the
            // gesture.
            set
            {
                if (this._ClickGesture != value)
                {
                    this._ClickGesture = value;
                    this.commandUpdated = true;
                }
            }
        }
        private ClickGestureType _ClickGesture;

        /// <summary>
        /// Describes how the command is triggered for display in tooltips; None is the default
        /// value.
        /// </summary>
        public enum ClickGestureType
        {
            None,
            Click,
            DoubleClick,
            TripleClick,
            FollowOnClick,
            // A click with a modifier key held: shift (the selection tool's range and datum hints),
            // or the alternate (ctrl or alt) click of the pull tool's hints.
            ShiftClick,
            Alternate
        }

        [Category("Appearance")]
        [Description("Key combinations associated with the command for display purposes that represent key presses handled elsewhere")]
        [DefaultValue(null)]
        [Localizable(false)]
        public IList<Keys> DisplayOnlyShortcuts
        {
            // Get-only; the list is created in the constructor, and every change to its contents
            // marks the command as changed.
            get { return this._DisplayOnlyShortcuts; }
        }
        readonly IList<Keys> _DisplayOnlyShortcuts;

        [Category("Appearance")]
        [Description("Convenience property to get the shortcut text consisting of the text from either the Shortcuts or DisplayOnlyShortcuts properties")]
        [DefaultValue(null)]
        [Localizable(false)]
        public string ShortcutText
        {
            // Priority order: display-only shortcuts, then the mnemonic in parentheses (mnemonic R
            // gives "(R)"), then the real Shortcuts; a '\0' mnemonic counts as absent.
            get
            {
                string shortcutMnemonicText = (this.ShortcutMnemonic != '\0')
                    ? string.Format("({0})", this.ShortcutMnemonic)
                    : null;
                string displayText = UIShortcutCollection.ToString(this.DisplayOnlyShortcuts);
                // Reading Shortcuts here creates the shortcut collection on first use.
                string shortcutText = UIShortcutCollection.ToString(this.Shortcuts);

                if (!string.IsNullOrEmpty(displayText))
                {
                    return displayText;
                }
                if (!string.IsNullOrEmpty(shortcutMnemonicText))
                {
                    return shortcutMnemonicText;
                }
                return shortcutText;
            }
        }

        [Category("Appearance")]
        [Description("Image that will be displayed on the item.")]
        [DefaultValue(null)]
        [Localizable(false)]
        public Image Image {
            get {
                return image;
            }
            // Uses reference comparison, so a different Image object with the same pixels is still
            // a change. Each component recomputes its picture through SetImage, because its tag
            // attributes decide between Image and LargeImage; ImageChanged fires after the
            // components are updated.
            set {
                if (ReferenceEquals(image, value)) {
                    return;
                }

                image = value;

                foreach (CommandData data in commandData.Values) {
                    data.SetImage(this);
                }

                commandUpdated = true;

                if (ImageChanged != null) {
                    ImageChanged(this, new EventArgs());
                }
            }
        }

        [Category("Appearance")]
        [Description("Large image associated with the command item.")]
        [DefaultValue(null)]
        [Localizable(false)]
        public Image LargeImage {
            get {
                return largeImage;
            }
            // Same flow as Image: each component re-runs SetImage, which shows the large image
            // only where the LargeImage attribute is set and a large image exists.
            set {
                if (ReferenceEquals(largeImage, value)) {
                    return;
                }

                largeImage = value;

                foreach (CommandData data in commandData.Values) {
                    data.SetImage(this);
                }

                commandUpdated = true;

                if (ImageChanged != null) {
                    ImageChanged(this, new EventArgs());
                }
            }
        }

        [Category("Appearance")]
        [Description("Indicates whether the item is checked or pressed.")]
        [Localizable(false)]
        [DefaultValue(false)]
        public bool Checked
        {
            get
            {
                return isChecked;
            }
            // Even when the stored value matches, components exposing Checked are scanned, and any
            // that disagrees forces the update, so reassigning the same value corrects a control
            // that drifted out of step; components without Checked return null and are ignored.
            set
            {
                //skip out early if nothing to do. Since
                //controls don't always have a way to determine
                //the legal values of CheckState, this isn't always
                //possible in the general case.

                bool needsUpdate = false;
                if (isChecked != value)
                {
                    needsUpdate = true;
                }
                else
                {
                    foreach (CommandData data in commandData.Values)
                    {
                        bool? state = data.Checked;
                        if (state != null && state != value)
                        {
                            needsUpdate = true;
                            break;
                        }
                    }
                }

                if (!needsUpdate)
                {
                    return;
                }

                isChecked = value;
                // Only Checked or Unchecked can come from here; Indeterminate is reachable only
                // through the CheckState setter.
                checkState = isChecked ? CheckState.Checked : CheckState.Unchecked;

                foreach (CommandData data in commandData.Values) {
                    data.Checked = isChecked;
                }

                commandUpdated = true;
            }
        }

        [Category("Appearance")]
        [Description("Indicates the item's check state.")]
        [Localizable(false)]
        [DefaultValue(CheckState.Unchecked)]
        public CheckState CheckState
        {
            get
            {
                return checkState;
            }
            // Same drift scan as Checked, but over the components' CheckState property.
            set
            {
                //skip out early if nothing to do. Since
                //controls don't always have a way to determine
                //the legal values of CheckState, this isn't always
                //possible in the general case.

                bool needsUpdate = false;
                if (checkState != value)
                {
                    needsUpdate = true;
                }
                else
                {
                    foreach (CommandData data in commandData.Values)
                    {
                        CheckState? state = data.CheckState;
                        if (state != null && state != value)
                        {
                            needsUpdate = true;
                            break;
                        }
                    }
                }

                if (needsUpdate)
                {
                    checkState = value;
                    // Anything other than Unchecked counts as checked, so Indeterminate makes
                    // Checked read true.
                    isChecked = (checkState != CheckState.Unchecked);

                    foreach (CommandData data in commandData.Values)
                    {
                        data.CheckState = checkState;
                    }
                }

                commandUpdated = true;
            }
        }

        [Category("Appearance")]
        [Description("Text to display on the item.")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                return text;
            }
            // Ordinal string equality, so null and the empty string are different values and
            // switching between them reaches the components.
            set
            {
                if (text == value)
                {
                    return;
                }

                text = value;

                foreach (CommandData data in commandData.Values)
                {
                    // Each component applies its own rules here: tag attributes, text formatting,
                    // or parsing of control state for synchronized rich controls.
                    data.Text = text;
                }

                commandUpdated = true;
            }
        }

        public void ForceRibbonRefresh()
        {
            // Passes this command to the main form's ribbon refresh.
            ApplicationHelper.Instance.IMainForm.ForceRefreshRibbon(this);
        }

        public void ForceRefreshToolOptionsPanel()
        {
            ApplicationHelper.Instance.IMainForm.ForceRefreshToolOptionsPanel(this);
        }

        [Category("Appearance")]
        [Description("Short text to display on the item when 'shorttext' is specified " +
                     "in the Tag field of the bound control.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string ShortText {
            get {
                return shortText;
            }
            // Each component re-runs SetText with the command's Text: components tagged with the
            // short-text attribute pick up ShortText, the others get Text again.
            set {
                if (shortText == value) {
                    return;
                }

                shortText = value;

                foreach (CommandData data in commandData.Values) {
                    data.ShortText = Text;
                }

                commandUpdated = true;
            }
        }

        [Category("Misc")]
        [Description("The shortcut keys associated with this item.")]
        [Localizable(false)]
        [DefaultValue(null)]
        [Editor(typeof(UIShortcutCollectionEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UIShortcutCollection Shortcuts
        {
            // Created lazily with this command as owner. The setter clears the old collection
            // before replacing it and stores the new value as given; if that is null, the next get
            // creates an empty collection.
            get { return this.shortcuts ?? (this.shortcuts = new UIShortcutCollection(this)); }
            set
            {
                if (this.shortcuts != null)
                {
                    this.shortcuts.Clear();
                }
                this.shortcuts = value;
            }
        }

        [Category("Misc")]
        [Description("Execute when Alt key is pressed or released")]
        [DefaultValue(false)]
        [Localizable(false)]
        public bool ToggleOnAlt {
            get {
                return toggleOnAlt;
            }
            // Registers the current CommandName in a static table shared by all commands; there is
            // no old-value check, so each assignment calls Add or Remove. Dispose removes the
            // entry when the flag is on.
            set {
                toggleOnAlt = value;
                if (value) {
                    UIShortcutCollection.ToggleOnAltCommands.Add(name);
                } else {
                    UIShortcutCollection.ToggleOnAltCommands.Remove(name);
                }
            }
        }

        [Category("Misc")]
        [Description("KeyTip character displayed in Ribbon Bar when the ALT or F10 key is pressed.")]
        [Localizable(false)]
        [DefaultValue(null)]
        public string KeyTip {
            get {
                return keyTip;
            }
            // The equality check runs before the empty string is turned into null, so setting ""
            // while null is stored still goes through and pushes null to the components again.
            set {
                if (keyTip == value) {
                    return;
                }

                keyTip = string.IsNullOrEmpty(value) ? null : value;
                foreach (CommandData data in commandData.Values) {
                    data.KeyTip = keyTip;
                }

                commandUpdated = true;
            }
        }

        [Category("Misc")]
        [Description("Single character mnemonic shortcut.  When this key is pressed the command is executed")]
        [Localizable(false)]
        [DefaultValue('\0')]
        public char ShortcutMnemonic {
            get {
                return shortcutMnemonic;
            }
            // Keeps the manager's mnemonic table one-to-one. Example: A holds R and B is set to R;
            // A's mnemonic is set to '\0', which removes R from the table, so the Add for B finds
            // no duplicate. The value '\0' means no mnemonic and is never stored.
            set {
                if (shortcutMnemonic == value) {
                    return;
                }

                if (shortcutMnemonic != '\0') {
                    commandManager.ShortcutMnemonicCommands.Remove(shortcutMnemonic);
                }

                if (value != '\0') {
                    UICommand conflicting;
                    if(commandManager.ShortcutMnemonicCommands.TryGetValue(value, out conflicting))
                    {
                        conflicting.ShortcutMnemonic = '\0';
                    }
                    commandManager.ShortcutMnemonicCommands.Add(value, this);
                }

                shortcutMnemonic = value;

                commandUpdated = true;
            }
        }

        [Category("Misc")]
        [Description("Text to be displayed on the tooltip.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string Hint {
            get {
                return hint;
            }
            // Pushed to each component's ToolTipText property, when it has one.
            set {
                if (hint == value) {
                    return;
                }

                hint = value;

                foreach (CommandData data in commandData.Values) {
                    data.Hint = hint;
                }

                commandUpdated = true;
            }
        }

        [Category("Misc")]
        [Description("Text to be displayed on the tooltip when the command is disabled.  Disabled hint text is displayed below the Hint text.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string DisabledHint
        {
            get
            {
                return disabledHint;
            }
            // Stored and marked changed only; components do not receive it through CommandData.
            set
            {
                if (disabledHint == value)
                {
                    return;
                }

                disabledHint = value;

                commandUpdated = true;
            }
        }

        [Category("Misc")]
        [Description("Developer comment describing the purpose of the command, etc. Not displayed to the user.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string Comment {
            get {
                return comment;
            }
            // Not displayed and does not mark the command changed.
            set {
                if (comment == value) {
                    return;
                }

                comment = value;
            }
        }

        [Category("Misc")]
        [Description("Name of the control's event which will be attached to the Initialize event. ")]
        [DefaultValue(null)]
        [Localizable(false)]
        public string InitializeEventName
        {
            get
            {
                return initializeEventName;
            }
            // Read only when events are wired in CommandData.AddOrRemoveEvents, so a new name
            // affects components attached afterwards.
            set
            {
                if (initializeEventName == value)
                {
                    return;
                }

                initializeEventName = value;

                commandUpdated = true;
            }
        }

        [Category("Journal")]
        [Description("Record command in journal file.")]
        [DefaultValue(true)]
        [Localizable(false)]
        public bool Journal
        {
            get
            {
                return journal;
            }
            // Not read anywhere in this class; the change mark lets the manager see the new
            // setting.
            set
            {
                if (journal == value)
                {
                    return;
                }

                journal = value;
                commandUpdated = true;
            }
        }

        [Category("Misc")]
        [Description("Force the command's Update method to be called, even if it is not associated with any components")]
        [DefaultValue(false)]
        [Localizable(false)]
        public bool ForceUpdate
        {
            get
            {
                return forceUpdate;
            }
            // Not read in this class; the change mark lets the manager see the new setting.
            set
            {
                if (forceUpdate == value)
                {
                    return;
                }

                forceUpdate = value;
                commandUpdated = true;
            }
        }

        [Category("Misc")]
        [Description("Update the command's Text property if an attached TextBoxItem or ComboBoxItem's text changes")]
        [DefaultValue(false)]
        [Localizable(false)]
        public bool SynchronizeText {
            get {
                return synchronizeText;
            }
            // Read by CommandData at wiring time, when registering focusable text boxes, and at
            // event and Text-push time, so toggling it changes how attached controls synchronize.
            set {
                if (synchronizeText == value) {
                    return;
                }

                synchronizeText = value;

                commandUpdated = true;
            }
        }

        [Category("Data")]
        [Description("User-defined data associated with the object.")]
        [DefaultValue(null)]
        [Localizable(false)]
        public object Tag {
            get {
                return tag;
            }
            // Uses reference comparison; each CommandData writes the value to its component's Tag
            // outside design mode, but the cached format attributes taken from the tag at attach
            // time are not re-read.
            set {
                if (tag == value) {
                    return;
                }

                tag = value;

                foreach (CommandData data in commandData.Values) {
                    data.Tag = tag;
                }

                commandUpdated = true;
            }
        }

        [Category("HelpId")]
        [Description("Help topic id for this command. The HelpId must be the full path to the html topic in "+
                     "the .chm file, e.g. 'Tutorials/Modifying_a_bike_shaft.htm'.")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string HelpId {
            get {
                return helpId;
            }
            // Stored and marked changed only; nothing in this class opens help.
            set {
                if (helpId == value) {
                    return;
                }

                helpId = value;

                commandUpdated = true;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsWriteBlock { get; set; }

        /// <summary>
        /// Attaches on add and detaches on remove. Adding a component that is already present
        /// re-attaches the existing record, which re-reads its tag and re-syncs every property;
        /// ComponentAdded fires only on a first-time add. Removing an unknown component only marks
        /// the command changed.
        /// </summary>
        internal void SetComponent(IComponent component, bool add) {
            CommandData data = null;
            if (commandData.ContainsKey(component)) {
                data = commandData[component];
            }

            if (add) {
                if (data == null) {
                    data = new CommandData();
                    // The record is attached before it is stored and before ComponentAdded fires,
                    // so handlers see a fully synchronized component in Components.
                    data.Attach(this, component, this.DesignMode);
                    commandData[component] = data;
                    OnComponentAdded(this, new UICommandEventArgs(component));
                } else {
                    data.Attach(this, component, this.DesignMode);
                }
            } else if (data != null) {
                data.Detach();
                commandData.Remove(component);
            }

            commandUpdated = true;
        }

        /// <summary>
        /// The component must be attached: the dictionary indexer throws KeyNotFoundException for
        /// one that is not.
        /// </summary>
        public bool IsComponentAttributeSet(IComponent component, string attribute) {
            CommandData data = commandData[component];
            if (data == null) {
                return false;
            }

            return data.IsAttributeSet(attribute);
        }

        public override string ToString() {
            if (CommandName != null) {
                return base.ToString() + ": " + CommandName;
            }

            return base.ToString();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlStateInternal ControlStateInternal
        {
            // Rich-control state is serialized into Text; the getter parses it on every read, so
            // changes to the returned object take effect only when assigned back through the
            // setter.
            get
            {
                return ControlStateInternal.FromString(this.Text);
            }
            set
            {
                // Null is ignored; otherwise the serialized state replaces Text and
                // ControlStateChanged fires after every non-null assignment, even when Text was
                // already equal and the components were skipped.
                if (value == null)
                {
                    return;
                }
                string oldState = this.Text;
                string newState = value.ToString();
                this.Text = newState;
                // The above Text changed is either expected or not, in both cases for the UI we want the change to appear.
                if (ControlStateChanged != null)
                {
                    ControlStateChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Undoes every registration the command made: it detaches and disposes component records,
        /// removes its keys from the static shortcut map, drops its toggle-on-Alt entry and
        /// releases its mnemonic; disposed is set even when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (commandData != null) {
                    foreach (CommandData data in commandData.Values) {
                        data.Dispose();
                    }
                    commandData.Clear();
                    commandData = null;
                }

                if (shortcuts != null) {
                    // Each key is removed from the static map by key alone.
                    foreach (Keys key in shortcuts) {
                        UIShortcutCollection.ShortcutToCommandName.Remove(key);
                    }
                }

                if (toggleOnAlt) {
                    UIShortcutCollection.ToggleOnAltCommands.Remove(name);
                }

                if (shortcutMnemonic != '\0' && commandManager.ShortcutMnemonicCommands != null) {
                    commandManager.ShortcutMnemonicCommands.Remove(shortcutMnemonic);
                }

                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
            disposed = true;
        }

        private void InitializeComponent() {
        }

        /// <summary>
        /// Adapter between the command and one component. Property lookups run by reflection on the
        /// component's runtime type at every access and are not cached, so a component lacking a
        /// property of the expected name and type is simply skipped.
        /// </summary>
        internal class CommandData : IDisposable {
            UICommand command;
            IComponent component;
            bool designMode;

            /// <summary>
            /// Lowercased copy of the component's Tag string, read at attach time; format
            /// attributes are found in it by substring search.
            /// </summary>
            string tagString;

            public IComponent Component {
                get {
                    return component;
                }
            }

            /// <summary>
            /// GetProperty with a return type matches only a property of that name and type, here
            /// Enabled of type bool; when there is none it returns null, which every caller treats
            /// as not supported.
            /// </summary>
            PropertyInfo EnabledInfo {
                get {
                    return component.GetType().GetProperty("Enabled",
                                                           typeof(bool));
                }
            }

            PropertyInfo CheckedInfo {
                get {
                    return component.GetType().GetProperty("Checked",
                                                           typeof(bool));
                }
            }

            PropertyInfo CheckStateInfo
            {
                get
                {
                    return component.GetType().GetProperty("CheckState",
                                                           typeof(System.Windows.Forms.CheckState));
                }
            }

            PropertyInfo VisibleInfo {
                get {
                    return component.GetType().GetProperty("Visible",
                                                           typeof(bool));
                }
            }

            PropertyInfo TextInfo {
                get {
                    return component.GetType().GetProperty("Text",
                                                           typeof(string));
                }
            }

            PropertyInfo ImageInfo {
                get {
                    return component.GetType().GetProperty("Image",
                                                           typeof(Image));
                }
            }

            PropertyInfo OverflowButtonImageInfo
            {
                get
                {
                    return component.GetType().GetProperty("OverflowButtonImage",
                                                           typeof(Image));
                }
            }

            PropertyInfo TooltipInfo {
                get {
                    return component.GetType().GetProperty("ToolTipText",
                                                           typeof(string));
                }
            }

            PropertyInfo NameInfo {
                get {
                    return component.GetType().GetProperty("Name",
                                                           typeof(string));
                }
            }

            PropertyInfo TagInfo {
                get {
                    return component.GetType().GetProperty("Tag",
                                                           typeof(object));
                }
            }
            
            /// <summary>
            /// Looks up a property named KeyTips, in the plural.
            /// </summary>
            PropertyInfo KeyTipInfo
            {
                get
                {
                    return component.GetType().GetProperty("KeyTips",
                                                           typeof(string));
                }
            }

            public void Dispose() {
                Detach();
            }

            /// <summary>
            /// Stores the links, reads the format attributes from the component's Tag, copies the
            /// command's current state onto the component, then wires the component's events
            /// outside design mode; the tag must be read first because SetText, SetImage and KeyTip
            /// consult those attributes.
            /// </summary>
            internal void Attach(UICommand command,
                                 IComponent component,
                                 bool designMode) {
                this.command = command;
                this.component = component;
                this.designMode = designMode;

                PropertyInfo info = TagInfo;
                // IsValid requires a Tag that is both readable and writable; otherwise tagString
                // keeps its earlier value.
                if (IsValid(info)) {
                    tagString = info.GetValue(component, null) as string;
                    if (!string.IsNullOrEmpty(tagString)) {
                        tagString = tagString.ToLower();
                    }
                }

                Enabled = command.Enabled;
                Visible = command.Visible;
                // Only Checked is copied here, not CheckState.
                Checked = command.Checked;
                SetText(command.Text);
                SetImage(command);

                KeyTip = command.KeyTip;
                Hint = command.Hint;

                // In the designer no events are wired, so clicking a component there never
                // executes the command.
                if (!designMode) {
                    AddOrRemoveEvents(true);
                }
            }

            /// <summary>
            /// Unwires the events but keeps the component reference; a record that was never
            /// attached returns immediately.
            /// </summary>
            internal void Detach() {
                if (component == null) {
                    return;
                }

                AddOrRemoveEvents(false);
            }

            /// <summary>
            /// The same routine wires and unwires, so both paths stay symmetrical. Disposed is
            /// wired for every component; ribbon bars, tab items and TextBoxX controls return
            /// early, while combo boxes, numeric inputs, sliders and all other components go on to
            /// get Click and the initialize event.
            /// </summary>
            private void AddOrRemoveEvents(bool add) {
                // A fresh delegate is created on each call; RemoveEventHandler still matches the
                // earlier one because delegates with the same target and method compare equal.
                AddOrRemoveEvent("Disposed",
                                 command.CommandManager.OnComponentDisposed,
                                 true,
                                 add);

                // A ribbon bar executes the command from its dialog launcher and gets no Click
                // wiring.
                if (component is RibbonBar) {
                    AddOrRemoveEvent("LaunchDialog", new EventHandler(command.OnExecute), true, add);
                    return;
                } else if (component is RibbonTabItem) {
                    RibbonTabItem item = (RibbonTabItem)component;
                    if (add) {
                        // Removing before adding keeps a re-attach from subscribing the handler
                        // twice.
                        item.CheckedChanged -= this.ribbonTabItem_CheckedChanged;
                        item.CheckedChanged += this.ribbonTabItem_CheckedChanged;
                    } else {
                        item.CheckedChanged -= this.ribbonTabItem_CheckedChanged;
                    }
                    return;
                } else if (component is TextBoxX) {
                    AddOrRemoveEvent("LostFocus", new EventHandler(this.TextBoxX_LostFocus), true, add);
                    AddOrRemoveEvent("KeyPress", this.TextBoxX_KeyPress, true, add);
                    // The box is registered as focusable only when SynchronizeText is on at wiring
                    // time.
                    if(command.SynchronizeText)
                    {
                        if (add)
                        {
                            command.commandManager.FocusableCommands.Add(this.component, command);
                        }
                        else
                        {
                            command.commandManager.FocusableCommands.Remove(this.component);
                        }
                    }
                    return;
                } else if (component is ComboBoxItem) {
                    ComboBoxItem item = (ComboBoxItem)component;
                    // Only editable combos commit typed text on focus loss and Enter; the Enter
                    // key is watched on the hosted ComboBoxEx control.
                    if (item.DropDownStyle == ComboBoxStyle.DropDown) {
                        AddOrRemoveEvent("LostFocus", new EventHandler(this.ComboBoxItem_LostFocus), true, add);
                        if (add) {
                            item.ComboBoxEx.KeyPress += this.ComboBoxItem_KeyPress;
                        } else {
                            item.ComboBoxEx.KeyPress -= this.ComboBoxItem_KeyPress;
                        }
                    }
                    AddOrRemoveEvent("SelectedIndexChanged", new EventHandler(this.ComboBoxItem_SelectedIndexChanged), true, add);
                }
                else if (component is IntegerInput)
                {
                    IntegerInput item = (IntegerInput)component;
                    if (add)
                    {
                        item.ValueChanged += this.IntegerInput_ValueChanged;
                    }
                    else
                    {
                        item.ValueChanged -= this.IntegerInput_ValueChanged;
                    }
                }
                else if (component is DoubleInput)
                {
                    DoubleInput item = (DoubleInput)component;
                    if (add)
                    {
                        item.ValueChanged += this.DoubleInput_ValueChanged;
                    }
                    else
                    {
                        item.ValueChanged -= this.DoubleInput_ValueChanged;
                    }
                }
                else if(component is SliderItem)
                {
                    SliderItem item = (SliderItem)component;
                    if(add)
                    {
                        item.ValueChanged += this.SliderItem_ValueChanged;
                    }
                    else
                    {
                        item.ValueChanged -= this.SliderItem_ValueChanged;
                    }
                }

                // Click goes through the private OnExecute as a UI call, so the nested-command
                // guard and the fresh Enabled check apply.
                AddOrRemoveEvent("Click", new EventHandler(command.OnExecute), true, add);

                // Subscribes OnInitialize to the component event named by InitializeEventName,
                // when the component has such an EventHandler event.
                if (!string.IsNullOrEmpty(command.InitializeEventName)) {
                    AddOrRemoveEvent(command.InitializeEventName,
                                     new EventHandler(command.OnInitialize),
                                     true,
                                     add);
                }
            }
            
            /// <summary>
            /// Executes only when the tab becomes checked, not when it is unchecked; when a session
            /// command is active the call counts as coming from the API and skips the UI gates.
            /// </summary>
            private void ribbonTabItem_CheckedChanged(object sender, EventArgs e) {
                if(command == null) return;
                RibbonTabItem tabItem = this.component as RibbonTabItem;
                if(tabItem == null) return;
                if(!tabItem.Checked) return;
                command.OnExecute(
                    command,
                    new UICommandEventArgs(this.component),
                    Session.Current.CurrentCommand != null); // calledFromTheApi passed as true if there is a command currently active.
            }
            
            /// <summary>
            /// Commits the box's text to the command when focus leaves: Text is set first, which
            /// pushes it to the other components, then the journal records it, then TextChanged
            /// handlers receive the old and new values; matching text changes nothing and writes no
            /// journal entry.
            /// </summary>
            void TextBoxX_LostFocus(object sender, EventArgs e) {
                if(!command.SynchronizeText) return;
                if(command == null) return;
                TextBoxX textBox = this.component as TextBoxX;
                if(textBox == null) return;
                if(command.Text == textBox.Text) return;

                string oldValue = command.Text;
                command.Text = textBox.Text;
                WriteTextChangedToJournal(textBox);
                command.OnTextChanged(this.component, oldValue, command.Text);
            }

            /// <summary>
            /// Enter commits the same way as losing focus; multiline boxes are excluded, where
            /// Enter enters a new line.
            /// </summary>
            void TextBoxX_KeyPress(object sender, KeyPressEventArgs e) {
                if(e.KeyChar != '\r') return;
                if(!command.SynchronizeText) return;
                if(command == null) return;
                TextBoxX textBox = this.component as TextBoxX;
                if(textBox == null) return;
                if(textBox.Multiline) return;
                if(command.Text == textBox.Text) return;

                string oldValue = command.Text;
                command.Text = textBox.Text;
                WriteTextChangedToJournal(textBox);
                command.OnTextChanged(this.component, oldValue, command.Text);
            }

            /// <summary>
            /// Records the command name and the box's raw text under the text-changed journal
            /// action; nothing is written when that action is not registered.
            /// </summary>
            void WriteTextChangedToJournal(TextBoxX textBoxX) {
                //Write command text to journal
                JournalAction journalAction = JournalManager.Instance.JournalActionManager.FindName(JournalKeys.UI_CMD_TEXTCHANGED);
                if (journalAction != null) {
                    journalAction.DoJournalOut(this.command.CommandName, string.Empty, new object[] { textBoxX.Text });
                }
            }

            /// <summary>
            /// All three combo events funnel into HandleComboBoxTextChanged, which does nothing
            /// when the text is unchanged.
            /// </summary>
            void ComboBoxItem_LostFocus(object sender, EventArgs e) {
                 if(!command.SynchronizeText) return;
                if(command == null) return;
                HandleComboBoxTextChanged();
            }

            void ComboBoxItem_SelectedIndexChanged(object sender, EventArgs e) {
                if(!command.SynchronizeText) return;
                if(command == null) return;
                HandleComboBoxTextChanged();
            }

            void ComboBoxItem_KeyPress(object sender, KeyPressEventArgs e) {
                if(e.KeyChar != '\r') return;
                if(!command.SynchronizeText) return;
                if(command == null) return;
                HandleComboBoxTextChanged();
            }
            
            /// <summary>
            /// The command's Text holds serialized combo state; the combo's current text is merged
            /// into it. Example: state text A, user enters B: state.Text becomes B, Text is
            /// re-serialized, update state is reset to 0, the journal records the whole serialized
            /// text, and TextChanged gets A and B. Text that does not parse as combo state is
            /// ignored.
            /// </summary>
            void HandleComboBoxTextChanged()
            {
                ComboBoxItem comboBox = this.component as ComboBoxItem;
                if(comboBox == null) return;
                ComboBoxStateInternal state = ControlStateInternal.FromString(command.Text) as ComboBoxStateInternal;
                if(state == null) return;
                string oldValue = state.Text;
                string newValue = comboBox.Text;
                if(newValue == oldValue) return;
                
                state.Text = newValue;
                
                // The SetFlag scope around this assignment involves skipComboBoxRebuild, which the
                // Text setter checks before clearing and refilling the combo's items from the
                // state.
                using(new SetFlag(this.skipComboBoxRebuild, true, true))
                {
                    command.Text = state.ToString();
                }
                
                // Only commands with the update-state mechanism on get it reset to 0.
                if(command.UsesUpdateState)
                {
                    command.ResetUpdateState();
                }

                WriteComboTextChangedToJournal();
                command.OnTextChanged(this.component, oldValue, newValue);
            }
            
            [System.Diagnostics.Conditional("DEBUG")]
            private void DebugValidateComboBoxItems(UICommand command, ComboBoxItem comboBox) {
                ComboBoxStateInternal state = ControlStateInternal.FromString(command.Text) as ComboBoxStateInternal;
                if(state == null) return;
                if(comboBox.Items.Count != state.Items.Length) return;
                for(int ii = 0; ii < state.Items.Length; ii++) {
                }
            }

            /// <summary>
            /// Unlike the text box version, this records the whole serialized command text, not
            /// just the combo's text.
            /// </summary>
            void WriteComboTextChangedToJournal() {
                //Write command text to journal
                JournalAction journalAction = JournalManager.Instance.JournalActionManager.FindName(JournalKeys.UI_CMD_TEXTCHANGED);
                if (journalAction != null) {
                    journalAction.DoJournalOut(this.command.CommandName, string.Empty, new object[] { command.Text });
                }
            }

            void IntegerInput_ValueChanged(object sender, EventArgs e)
            {
                if (!command.SynchronizeText) return;
                if (command == null) return;
                HandleIntegerInputValueChanged();
            }
            
            /// <summary>
            /// Same merge as for combos, with spin-box state; the stored value is cast to int for
            /// comparison and reporting. Example: state value 3, box shows 5: the state becomes 5,
            /// Text is re-serialized, and TextChanged gets "3" and "5".
            /// </summary>
            void HandleIntegerInputValueChanged()
            {
                IntegerInput valueBox = this.component as IntegerInput;
                if (valueBox == null) return;
                SpinBoxStateInternal state = ControlStateInternal.FromString(command.Text) as SpinBoxStateInternal;
                if (state == null) return;
                int oldValue = (int)state.Value;
                int newValue = valueBox.Value;
                if (newValue == oldValue) return;

                state.Value = newValue;
                command.Text = state.ToString();

                if (command.UsesUpdateState)
                {
                    command.ResetUpdateState();
                }

                WriteIntegerInputValueChangedToJournal();
                command.OnTextChanged(this.component, oldValue.ToString(), newValue.ToString());
            }

            /// <summary>
            /// Records the whole serialized spin-box state under the text-changed journal action,
            /// when that action exists.
            /// </summary>
            void WriteIntegerInputValueChangedToJournal()
            {
                //Write command text to journal
                JournalAction journalAction = JournalManager.Instance.JournalActionManager.FindName(JournalKeys.UI_CMD_TEXTCHANGED);
                if (journalAction != null)
                {
                    journalAction.DoJournalOut(this.command.CommandName, string.Empty, new object[] { command.Text });
                }
            }

            void DoubleInput_ValueChanged(object sender, EventArgs e)
            {
                if (!command.SynchronizeText) return;
                if (command == null) return;
                HandleDoubleInputValueChanged();
            }

            /// <summary>
            /// The values are compared with exact floating-point equality, and ToString formats
            /// them with the current culture when they are reported.
            /// </summary>
            void HandleDoubleInputValueChanged()
            {
                DoubleInput valueBox = this.component as DoubleInput;
                if (valueBox == null) return;
                SpinBoxStateInternal state = ControlStateInternal.FromString(command.Text) as SpinBoxStateInternal;
                if (state == null) return;
                double oldValue = state.Value;
                double newValue = valueBox.Value;
                if (newValue == oldValue) return;

                state.Value = newValue;
                command.Text = state.ToString();

                if (command.UsesUpdateState)
                {
                    command.ResetUpdateState();
                }

                WriteDoubleInputValueChangedToJournal();
                command.OnTextChanged(this.component, oldValue.ToString(), newValue.ToString());
            }

            /// <summary>
            /// Records the whole serialized spin-box state after a double value change, when the
            /// action exists.
            /// </summary>
            void WriteDoubleInputValueChangedToJournal()
            {
                //Write command text to journal
                JournalAction journalAction = JournalManager.Instance.JournalActionManager.FindName(JournalKeys.UI_CMD_TEXTCHANGED);
                if (journalAction != null)
                {
                    journalAction.DoJournalOut(this.command.CommandName, string.Empty, new object[] { command.Text });
                }
            }            
            
            void SliderItem_ValueChanged(object sender, EventArgs e)
            {
                if (!command.SynchronizeText) return;
                if (command == null) return;
                HandleSliderItemValueChanged();
            }

            /// <summary>
            /// Same merge with slider state, whose value is already an int.
            /// </summary>
            void HandleSliderItemValueChanged()
            {
                SliderItem slider = this.component as SliderItem;
                if (slider == null) return;
                SliderStateInternal state = ControlStateInternal.FromString(command.Text) as SliderStateInternal;
                if (state == null) return;
                int oldValue = state.Value;
                int newValue = slider.Value;
                if (newValue == oldValue) return;
                
                state.Value = newValue;
                command.Text = state.ToString();

                if (command.UsesUpdateState)
                {
                    command.ResetUpdateState();
                }

                WriteSliderValueChangedToJournal();
                command.OnTextChanged(this.component, oldValue.ToString(), newValue.ToString());
            }

            /// <summary>
            /// Records the whole serialized slider state, when the text-changed journal action
            /// exists.
            /// </summary>
            void WriteSliderValueChangedToJournal()
            {
                //Write command text to journal
                JournalAction journalAction = JournalManager.Instance.JournalActionManager.FindName(JournalKeys.UI_CMD_TEXTCHANGED);
                if (journalAction != null)
                {
                    journalAction.DoJournalOut(this.command.CommandName, string.Empty, new object[] { command.Text });
                }
            }
            
            
            /// <summary>
            /// Reflection-based subscription that returns false and does nothing when the component
            /// has no event of that name or its handler type is not exactly EventHandler. With
            /// removeFirst, an add first removes any equal delegate, so repeated Attach calls do
            /// not stack handlers.
            /// </summary>
            bool AddOrRemoveEvent(string eventName,
                                  EventHandler handler,
                                  bool removeFirst,
                                  bool add) {
                EventInfo info = component.GetType().GetEvent(eventName);
                if (info == null || info.EventHandlerType != typeof(EventHandler)) {
                    return false;
                }

                if (add) {
                    if (removeFirst) {
                        info.RemoveEventHandler(component, handler);
                    }

                    info.AddEventHandler(component, handler);
                } else {
                    info.RemoveEventHandler(component, handler);
                }

                return true;
            }

            /// <summary>
            /// Same as the overload above, for events whose handler type is exactly
            /// KeyPressEventHandler.
            /// </summary>
            bool AddOrRemoveEvent(string eventName,
                                  KeyPressEventHandler handler,
                                  bool removeFirst,
                                  bool add)
            {
                EventInfo info = component.GetType().GetEvent(eventName);
                if (info == null || info.EventHandlerType != typeof(KeyPressEventHandler))
                {
                    return false;
                }

                if (add)
                {
                    if (removeFirst)
                    {
                        info.RemoveEventHandler(component, handler);
                    }

                    info.AddEventHandler(component, handler);
                }
                else
                {
                    info.RemoveEventHandler(component, handler);
                }

                return true;
            }

            /// <summary>
            /// The NoText attribute blocks any text; the ShortText attribute substitutes the
            /// command's ShortText for the given text.
            /// </summary>
            void SetText(string text) {
                if (IsAttributeSet(UICommandFormatAttributes.NoText)) {
                    return;
                }

                if (IsAttributeSet(UICommandFormatAttributes.ShortText)) {
                    Text = command.ShortText;
                } else {
                    Text = text;
                }
            }

            /// <summary>
            /// Order: NoImage shows nothing; the LargeImage attribute shows the large image when
            /// there is one; otherwise the normal image. For Rotate, Pan and Zoom the tag is
            /// re-read first, and the DarkenImage attribute shows an adjusted copy of the normal
            /// image.
            /// </summary>
            internal void SetImage(UICommand command) {
                if (IsAttributeSet(UICommandFormatAttributes.NoImage)) {
                    return;
                }

                if (IsAttributeSet(UICommandFormatAttributes.LargeImage) &&
                    command.LargeImage != null) {
                    Image = command.LargeImage;
                    return;
                }

                if (command.CommandName == "Rotate" || command.CommandName == "Pan" || command.CommandName == "Zoom")
                {
                    PropertyInfo tagInfo = TagInfo;
                    if (IsValid(tagInfo)) {
                        tagString = tagInfo.GetValue(component, null) as string;
                        if (!string.IsNullOrEmpty(tagString)) {
                            tagString = tagString.ToLower();
                        }
                    }

                    if (IsAttributeSet(UICommandFormatAttributes.DarkenImage) && command.Image != null)
                    {
                        // A new Bitmap copy is made on each call, so the command's own image is
                        // not altered.
                        Bitmap darkened = new Bitmap(command.Image);
                        ImageOperations.AdjustBitmapLightnessSaturation(darkened, 0.4f, 0.5f);
                        Image = darkened;
                        return;
                    }
                }

                Image = command.Image;
            }

            /// <summary>
            /// Case-sensitive substring search on the lowercased tag: a tag "Foo Bar" is stored as
            /// "foo bar" and matches "bar". Attribute values with capital letters never match, and
            /// a value contained in a longer one also matches when only the longer one is written.
            /// </summary>
            public bool IsAttributeSet(string attribute) {
                if (!string.IsNullOrEmpty(tagString)) {
                    if (tagString.Contains(attribute)) {
                        return true;
                    }
                }

                return false;
            }

            static bool IsReadWrite(PropertyInfo info) {
                return info != null && (info.CanRead && info.CanWrite);
            }

            /// <summary>
            /// Used for the Tag property, which must be both readable and writable.
            /// </summary>
            static bool IsValid(PropertyInfo info) {
                return IsReadWrite(info);
            }

            /// <summary>
            /// A component with no string Name property reads as "" and ignores writes; writes
            /// happen only when the value differs.
            /// </summary>
            internal string Name {
                get {
                    PropertyInfo info = NameInfo;
                    if (info == null) {
                        return "";
                    }

                    return (string)info.GetValue(component, null);
                }

                set {
                    PropertyInfo info = NameInfo;
                    if (info == null) {
                        return;
                    }

                    if ((string)info.GetValue(component, null) != value) {
                        info.SetValue(component, value, null);
                    }
                }
            }

            /// <summary>
            /// Write-only; skipped in design mode, and uses reference comparison, so an equal but
            /// distinct object is still written.
            /// </summary>
            internal object Tag {
                set {
                    if (!designMode) {
                        PropertyInfo info = TagInfo;
                        if (info != null && info.GetValue(component, null) != value) {
                            info.SetValue(component, value, null);
                        }
                    }
                }
            }

            /// <summary>
            /// The NoKeyTips attribute blocks key tips for this component.
            /// </summary>
            internal string KeyTip {
                set {
                    if (IsAttributeSet(UICommandFormatAttributes.NoKeyTips)) {
                        return;
                    }
                    PropertyInfo info = KeyTipInfo;
                    if (info == null) {
                        return;
                    }

                    if ((string)info.GetValue(component, null) != value) {
                        info.SetValue(component, value, null);
                    }
                }
            }

            /// <summary>
            /// A ToolStripButton always has its tooltip cleared to null instead of receiving the
            /// hint.
            /// </summary>
            internal string Hint {
                set {
                    PropertyInfo info = TooltipInfo;
                    if (info == null) {
                        return;
                    }

                    if (component is ToolStripButton) {
                        info.SetValue(component, null, null);
                    } else if ((string) info.GetValue(component, null) != value) {
                        info.SetValue(component, value, null);
                    }
                }
            }

            internal bool Enabled {
                set {
                    PropertyInfo info = EnabledInfo;
                    if (info != null &&
                        (bool)info.GetValue(component, null) != value) {
                        info.SetValue(component, value, null);
                    }
                }
            }

            internal bool Visible {
                set {
                    //Special case: controls hosted in container items
                    IComponent container = this.TryGetContainerControl(this.component);
                    // Each branch asks the manager first, and OnComponentVisibilityChanging can
                    // cancel; a DoubleInput or TextBox hosted in a ControlContainerItem has its
                    // container toggled, not the control.
                    if (container != null) {
                        PropertyInfo info = container.GetType().GetProperty("Visible", typeof (bool));
                        if ((bool) info.GetValue(container, null) != value) {
                            CancelEventArgs cancel = new CancelEventArgs();
                            command.CommandManager.OnComponentVisibilityChanging(container, cancel);
                            if (!cancel.Cancel) {
                                info.SetValue(container, value, null);
                            }
                        }
                        return;
                    }

                    // For a ribbon bar that already reads as hidden, hiding is still written
                    // explicitly after the manager agrees, where the general path below would skip
                    // it as unchanged.
                    RibbonBar ribbonBar = this.component as RibbonBar;
                    //Support for QATOnly RibbonBars
                    if (ribbonBar != null && !value && !ribbonBar.Visible)
                    {
                        CancelEventArgs cancel = new CancelEventArgs();
                        command.CommandManager.OnComponentVisibilityChanging(this.component, cancel);
                        if (!cancel.Cancel)
                        {
                            ribbonBar.Visible = false;
                        }
                        return;
                    }

                    // General case: visibility is written only when the component has a bool
                    // Visible property whose value differs.
                    PropertyInfo visiblePropInfo = VisibleInfo;
                    if (visiblePropInfo != null && (bool)visiblePropInfo.GetValue(this.component, null) != value) {
                        CancelEventArgs cancel = new CancelEventArgs();
                        command.CommandManager.OnComponentVisibilityChanging(this.component, cancel);
                        if (!cancel.Cancel) {
                            visiblePropInfo.SetValue(this.component, value, null);
                        }
                    }
                }
            }

            /// <summary>
            /// Only a DoubleInput or TextBox whose direct parent is a RibbonBar or an ExplorerBar
            /// is looked up; anything else returns null and is handled directly.
            /// </summary>
            private IComponent TryGetContainerControl(IComponent component) {
                //Special case controls contained in ControlContainerItems
                if ((component is DevComponents.Editors.DoubleInput) || (component is TextBox)) {
                    Control control = component as Control;
                    if (control != null) {
                        RibbonBar ribbonBar = control.Parent as RibbonBar;
                        if (ribbonBar != null) {
                            return FindContainerItem(ribbonBar.Items, control);
                        }
                        ExplorerBar explorerBar = control.Parent as ExplorerBar;
                        if (explorerBar != null) {
                            return FindContainerItem(explorerBar.Groups, control);
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Depth-first search through the items and their SubItems; the first container holding
            /// this exact control wins.
            /// </summary>
            private static ControlContainerItem FindContainerItem(SubItemsCollection items, Control control) {
                foreach (BaseItem item in items) {
                    ControlContainerItem containerItem = item as ControlContainerItem;
                    if ((containerItem != null) && (containerItem.Control == control)) {
                        return containerItem;
                    }
                    containerItem = FindContainerItem(item.SubItems, control);
                    if (containerItem != null) {
                        return containerItem;
                    }
                }
                return null;
            }

            /// <summary>
            /// Reads null when the component has no bool Checked property; UICommand.Checked uses
            /// this to detect components out of step.
            /// </summary>
            internal bool? Checked
            {
                get
                {
                    PropertyInfo info = CheckedInfo;
                    return info == null ? (bool?)null : ((bool)info.GetValue(component, null));
                }
                set
                {
                    if (value == null) return;
                    PropertyInfo info = CheckedInfo;
                    bool checkedBool = (bool)value;
                    if (info != null &&
                        (bool)info.GetValue(component, null) != checkedBool)
                    {
                        info.SetValue(component, checkedBool, null);
                    }
                }
            }

            /// <summary>
            /// Null likewise means the component has no CheckState property; a null assignment is
            /// ignored, and writes happen only when the value differs.
            /// </summary>
            internal CheckState? CheckState
            {
                get
                {
                    PropertyInfo info = CheckStateInfo;
                    return info == null ? (CheckState?)null : ((CheckState)info.GetValue(component, null));
                }
                set
                {
                    if (value == null) return;
                    PropertyInfo info = CheckStateInfo;
                    if (info != null)
                    {
                        System.Windows.Forms.CheckState checkState = (System.Windows.Forms.CheckState)value.Value;
                        if ((System.Windows.Forms.CheckState)info.GetValue(component, null) != checkState)
                        {
                            info.SetValue(component, checkState, null);
                        }
                    }
                }
            }

            /// <summary>
            /// Runs SetText, so tag attributes decide whether the component shows the given text or
            /// the command's ShortText.
            /// </summary>
            internal string ShortText {
                set {
                    SetText(value);
                }
            }

            /// <summary>
            /// Checked by the Text setter before it rebuilds a combo's item list;
            /// HandleComboBoxTextChanged involves it in the SetFlag scope around its write-back.
            /// </summary>
            private Flag skipComboBoxRebuild = false;

            /// <summary>
            /// Chosen by component kind: a tab group gets its title; components without string Text
            /// or tagged NoText are left alone; ToolStripButtons are cleared; with SynchronizeText,
            /// combos, inputs, sliders and galleries are rebuilt from state parsed from the
            /// command's Text; all others get formatted plain text.
            /// </summary>
            internal string Text {
                set {
                    // The group title is set before the NoText check, so NoText does not apply to
                    // tab groups.
                    if (component is RibbonTabItemGroup) {
                        ((RibbonTabItemGroup)component).GroupTitle = value;
                        return;
                    }

                    PropertyInfo info = TextInfo;
                    if (info == null) {
                        return;
                    }

                    if (IsAttributeSet(UICommandFormatAttributes.NoText)) {
                        return;
                    }

                    if (component is ToolStripButton) {
                        info.SetValue(component, null, null);
                    } else if (this.command.SynchronizeText && this.component is ComboBoxItem) {
                        // For synchronized controls the value only gates on emptiness; the state
                        // itself is parsed from the command's Text.
                        if(!string.IsNullOrEmpty(value)) {
                            ComboBoxStateInternal state = ControlStateInternal.FromString(this.command.Text) as ComboBoxStateInternal;
                            if(state == null) return;
                            ComboBoxItem comboBox = (ComboBoxItem) component;
                            // Items are replaced only when the control disagrees with the state
                            // and the rebuild is not suppressed.
                            if(this.skipComboBoxRebuild == false && !state.IsConsistentWithControl(comboBox)) {
                                comboBox.Items.Clear();
                                comboBox.Items.AddRange(state.Items);
                            }
                            // DropDown and DropDownList follow the state's IsEditable flag; the
                            // Simple style is left as it is.
                            switch(comboBox.DropDownStyle) {
                                case ComboBoxStyle.DropDown:
                                    if(!state.IsEditable) comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                                    break;
                                case ComboBoxStyle.DropDownList:
                                    if(state.IsEditable) comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                                    break;
                                case ComboBoxStyle.Simple:
                                    break;
                            }
                            info.SetValue(component, state.Text, null);
                        }
                    } else if (this.command.SynchronizeText && this.component is IntegerInput)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            SpinBoxStateInternal state = ControlStateInternal.FromString(this.command.Text) as SpinBoxStateInternal;
                            if (state == null) return;
                            IntegerInput valueBox = (IntegerInput)component;
                            // Limits, increment and value are cast to int, truncating any
                            // fractional part.
                            valueBox.MinValue = (int)state.MinimumValue;
                            valueBox.MaxValue = (int)state.MaximumValue;
                            valueBox.Increment = (int)state.Increment;
                            valueBox.Value = (int)state.Value;
                        }
                    }
                    else if (this.command.SynchronizeText && this.component is DoubleInput)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            SpinBoxStateInternal state = ControlStateInternal.FromString(this.command.Text) as SpinBoxStateInternal;
                            if (state == null) return;
                            DoubleInput valueBox = (DoubleInput)component;
                            valueBox.MinValue = state.MinimumValue;
                            valueBox.MaxValue = state.MaximumValue;
                            valueBox.Increment = state.Increment;
                            valueBox.Value = state.Value;
                            // The format string is "F" followed by the decimal places, so 2 gives
                            // "F2" and the box shows two decimals.
                            valueBox.DisplayFormat = string.Format("F{0}", state.DecimalPlaces);
                        }
                    }
                    else if (this.command.SynchronizeText && this.component is SliderItem)
                    {
                        if(!string.IsNullOrEmpty(value))
                        {
                            SliderStateInternal state = ControlStateInternal.FromString(this.command.Text) as SliderStateInternal;
                            if (state == null) return;
                            SliderItem slider = (SliderItem)component;
                            slider.Minimum = state.MinimumValue;
                            slider.Maximum = state.MaximumValue;
                            slider.Step = state.Increment;
                            slider.Value = state.Value;
                        }
                    }
                    else if(this.command.SynchronizeText && this.component is GalleryContainer) {
                        if(!string.IsNullOrEmpty(value)) {
                            GalleryStateInternal state = ControlStateInternal.FromString(this.command.Text) as GalleryStateInternal;
                            if(state == null) return;
                            GalleryContainer galleries = (GalleryContainer) component;
                            //Clear any existing items from the gallery
                            galleries.SubItems.Clear();
                            // The gallery is rebuilt on every push: one ButtonItem per state
                            // command, named from the command name and a running index
                            // (Foo_ButtonItem0, Foo_ButtonItem1), bound through the manager;
                            // inside the loop, command is the loop variable shadowing the field.
                            string nameFormat = this.command.CommandName + "_ButtonItem{0}";
                            int ii=0;
                            foreach(UICommand command in state.Commands) {
                                ButtonItem buttonItem = new ButtonItem(string.Format(nameFormat, ii++));
                                UICommandManager.Instance.SetUICommand(buttonItem, command);
                                galleries.SubItems.Add(buttonItem);
                            }
                        }
                    } else {
                        // Formatting runs in a fixed order: the manager's FormatText hook, then
                        // HTML stripping, then StripText; the result is written only when it
                        // differs from the current text.
                        string newValue = value;
                        if (IsAttributeSet(UICommandFormatAttributes.FormatText)) {
                            newValue = UICommandManager.Instance.OnComponentFormatText(command, component, newValue);
                        }
                        if (IsAttributeSet(UICommandFormatAttributes.StripHTML))
                        {
                            newValue = StringHelper.StripHtml(newValue);
                        }
                        if (IsAttributeSet(UICommandFormatAttributes.StripText))
                        {
                            newValue = UICommandHelper.StripText(newValue);
                        }

                        if ((string)info.GetValue(component, null) != newValue) {
                            info.SetValue(component, newValue, null);
                        }
                    }                   
                }
            }

            /// <summary>
            /// Falls back to OverflowButtonImage both when the component has no Image property and
            /// when its Image already holds this value.
            /// </summary>
            internal Image Image {
                set {
                    PropertyInfo info = ImageInfo;
                    if (info != null && info.GetValue(component, null) != value) {
                        info.SetValue(component, value, null);
                        return;
                    }
                    info = OverflowButtonImageInfo;
                    if (info != null && info.GetValue(component, null) != value)
                    {
                        info.SetValue(component, value, null);
                    }
                }
            }
        }        
    }
}
