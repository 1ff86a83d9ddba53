/*
 * Drives a progress indicator from the shared ProgressTracker, wraps status messages as history
 * entries, and builds the suggested-tool shortcut lists. StatusProgressViewModel turns tracker
 * start, step and end events into Visible, Value and Message. A one-shot timer can delay the show,
 * and a volatile flag shared with the timer thread stops a late tick from showing a finished bar.
 * StatusHistoryItemViewModel fixes one message with its time and selection text when it is built,
 * and maps its type to images and labels, partly through StatusHistoryHelper.
 * ToolShortcutsViewModel caches command states and rebuilds all of its shortcut collections when a
 * cached state, the view's session, the section mode or the selection changes. On each tool change
 * it picks the command to show from the tool, the command that set it, or a fallback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Windows.Media;
using DevComponents.DotNetBar;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Generic;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Properties;

namespace OblaLio.ViewModels
{
    internal class StatusProgressViewModel : Generic.BaseThreadedViewModel, IStatusProgressViewModel
    {
        /// <summary>
        /// The Elapsed handler of this timer runs on a thread-pool thread, not on the thread that
        /// raises the tracker events.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Set on start and cleared on end, but also read by timer_Elapsed on another thread, so it
        /// is volatile and a late tick sees the current value.
        /// </summary>
        private volatile bool tracking;

        private readonly IAppearanceManagerViewModel appearance = AppearanceManagerHelper.GetRoot();
        AppearanceSkinKey _SkinId;
        public AppearanceSkinKey SkinId
        {
            get { return _SkinId; }
            set
            {
                if (_SkinId != value)
                {
                    _SkinId = value;
                    Notify("SkinId");
                }
            }
        }

        /// <summary>
        /// Follows the progress tracker until disposed; the delay timer shows the indicator once.
        /// </summary>
        public StatusProgressViewModel(IThreadedUIContext context) : base(context)
        {
            timer = new System.Timers.Timer();
            timer.Elapsed += timer_Elapsed;
            // The tracker is a shared singleton, so these subscriptions keep this instance
            // reachable until Dispose removes them.
            ProgressTracker.Instance.TrackingStarted += Instance_TrackingStarted;
            ProgressTracker.Instance.TrackingEnd += Instance_TrackingEnd;
            ProgressTracker.Instance.TrackingStep += Instance_TrackingStep;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Once these handlers are removed, tracker events no longer reach this view model and
            // the singleton drops its references to it.
            if (disposing)
            {
                ProgressTracker.Instance.TrackingStarted -= Instance_TrackingStarted;
                ProgressTracker.Instance.TrackingEnd -= Instance_TrackingEnd;
                ProgressTracker.Instance.TrackingStep -= Instance_TrackingStep;
                timer.Elapsed -= timer_Elapsed;
            }
        }

        private void Instance_TrackingStep(object sender, ProgressStepEventArgs e)
        {
            // Dividing as doubles means a zero StepCount gives NaN (0/0) or infinity rather than
            // an exception, and both are mapped into range below.
            double stepNumber = e.StepNumber;
            double stepCount = e.StepCount;

            double doubleValue = stepNumber / stepCount;
            doubleValue *= 100.0;
            // Math.Max and Math.Min return NaN when either argument is NaN, so NaN has to be
            // replaced before clamping.
            if (double.IsNaN(doubleValue))
                doubleValue = 0.0;

            // Clamp the value between [0,100]
            doubleValue = Math.Max(0.0, doubleValue);
            // For example, step 3 of 8 gives 37.5, 5 of 0 gives positive infinity and clamps to
            // 100, and -1 of 4 gives -25 and clamps to 0.
            doubleValue = Math.Min(100.0, doubleValue);

            // Assign the value to the integer model
            int value = (int)doubleValue;
            Value = value;
            // The message is replaced on every step, including with null.
            Message = e.Message;
        }

        private void Instance_TrackingEnd(object sender, EventArgs e)
        {
            // Clearing the tracking flag and stopping the timer here keeps a pending delayed show
            // from making the bar visible after tracking has already ended.
            tracking = false;
            // Hiding raises NotifyHide only if the bar was actually shown.
            Visible = false;
            timer.Stop();
        }

        private void Instance_TrackingStarted(object sender, ProgressStartEventArgs e)
        {
            // When embedded in a hidden window the start is ignored: tracking keeps its previous
            // value, no timer starts, and Value and Message are left as they were.
            if (ApplicationHelper.Instance.IsEmbedded && !FullEmbedding.EmbeddedWindowVisible)
            {
                return;
            }

            tracking = true;
            // StartDelay is in seconds and the timer needs milliseconds: 1.5 gives 1500.
            double delay = e.StartDelay * 1000.0;
            // Zero shows the bar at once. Any other value must be positive, because
            // System.Timers.Timer rejects an interval at or below zero with ArgumentException.
            if (delay != 0.0)
            {
                // Reset a non-started timer or restart a previously started timer
                timer.Stop();
                timer.Interval = delay;
                timer.AutoReset = false;  // Only raise the event for the first elapsed time
                timer.Start();
            }
            else
            {
                Visible = true;
            }
            // Value and Message are reset even when the show is delayed, so the bar appears with
            // this run's title rather than the last run's text.
            Value = 0;
            Message = e.Title;
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Checking again after setting Visible covers a TrackingEnd that runs between the
            // first check and the assignment, so the bar is hidden again instead of being left
            // showing.
            if (tracking)
            {
                Visible = true;
                if (!tracking)
                    Visible = false;
            }
        }

        /// <summary>
        /// The attribute only describes the range; the setter does not enforce it, so
        /// Instance_TrackingStep clamps before assigning.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 100)]
        public int Value
        {
            get { return _Value; }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    Notify("Value");
                }
            }
        }
        int _Value;

        /// <summary>
        /// On a real change, NotifyShow or NotifyHide is raised before the Visible property
        /// notification. Setting the same value raises nothing.
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    if (value)
                        NotifyShow();
                    else
                        NotifyHide();
                    Notify("Visible");
                }
            }
        }
        bool _Visible;

        public string Message
        {
            get { return _Message; }
            set
            {
                // String inequality compares text, so assigning an equal string raises no
                // notification.
                if (_Message != value)
                {
                    _Message = value;
                    Notify("Message");
                }
            }
        }
        string _Message;
    }

    /// <summary>
    /// Maps history item types to image keys and localized type labels. Success is grouped with
    /// the information types in both mappings.
    /// </summary>
    internal class StatusHistoryHelper
    {
        /// <summary>
        /// Only Failure gets the error image. Every type not listed, including Error,
        /// PassiveWarning and Warning, falls to StatusWarning.
        /// </summary>
        public static string GetStatusMessageImageResource(StatusHistoryItemType type)
        {
            switch (type)
            {
                case StatusHistoryItemType.Failure:
                    return "StatusError";
                case StatusHistoryItemType.Success:
                case StatusHistoryItemType.PassiveInformation:
                case StatusHistoryItemType.Information:
                case StatusHistoryItemType.Query:
                    return "StatusInfo";
                default:
                    return "StatusWarning";
            }
        }
        /// <summary>
        /// Types not listed, such as Error, return an empty label, which leaves the type part of
        /// the item's ToString text blank.
        /// </summary>
        public static string GetStatusMessageTypeString(StatusHistoryItemType type)
        {
            switch (type)
            {
                case StatusHistoryItemType.Failure:
                    return Resources.StatusMessageTypeError;
                case StatusHistoryItemType.Success:
                case StatusHistoryItemType.PassiveInformation:
                case StatusHistoryItemType.Information:
                case StatusHistoryItemType.Query:
                    return Resources.StatusMessageTypeInformation;
                case StatusHistoryItemType.PassiveWarning:
                case StatusHistoryItemType.Warning:
                    return Resources.StatusMessageTypeWarning;

                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// Holds one status message. Apart from Visible and Selected, which are settable and raise
    /// notifications, its values are fixed when it is built.
    /// </summary>
    internal class StatusHistoryItemViewModel : BaseViewModel, IStatusHistoryItemViewModel
    {
        /// <summary>
        /// These are resolved once, when the type is first used, and shared by every item; only
        /// their Image is read.
        /// </summary>
        private static readonly ICommandViewModel Error = CommandViewModel.Create(UICommandManager.Instance.GetUICommand("HistoryItemError"));
        private static readonly ICommandViewModel Warning = CommandViewModel.Create(UICommandManager.Instance.GetUICommand("HistoryItemWarning"));
        private static readonly ICommandViewModel Info = CommandViewModel.Create(UICommandManager.Instance.GetUICommand("HistoryItemInfo"));

        private readonly IInteractionWindow window;
        private readonly StatusEventArgs status;
        /// <summary>
        /// Local time, taken when the item is constructed rather than when the status was raised.
        /// </summary>
        private readonly DateTime time;
        /// <summary>
        /// Built once in the constructor with short names; ToString rebuilds the list with
        /// component names instead.
        /// </summary>
        private readonly string selection;

        /// <summary>
        /// One history entry for the given status message, recorded now; window is null when the
        /// message has nothing to act on. The selection text lists the status objects.
        /// </summary>
        public StatusHistoryItemViewModel(StatusEventArgs status, IInteractionWindow window)
        {
            this.status = status;
            this.window = window;
            this.time = DateTime.Now;
            // A status that is not a CommandStatusEventArgs becomes null here, and GetEvalString
            // then returns an empty string.
            this.selection = GetEvalString(status as SessionCore.CommandStatusEventArgs);
            // Visibility starts as whether the message belongs to the window active at
            // construction; this class never recomputes it afterwards.
            this.Visible = InActiveWindow;
        }

        /// <summary>
        /// Both a null status and null StatusObjects give an empty string, so callers never receive
        /// null.
        /// </summary>
        private static string GetEvalString(SessionCore.CommandStatusEventArgs status, bool componentNames = false)
        {
            if (status == null || status.StatusObjects == null)
                return String.Empty;

            return OblaLio.UserInterface.NameHelper.CreateList(status.StatusObjects, componentNames);
        }

        public override string ToString()
        {
            SessionCore.CommandStatusEventArgs commandstatus = this.status as SessionCore.CommandStatusEventArgs;
            StringBuilder sb = new StringBuilder();
            // Produces "label (long time): message [list]", with the time in the current culture's
            // long time pattern. For Error the label part is empty.
            sb.AppendFormat("{0} ({1:T}): {2} [{3}]", StatusHistoryHelper.GetStatusMessageTypeString(this.Type), this.Time, this.Message, GetEvalString(commandstatus, true));
            return sb.ToString();
        }

        public IInteractionWindow Window
        {
            get { return window; }
        }

        public bool InActiveWindow
        {
            // A message with no window counts as belonging to the active window, so it is always
            // in the active set.
            get { return (window == null || window == InteractionWindow.ActiveWindow); }
        }

        public ImageSource Image
        {
            get
            {
                // Error and every type that StatusHistoryHelper lists are accepted here and in
                // ImageKey; any other type throws.
                switch (this.Type)
                {
                    case StatusHistoryItemType.Error:
                    case StatusHistoryItemType.Failure:
                        return Error.Image;
                    case StatusHistoryItemType.Success:
                    case StatusHistoryItemType.PassiveInformation:
                    case StatusHistoryItemType.Query:
                    case StatusHistoryItemType.Information:
                        return Info.Image;
                    case StatusHistoryItemType.PassiveWarning:
                    case StatusHistoryItemType.Warning:
                        return Warning.Image;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        public string ImageKey
        {
            get
            {
                // Unlike StatusHistoryHelper.GetStatusMessageImageResource, this maps Error to
                // StatusError and throws on unlisted types instead of falling back to a default.
                switch (this.Type)
                {
                    case StatusHistoryItemType.Error:
                    case StatusHistoryItemType.Failure:
                        return "StatusError";
                    case StatusHistoryItemType.Success:
                    case StatusHistoryItemType.PassiveInformation:
                    case StatusHistoryItemType.Query:
                    case StatusHistoryItemType.Information:
                        return "StatusInfo";
                    case StatusHistoryItemType.PassiveWarning:
                    case StatusHistoryItemType.Warning:
                        return "StatusWarning";
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        public string Selection
        {
            get { return selection; }
        }

        public string Message
        {
            // Read from the status each time rather than copied at construction.
            get { return status.Message; }
        }

        public DateTime Time
        {
            get { return time; }
        }

        public StatusHistoryItemType Type
        {
            // This is a numeric cast, so a status type value outside the listed cases makes Image
            // and ImageKey throw.
            get { return (StatusHistoryItemType)status.Type; }
        }

        public StatusEventArgs Status
        {
            get { return status; }
        }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    Notify("Visible");
                }
            }
        }
        bool _Visible;

        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected != value)
                {
                    _Selected = value;
                    Notify("Selected");
                }
            }
        }
        bool _Selected;
    }

    internal partial class ToolShortcutsViewModel : BaseViewModel, IToolShortcutsViewModel
    {
        /// <summary>
        /// These caches are keyed by command name. command_Update compares against them to detect
        /// changes, and Populate reads the visible and enabled caches to filter shortcuts.
        /// </summary>
        private Dictionary<string, bool> commandCheckedStates;
        private Dictionary<string, bool> commandEnabledStates;
        private Dictionary<string, bool> commandVisibleStates;

        private readonly WatchSelection watchSelection;
        private readonly WatchSectionMode watchSection;
        private readonly WatchActiveTool watchTool;
        private readonly WatchActiveView watchView;

        /// <summary>
        /// Set by SetToolCommand_BeforeExecute and consumed, then cleared, by the next ToolChanged.
        /// </summary>
        private UICommand initiator;
        /// <summary>
        /// Kept so Dispose can detach Session_Updated from the session that is currently
        /// subscribed.
        /// </summary>
        private SessionCore.ISessionCore viewSession;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The watchers are disposed before the other handlers are detached. Initialize(false)
            // then re-reads states and removes every command_Update subscription.
            if (disposing)
            {
                watchSelection.Dispose();
                watchSection.Dispose();
                watchTool.Dispose();
                watchView.Dispose();

                Commands.SetToolCommand.BeforeExecute -= SetToolCommand_BeforeExecute;

                MainForm.Instance.Ready -= Instance_Ready;
                Initialize(false);
                if (viewSession != null)
                    viewSession.Updated -= Session_Updated;
            }
        }

        static ToolShortcutsViewModel()
        {
            // Runs once per app domain before the first instance exists, registering the command
            // name that ToolChanged falls back to.
            UICommandHelper.CreateTemporaryCommand("ToolShortcuts", "Suggested Tools", null, "Tool suggestions based on selection", "Select");
        }

        /// <summary>
        /// Both modes refresh the cached checked and enabled values; enable then chooses between
        /// subscribing and unsubscribing. Names with no registered command are skipped and get no
        /// cache entries.
        /// </summary>
        private void Initialize(bool enable)
        {
            // Initialize the initial state of the UI commands
            foreach (string command in IntelligentToolboxCommands.Commands)
            {
                UICommand uicommand = UICommandManager.Instance.GetUICommand(command);
                if (uicommand != null)
                {
                    commandCheckedStates[command] = uicommand.Checked;
                    commandEnabledStates[command] = uicommand.Enabled;

                    if (enable)
                    {
                        uicommand.Update += command_Update;
                    }
                    else
                    {
                        uicommand.Update -= command_Update;
                    }
                }
            }
        }

        private void Instance_Ready(object sender, EventArgs e)
        {
            // Command updates are only followed once the main form reports Ready.
            Initialize(true);
        }

        private void command_Update(object sender, EventArgs e)
        {
            // This assumes the sender is a UICommand. Each state that changed triggers its own
            // Refresh, so one update that changes all three states rebuilds every collection three
            // times.
            UICommand uicommand = sender as UICommand;

            if (commandCheckedStates[uicommand.CommandName] != uicommand.Checked)
            {
                commandCheckedStates[uicommand.CommandName] = uicommand.Checked;
                Refresh();
            }
            if (commandEnabledStates[uicommand.CommandName] != uicommand.Enabled)
            {
                commandEnabledStates[uicommand.CommandName] = uicommand.Enabled;
                Refresh();
            }
            if (commandVisibleStates[uicommand.CommandName] != uicommand.Visible)
            {
                commandVisibleStates[uicommand.CommandName] = uicommand.Visible;
                Refresh();
            }
        }


        public ObservableCollection<ICommandViewModel> Shortcuts
        {
            get { return _Shortcuts; }
            // The check compares references, and Refresh always passes a new collection, so every
            // refresh raises a notification.
            private set
            {
                if (_Shortcuts != value)
                {
                    _Shortcuts = value;
                    Notify("Shortcuts");
                }
            }
        }
        ObservableCollection<ICommandViewModel> _Shortcuts;

        public ObservableCollection<ICommandViewModel> ViewShortcuts
        {
            get { return _ViewShortcuts; }
            private set
            {
                if (_ViewShortcuts != value)
                {
                    _ViewShortcuts = value;
                    Notify("ViewShortcuts");
                }
            }
        }
        ObservableCollection<ICommandViewModel> _ViewShortcuts;

        private void ViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> args)
        {
            GraphicsScene oldView = args.OldValue;
            GraphicsScene newView = args.NewValue;
            // This moves the Updated subscription from the old view's session to the new one. The
            // casts require the session to implement ISessionCore or they throw
            // InvalidCastException.
            if (oldView != null)
            {
                ((SessionCore.ISessionCore)oldView.HostWindow.Session).Updated -= Session_Updated;
            }
            if (newView != null)
            {
                ((SessionCore.ISessionCore)newView.HostWindow.Session).Updated += Session_Updated;
            }
            viewSession = newView != null ? (SessionCore.ISessionCore)newView.HostWindow.Session : null;
        }



        private void Session_Updated(object sender, SessionCore.UpdatedEventArgs e)
        {
            Refresh();
        }

        private void SectionChanged(object sender, ValueChangedEventArgs<SectionMode> args)
        {
            Refresh();
        }

        private void SelectionChanged(object sender, SelectionEventArgs args)
        {
            Refresh();
        }

        private void SetToolCommand_BeforeExecute(object sender, EventArgs e)
        {
            // This records the executing command before the tool switch so ToolChanged can credit
            // the new tool to it. It relies on BeforeExecute firing before ToolChanged.
            initiator = UICommandManager.Instance.CurrentlyExecuting;
        }



        public ICommandViewModel Command
        {
            get
            {
                return _Command;
            }
            private set
            {
                // On a real change the property notification is raised first, then CommandChanged;
                // reassigning the same view model raises neither.
                if (_Command != value)
                {
                    _Command = value;
                    Notify("Command");
                    if (CommandChanged != null)
                        CommandChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler CommandChanged;

        ICommandViewModel _Command;

        /// <summary>
        /// The fallback order is: the tool's own command, then the command that set the tool, then
        /// the generic "Suggested Tools" command. initiator is cleared after each tool change, so
        /// it applies only to the change it started.
        /// </summary>
        private void ToolChanged(object sender, ToolChangedEventArgs args)
        {
            IHasHudViewModelInfo info = args.NewValue as IHasHudViewModelInfo;
            if (info != null)
            {
                Command = Wrap(info.CommandName);
            }
            else if (initiator != null)
            {
                Command = Wrap(initiator);
            }
            else
            {
                Command = Wrap("ToolShortcuts");
            }
            initiator = null;
        }

        /// <summary>
        /// Every collection is rebuilt from the active window's current state and replaced whole,
        /// not edited in place.
        /// </summary>
        private void Refresh()
        {
            Shortcuts = Populate(IntelligentToolboxCommands.ToolboxCommands);
            ViewShortcuts = Populate(IntelligentToolboxCommands.ImmediateAccessCommands);
            PrimaryShortcuts = Populate(IntelligentToolboxCommands.PrimaryCommands);
            Categories = Populate(IntelligentToolboxCommands.ShortcutsByCategory);
            ModeShortcuts = Populate(IntelligentToolboxCommands.ModeCommands);
        }

        /// <summary>
        /// Each category's selectors go through the selector overload. Categories that end up with
        /// no commands are dropped, so no empty heading is produced.
        /// </summary>
        private ObservableCollection<IToolShortcutsCategoryViewModel> Populate(IEnumerable<ShortcutCategory> categories)
        {
            ObservableCollection<IToolShortcutsCategoryViewModel> viewmodels = new ObservableCollection<IToolShortcutsCategoryViewModel>();
            foreach (ShortcutCategory category in categories)
            {
                var viewmodel = new ToolShortcutsCategoryViewModel(category.Title, Populate(category.Shortcuts));
                if (viewmodel.Commands.Any())
                    viewmodels.Add(viewmodel);
            }
            return viewmodels;
        }

        /// <summary>
        /// With no active window the result is empty. Otherwise one AppState is built and every
        /// selector's Rule is tested against it, in selector order.
        /// </summary>
        private ObservableCollection<ICommandViewModel> Populate(IEnumerable<ShortcutSelector> selectors)
        {
            ObservableCollection<ICommandViewModel> viewmodels = new ObservableCollection<ICommandViewModel>();
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                AppState state = new AppState(window);

                foreach (ShortcutSelector query in selectors)
                {
                    if (query.Rule(state))
                    {
                        foreach (string command in query.Commands)
                        {
                            // A command is added only if it is both visible and enabled. The
                            // dictionary indexers throw KeyNotFoundException for a name with no
                            // cached entry, and a command listed by two passing selectors is added
                            // twice.
                            if (commandVisibleStates[command] && commandEnabledStates[command])
                                viewmodels.Add(Wrap(command));
                        }
                    }
                }
            }

            return viewmodels;
        }

        public ObservableCollection<ICommandViewModel> PrimaryShortcuts
        {
            get { return _PrimaryShortcuts; }
            set
            {
                if (_PrimaryShortcuts!= value)
                {
                    _PrimaryShortcuts = value;
                    Notify("PrimaryShortcuts");
                }
            }
        }
        ObservableCollection<ICommandViewModel> _PrimaryShortcuts;


        public ObservableCollection<IToolShortcutsCategoryViewModel> Categories
        {
            get { return _Categories; }
            set
            {
                if (_Categories != value)
                {
                    _Categories = value;
                    Notify("Categories");
                }
            }
        }
        ObservableCollection<IToolShortcutsCategoryViewModel> _Categories;


        public ObservableCollection<ICommandViewModel> ModeShortcuts
        {
            get { return _ModeShortcuts; }
            set
            {
                if (_ModeShortcuts != value)
                {
                    _ModeShortcuts = value;
                    Notify("ModeShortcuts");
                }
            }
        }
        ObservableCollection<ICommandViewModel> _ModeShortcuts;
    }

    /// <summary>
    /// Holds a category title and its commands; both are fixed after construction.
    /// </summary>
    internal class ToolShortcutsCategoryViewModel : BaseViewModel, IToolShortcutsCategoryViewModel
    {
        public ToolShortcutsCategoryViewModel(string title, IEnumerable<ICommandViewModel> commands)
        {
            Title = title;
            // The commands are copied into a new collection, so later changes to the source
            // sequence are not reflected here.
            Commands = new ObservableCollection<ICommandViewModel>(commands);
        }

        public ObservableCollection<ICommandViewModel> Commands
        {
            get;
            private set;
        }

        public string Title
        {
            get;
            private set;
        }
    }
}
