/*
 * Shows session status messages in the ribbon's status button and history list, flashes the button
 * and the affected objects, and routes plain and override status text to either the classic status
 * label or the status view model. Status history is kept per interaction window in the
 * windowStatus dictionary, and the visible list is rebuilt whenever a message arrives for a window
 * other than the one it currently shows. Two FlashTimer instances do the animation: statusTimer
 * alternates the button image, and the static flashObjectTimer highlights the message's evaluation
 * objects in the active window. The file also holds the idle-time hint updater, the mouse-gesture
 * map that turns gesture strings into command names, and the undo/redo popup setup and per-window
 * command-state handlers. InitializeStatusBar must run first, because it sets statusLabel and
 * subscribes the idle, tool-change, background-loading and gesture handlers.
 */
using System;
using Unity;
using OblaLio.Commands;
using OblaLio.SessionCore;
using CommandStatusEventArgs = OblaLio.SessionCore.CommandStatusEventArgs;
using OblaLio.UserInterface;

namespace OblaLio
{

    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, System.IDisposable, OblaLio.UserInterface.ILoupe, OblaLio.UserInterface.IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>
        /// Handles one status event on the UI thread: it sets the status button's text, hint and
        /// images, appends the message to the active window's history and the visible list, starts
        /// the button flash, may flash the referenced objects, ends progress tracking and may show
        /// a balloon. The whole body is wrapped in a catch-all, so a failure at any step leaves the
        /// rest of the updates undone without reporting anything.
        /// </summary>
        private void Session_CommandStatusOnMainThread(object sender, StatusEventArgs e)
        {
            try
            {
                // Without the list control there is nowhere to record the message, so the event is
                // dropped before the button is changed.
                if (this.StatusListBox == null)
                {
                    return;
                }

                // Only command status events carry a command name, a notification kind and status
                // objects; any other status event is treated as a finished plain message.
                var commandArgs = e as CommandStatusEventArgs;
                if (commandArgs != null && commandArgs.Command != null)
                {
                    commandContainer.statusCommand.Text = commandArgs.Command.Name;
                }
                else
                {
                    commandContainer.statusCommand.Text = GetStatusMessageTypeString(e.Type);
                }

                // Example: a command event with Notification Aborted gives flashButton true, so
                // the balloon may show, but flashItemData false, so its objects are not
                // highlighted. A non-command event sets both flags to true.
                bool flashButton = commandArgs == null || commandArgs.Notification == CommandStatusEventArgs.NotificationType.Complete || commandArgs.Notification == CommandStatusEventArgs.NotificationType.Aborted;
                bool flashItemData = commandArgs == null || commandArgs.Notification == CommandStatusEventArgs.NotificationType.Complete;

                commandContainer.statusCommand.Hint = e.Message;
                commandContainer.statusCommand.LargeImage = GetStatusMessageTypeLargeImage(e.Type);

                System.Collections.Generic.List<ListViewItemData> windowStatusSync = null;
                var activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow != null)
                {
                    // Brings the visible list in line with the active window's history before the
                    // new item is added. A null result here means the list control is missing, and
                    // the message is then dropped without being stored.
                    windowStatusSync = UpdateWindowStatusList();
                    if (windowStatusSync == null)
                    {
                        return;
                    }
                }

                // Messages raised while no window is active get window id -1 and are added only to
                // the visible list, not to any per-window history.
                var itemData = new ListViewItemData(activeWindow != null ? activeWindow.Id : -1, e);
                // The item is kept in the button's Tag and in the timer's Tag so that later
                // handlers can read its status type and objects.
                commandContainer.statusCommand.Tag = itemData;
                if (windowStatusSync != null)
                {
                    windowStatusSync.Add(itemData);
                }
                this.StatusListBox.Items.Add(itemData);
                FormHelper.ScrollListBoxToEnd(statusListView);

                commandContainer.statusCommand.Enabled = this.StatusListBox.Items.Count > 0;

                // The timer is created only once, so the flash count it gets (3 with
                // AnimateFullPull, otherwise 1) is fixed from the first message on; later calls
                // only change its Tag and restart it.
                short numFlashes = UserSettings.Default.AnimateFullPull ? (short)3 : (short)1;
                if (this.statusTimer == null)
                {
                    this.statusTimer = new FlashTimer(numFlashes);
                    this.statusTimer.Flash += new FlashTimer.FlashTimerEventHandler(this.statusTimer_Flash);
                }
                this.statusTimer.Tag = itemData;
                this.statusTimer.Start();

                // Sets the large image with expander at once; statusTimer_Flash then switches it
                // between large and small on each tick.
                commandContainer.statusCommand.Image = GetStatusMessageTypeImage(itemData.Status.Type, true, true);

                // Objects are highlighted only for completed commands or plain messages, and only
                // while no drag is in progress, so the highlight does not disturb a drag.
                if (flashItemData && CanFlashItemData)
                {
                    FlashItemData(itemData, false, numFlashes);
                }

                ProgressTracker.Instance.End();

                // With the new status bar, no balloon is shown at all.
                if (!CommandLine.Instance.NewStatusBar)
                {
                    // SPCLNIMBUS-3260 status bar balloon popup should only be shown if the embedded window is visible and contains the focus
                    if (ApplicationHelper.Instance.IsEmbedded)
                    {
                        // In embedded mode the balloon needs the embedded window to exist, be
                        // visible, be marked visible by FullEmbedding and hold the focus; a
                        // missing window counts as not shown.
                        var show = ApplicationHelper.Instance.EmbeddedWindow != null
                            ? ApplicationHelper.Instance.EmbeddedWindow.Visible && FullEmbedding.EmbeddedWindowVisible && ApplicationHelper.Instance.EmbeddedWindow.ContainsFocus
                            : false;
                        if (flashButton && UserSettings.Default.ShowStatusBarBalloonPopup && show)
                        {
                            this.ShowBalloonInfo(this.commandStatusButtonItem, commandContainer.statusCommand.Text, itemData);
                        }
                    }
                    else if (flashButton &&
                            UserSettings.Default.ShowStatusBarBalloonPopup &&
                            this.Visible &&
                            this.WindowState != System.Windows.Forms.FormWindowState.Minimized)
                    {
                        this.ShowBalloonInfo(this.commandStatusButtonItem, commandContainer.statusCommand.Text, itemData);
                    }
                }
            }
            catch (Exception)
            {
                //catch potential exception due to deadlock between the user and the main thread when the status message is being fired.
            }
        }

        /// <summary>
        /// True unless the active tool is dragging, whether through its interaction handler or
        /// through the IDrag interface; with no active tool it is true.
        /// </summary>
        private bool CanFlashItemData
        {
            get
            {
                var tool = ActiveTool;
                if (tool == null)
                {
                    return true;
                }

                var handler = tool.InteractionHandler;
                if (handler != null && handler.IsDragging)
                {
                    return false;
                }

                var dragTool = tool as OblaLio.UserInterface.IDrag;
                if (dragTool != null && dragTool.IsDragging)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns the active window's status history, creating it on first use, and refills the
        /// visible list from it when the list shows another window's items or is empty. Example:
        /// the list holds items for window 4 and window 7 becomes active, so the list is cleared
        /// and window 7's stored items are added and scrolled to the end. Returns null if the list
        /// control or the active window is missing.
        /// </summary>
        private System.Collections.Generic.List<ListViewItemData> UpdateWindowStatusList()
        {
            var activeWindow = InteractionWindow.ActiveWindow;
            if (statusListView == null || activeWindow == null)
            {
                return null;
            }
            if (windowStatus == null)
            {
                windowStatus = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ListViewItemData>>();
            }
            System.Collections.Generic.List<ListViewItemData> commandStatus;
            if (windowStatus.ContainsKey(activeWindow.Id))
            {
                commandStatus = windowStatus[activeWindow.Id];
            }
            else
            {
                commandStatus = new System.Collections.Generic.List<ListViewItemData>();
                // A new history entry also subscribes Window_Disposed once for that window, so its
                // history is dropped when the window goes away.
                windowStatus.Add(activeWindow.Id, commandStatus);
                activeWindow.Disposed += new EventHandler(this.Window_Disposed);
            }
            bool windowChanged = false;
            // The first item's window id stands for the whole list, since the list is refilled
            // from a single window's history each time the window changes.
            if (statusListView.Items.Count > 0)
            {
                if ((statusListView.Items[0] as ListViewItemData).WindowId != activeWindow.Id)
                {
                    statusListView.Items.Clear();
                    windowChanged = true;
                }
            }
            else
            {
                // An empty list is refilled too, so a window whose history has items shows them
                // again even when nothing else is in the list.
                windowChanged = true;
            }
            if (windowChanged)
            {
                foreach (ListViewItemData itemData in commandStatus)
                {
                    statusListView.Items.Add(itemData);
                }
                FormHelper.ScrollListBoxToEnd(statusListView);
            }
            return commandStatus;
        }

        /// <summary>
        /// Clears and removes the history of the disposed window; later messages for a window with
        /// the same id would start a new, empty history.
        /// </summary>
        private void Window_Disposed(object sender, System.EventArgs e)
        {
            IInteractionWindow window = sender as IInteractionWindow;
            if (windowStatus.ContainsKey(window.Id))
            {
                windowStatus[window.Id].Clear();
                windowStatus.Remove(window.Id);
            }
        }

        /// <summary>
        /// Starts the shared object-flash timer for a command message that has status objects;
        /// other messages are ignored. If an animation is already running and interrupt is false,
        /// the new item is not flashed at all; with interrupt true the running one is stopped and
        /// replaced.
        /// </summary>
        private static void FlashItemData(ListViewItemData itemData, bool interrupt, short numFlashes)
        {
            if (itemData == null)
            {
                return;
            }

            CommandStatusEventArgs commandData = itemData.Status as CommandStatusEventArgs;
            if (commandData == null || commandData.StatusObjects == null || commandData.StatusObjects.Count == 0)
            {
                return;
            }

            if (MainForm.flashObjectTimer == null)
            {
                // The static timer is created once, so the flash count and the AnimateFullPull
                // check apply as they were at the first call.
                MainForm.flashObjectTimer = new FlashTimer(UserSettings.Default.AnimateFullPull ? numFlashes : (short)1);
                MainForm.flashObjectTimer.Flash += new FlashTimer.FlashTimerEventHandler(flashObjectTimer_Flash);
            }
            if (interrupt && flashObjectTimer.IsAnimating)
            {
                flashObjectTimer.Stop();
            }
            if (!flashObjectTimer.IsAnimating)
            {
                flashObjectTimer.Tag = itemData;
                flashObjectTimer.Start();
            }
        }

        /// <summary>
        /// The Conditional attribute removes calls to this method from builds without the DEBUG
        /// symbol. When the named debug key is set it builds a message with the object count, the
        /// selections and a traceback.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void DebugOnStartFlash(ListViewItemData itemData)
        {
            if (itemData == null)
            {
                return;
            }

            try
            {
                const string debugKey = "DebugFlashItemData";
                if (DebugKeys.ContainsKey(debugKey))
                {
                    CommandStatusEventArgs commandData = itemData.Status as CommandStatusEventArgs;
                    if (commandData != null && commandData.StatusObjects != null && commandData.StatusObjects.Count > 0)
                    {
                        System.Collections.Generic.ICollection<IEvaluation> evaluations = commandData.StatusObjects;
                        var message = new System.Text.StringBuilder();
                        message.Append("Flashing ");
                        message.Append(evaluations.Count);
                        message.Append(" objects: ");
                        SetSelectionCommand.DebugAddSelections(evaluations, "   ", message);
                        DebugKeys.CheckAddTraceback(debugKey, "   ", message);
                    }
                }
            }
            catch (Exception)
            {
                try
                {
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Runs on each flash tick: it checks the item's objects, picks red for error messages and
        /// green otherwise, and sets or clears the highlight on the context found for those objects
        /// in the active window.
        /// </summary>
        private static void flashObjectTimer_Flash(object sender, FlashTimerEventArgs e)
        {
            var itemData = (ListViewItemData)(sender as FlashTimer).Tag;
            if (itemData == null || InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            var commandData = itemData.Status as CommandStatusEventArgs;
            if (commandData == null || commandData.StatusObjects == null || commandData.StatusObjects.Count == 0)
            {
                return;
            }

            // SPCLNIMBUS-3306: prevent crash when %EVALUATED%, optional target is cleared at end of command
            foreach (var eval in commandData.StatusObjects)
            {
                // One null or deleted evaluation empties the whole object list and ends the tick;
                // later ticks then stop at the empty-list check above, so nothing more is
                // highlighted for this item.
                if (eval == null || eval.IsDeleted)
                {
                    commandData.StatusObjects = Collections.EmptyCollection<IEvaluation>.Default;
                    return;
                }
            }

            var color = commandData.Type == StatusMessageType.Error ? System.Drawing.Color.Red : System.Drawing.Color.Green;
            // Empty colour and an empty highlight set on the off phase make the objects blink
            // rather than stay lit.
            UserInterface.GraphicsScene.HighlightColor = e.FlashOn ? color : System.Drawing.Color.Empty;
            var context = UserInterface.NativeContextHelper.GetContext<IInteractionContext, IEvaluation>(InteractionWindow.ActiveWindow.RootContext, commandData.StatusObjects);
            if (context != null)
            {
                context.Highlight = e.FlashOn ? commandData.StatusObjects : Collections.EmptyCollection<IEvaluation>.Default;
            }
        }

        /// <summary>
        /// Swaps the button image on each tick: the small image while the flash is on and the large
        /// one while it is off, both with the expander.
        /// </summary>
        private void statusTimer_Flash(object sender, FlashTimerEventArgs e)
        {
            ListViewItemData itemData = ((FlashTimer)sender).Tag as ListViewItemData;
            commandContainer.statusCommand.Image = GetStatusMessageTypeImage(itemData.Status.Type, !e.FlashOn, true);
        }

        /// <summary>
        /// Warning and Error share the 32-pixel warning image; any other type gets no large image.
        /// </summary>
        private static System.Drawing.Image GetStatusMessageTypeLargeImage(StatusMessageType type)
        {
            switch (type)
            {
            case StatusMessageType.Warning:
            case StatusMessageType.Error:
                return Properties.ImageResources.Warning32;

            case StatusMessageType.Information:
                return Properties.ImageResources.Information32;

            default:
                return null;
            }
        }

        /// <summary>
        /// Warning and Error share images; isLarge and showExpander together pick one of four
        /// images per type, and any other type returns null.
        /// </summary>
        private static System.Drawing.Image GetStatusMessageTypeImage(StatusMessageType type, bool isLarge, bool showExpander)
        {
            switch (type)
            {
            case StatusMessageType.Warning:
            case StatusMessageType.Error:
                if (showExpander)
                {
                    return isLarge ? Properties.ImageResources.WarningWithExpander : Properties.ImageResources.WarningSmallWithExpander;
                }
                else
                {
                    return isLarge ? Properties.ImageResources.Warning : Properties.ImageResources.WarningSmall;
                }

            case StatusMessageType.Information:
                if (showExpander)
                {
                    return isLarge ? Properties.ImageResources.InformationWithExpander : Properties.ImageResources.InformationSmallWithExpander;
                }
                else
                {
                    return isLarge ? Properties.ImageResources.Information : Properties.ImageResources.InformationSmall;
                }

            default:
                return null;
            }
        }

        /// <summary>
        /// Gives the localised word for the message type, or an empty string for any other type,
        /// which then becomes the button text when the event names no command.
        /// </summary>
        private static System.String GetStatusMessageTypeString(StatusMessageType type)
        {
            System.String statusType;
            switch (type)
            {
            case StatusMessageType.Warning:
                statusType = Properties.Resources.StatusMessageTypeWarning;
                break;
            case StatusMessageType.Error:
                statusType = Properties.Resources.StatusMessageTypeError;
                break;
            case StatusMessageType.Information:
                statusType = Properties.Resources.StatusMessageTypeInformation;
                break;
            default:
                statusType = System.String.Empty;
                break;
            }

            return statusType;
        }
        /// <summary>
        /// Shows normal status text unless an override is active. A null or empty text becomes the
        /// default text (background loading or ready). With the classic bar the label is updated;
        /// with the new bar the status view model and the overlay view model get the text. The
        /// in-view copy is then set if enabled.
        /// </summary>
        public void SetStatusText(string text, bool updateActiveView = true)
        {
            string textToUse = string.IsNullOrEmpty(text) ? DefaultStatusText : text;
            // While a view projection preview is active the call does nothing, not even the
            // in-view text.
            if (UserInterface.GraphicsSceneContext.ViewProjPreview != null)
            {
                // temp fix for SPCLNIMBUS-4140 - repro case 3 (until final UI status bar is available)
                return;
            }
            if (!CommandLine.Instance.NewStatusBar)
            {

            if (this.statusLabel == null)
            {
                return;
            }
            // Skipping equal text avoids repainting the label and bar on every idle call.
            if (textToUse == this.statusLabel.Text)
            {
                return;
            }
            // The text changes only while no override state is set; an override from
            // SetOverrideStatusText keeps its text until the helper clears the state.
            if (OblaLio.ViewModels.Status.StatusBarHelper.StateIsNoOverride())
            {
                this.statusLabel.Text = textToUse;
                this.statusLabel.Refresh();
                this.statusBar.Invalidate();
            }
            }
            else
            {
                if (this.ViewModels.Status != null)
                {
                    if (this.ViewModels.Status.Status == textToUse)
                    {
                        return;
                    }
                    if (OblaLio.ViewModels.Status.StatusBarHelper.StateIsNoOverride())
                    {
                        this.ViewModels.Status.Status = textToUse;
                    }
                }
                if (CommandLine.Instance.NewStatusBar && OblaLio.ViewModels.Status.StatusBarHelper.StateIsNoOverride())
                {
                    OblaLio.IoC.ContainerRepository.RootContainer.Resolve<RalvoLio.ViewModels.IOblaLioStandardOverlayViewModel>().Message = textToUse;
                }
            }

            // The in-view text is also written while the override covers only the status bar. It
            // uses the raw argument, so a null or empty text clears the in-view text rather than
            // showing the default text.
            if (UserSettings.Default.ShowStatusInView && updateActiveView)
            {
                if (OblaLio.ViewModels.Status.StatusBarHelper.StateIsNoOverride() ||
                    OblaLio.ViewModels.Status.StatusBarHelper.OverrideState == OblaLio.ViewModels.Status.StatusBarHelper.StatusBarOverrideState.OverridingStatusBarOnly)
                {
                    UserInterface.GraphicsSceneContext.StatusTextView = text ?? string.Empty;
                    IInteractionWindow activeWin = InteractionWindow.ActiveWindow;
                    if (activeWin != null && activeWin.ActiveView != null)
                    {
                        // Only text objects are redrawn, not the whole scene.
                        activeWin.ActiveView.UpdateScene(UpdateSceneType.RedrawTextObjects);
                    }
                }
            }
        }
        /// <summary>
        /// Reads back the text from whichever status bar is in use, returning an empty string when
        /// that bar's label or view model is missing.
        /// </summary>
        public string GetStatusText()
        {
            if (CommandLine.Instance.NewStatusBar)
            {
                if (this.ViewModels.Status == null)
                {
                    return string.Empty;
                }
                return this.ViewModels.Status.Status;
            }
            if (this.statusLabel == null)
            {
                return string.Empty;
            }
            return this.statusLabel.Text;
        }
        /// <summary>
        /// Shows text that takes over the status bar for the given delay, through the helper's
        /// timer. Only a null text falls back to the default text; an empty string is shown as it
        /// is.
        /// </summary>
        public void SetOverrideStatusText(string text, int delay, bool showInView = true)
        {
            string textToUse = text ?? DefaultStatusText;
            if (!CommandLine.Instance.NewStatusBar)
            {
                  if (this.statusLabel == null)
            {
                return;
            }
            // The label is set whether or not the text changed, but the timer and the redraws run
            // only on a change, so repeating the same text does not restart the delay.
            bool hasChanged = textToUse != this.statusLabel.Text;

            this.statusLabel.Text = textToUse;

            if (showInView)
            {
                // The in-view text uses the raw argument, so a null text clears it rather than
                // showing the default.
                UserInterface.GraphicsSceneContext.StatusTextView = text ?? string.Empty;
            }

            if (hasChanged)
            {
                OblaLio.ViewModels.Status.StatusBarHelper.SetupStatusBarTimer(delay, showInView);

                // The bar is redrawn only when the label's container is a DotNetBar Bar; in any
                // other container the view is not redrawn either, even with showInView set.
                var bar = this.statusLabel.ContainerControl as DevComponents.DotNetBar.Bar;
                if (bar != null)
                {
                    bar.Invalidate();
                    if (showInView)
                    {
                        var interactionWindow = InteractionWindow.ActiveWindow;
                        if (interactionWindow != null)
                        {
                            interactionWindow.ActiveView.UpdateScene(UpdateSceneType.RedrawTextObjects, false);
                        }
                    }
                }
            }
            }
            else 
            {
                // With the new status bar the in-view text property is not set here; only the view
                // model, the timer and the redraw change.
                if (this.ViewModels.Status == null)
                {
                    return;
                }
                if (this.ViewModels.Status.Status == textToUse)
                {
                    return;
                }
                this.ViewModels.Status.Status = textToUse;
                OblaLio.ViewModels.Status.StatusBarHelper.SetupStatusBarTimer(delay, showInView);
                if (showInView)
                {
                    var interactionWindow = InteractionWindow.ActiveWindow;
                    if (interactionWindow != null)
                    {
                        interactionWindow.ActiveView.UpdateScene(UpdateSceneType.RedrawTextObjects, false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the background loading text while background loading is in progress and the ready
        /// text otherwise.
        /// </summary>
        public static string DefaultStatusText
        {
            get
            {
                if (BackgroundLoading.IsInProgress)
                {
                    return Properties.Resources.BackgroundLoading;
                }
                else
                {
                    return Properties.Resources.Ready;
                }
            }
        }

        [System.ComponentModel.Description("Progress control located in the status bar")]
        [System.ComponentModel.Browsable(false)]
        public DevComponents.DotNetBar.ProgressBarItem ProgressBar
        {
            get
            {
                return this.progressBarItem;
            }
            set
            {
                this.progressBarItem = value;
            }
        }

        /// <summary>
        /// Wires the status bar: it points statusLabel at the label item, updates hints on idle,
        /// refreshes the cached tool interfaces and the default text whenever the active tool
        /// changes, refreshes the text when background loading starts or ends, and sets up mouse
        /// gestures.
        /// </summary>
        private void InitializeStatusBar()
        {
            this.statusLabel = this.toolStripStatusLabelItem;
            System.Windows.Forms.Application.Idle += new EventHandler(this.Application_StatusBarOnIdle);
            this.watchTool = new OblaLio.UserInterface.WatchActiveTool(
                delegate(System.Object a, UserInterface.ToolChangedEventArgs b)
                {
                    // The tool is cast once here and the results are kept, so the idle handler
                    // need not look up the active tool on every idle pass.
                    var activeTool = this.ActiveWindow != null ? this.ActiveWindow.ActiveTool : null;
                    this.toolWithHints = activeTool as OblaLio.UserInterface.IHasToolHints;
                    this.toolWithHudInfo = activeTool as UserInterface.IHasHudViewModelInfo;
                    this.SetStatusText(null);
                }
                , false);
            BackgroundLoading.Started += BackgroundLoading_StartedOrCompleted;
            BackgroundLoading.Completed += BackgroundLoading_StartedOrCompleted;

            InitializeMouseGestures();
        }

        /// <summary>
        /// Marshals the refresh through InvokeHelper, since the event may be raised away from the
        /// main thread; SetStatusText(null) then picks the loading or ready text.
        /// </summary>
        private static void BackgroundLoading_StartedOrCompleted(object sender, EventArgs e)
        {
            // this has to be on the main thread because the sender of the event doesn't have direct access to MainForm.Instance
            InvokeHelper.ExecuteOnMainThread(
                new Task(delegate { Instance.SetStatusText(null); })
            );
        }

        /// <summary>
        /// Runs on every application idle. Background loading and autosave take priority over tool
        /// hints; otherwise it updates the cockpit's sub-tool and shows the current tool's hint.
        /// </summary>
        private void Application_StatusBarOnIdle(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.Session.Current.ApiCommandIsInProgress)
            {
                // don't do anything since it's not thread safe on the .Net API thread
                return;
            }

            // Passing null lets DefaultStatusText choose the loading text.
            if (BackgroundLoading.IsInProgress)
            {
                SetStatusText(null);
            }
            else if (Autosave.Instance.Autosaving)
            {
                SetStatusText(Properties.Resources.AutosaveInProgress);
            }
            else
            {
                // Set the Hint text for the TreeGrid Cockpit
                if (IncubatorOptions.ShowCockpit && this.ViewModels.Cockpit != null)
                {
                    if (this.toolWithHudInfo != null)
                    {
                        var st = this.toolWithHudInfo.ToolState;
                        this.ViewModels.Cockpit.SubTool = st;
                    }
                    else
                    {
                        this.ViewModels.Cockpit.SubTool = null;
                    }
                }

                // check IHasToolHints before ActiveCommand, so that if two commands are
                // pushed for one step (SPCLNIMBUS-11710) it works
                if (this.toolWithHints != null)
                {
                    string hint = this.toolWithHints.Hint;
                    // An unchanged hint returns before the lock, so idle passes do not keep taking
                    // the document lock.
                    if (hint == this.GetStatusText())
                    {
                        return;
                    }

                    try
                    {
                        // The hint is read under a soft update traversal lock; if the lock times
                        // out the hint is not shown on this pass and the next idle pass tries
                        // again.
                        using (new Document.TraversalLock(LockType.SoftUpdate))    // SPCLNIMBUS-11584
                        {
                            SetStatusText(string.IsNullOrEmpty(hint) ? null : hint);
                        }
                    }
                    catch (LockTimeoutException)
                    {
                        // Do not report hint, since we cannot determine geometry there
                    }
                    catch (Exception)
                    {
                        // just eat
                    }
                }
            }
        }

        /// <summary>
        /// Fills the gesture map from the user's setting, where each entry is "gesture,command".
        /// Example: " LU , Undo " maps key "LU" to "Undo". Entries that do not split into exactly
        /// two parts are skipped, and later entries for the same gesture replace earlier ones.
        /// Without forceClear, entries no longer in the settings stay in the map.
        /// </summary>
        internal static void InitializeMouseGesturesMap(bool forceClear = false)
        {
            if (forceClear)
            {
                gestureToCommand.Clear();
            }

            foreach (string s in OblaLio.UserSettings.Default.MouseGestures)
            {
                string[] v = s.Split(',');
                if (v.Length == 2)
                {
                    string gesture = v[0].Trim();
                    string commandName = v[1].Trim();
                    if (gestureToCommand.ContainsKey(gesture))
                    {
                        gestureToCommand[gesture] = commandName;
                    }
                    else
                    {
                        gestureToCommand.Add(gesture, commandName);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the gesture map and subscribes the live gesture handlers. Each call adds another
        /// set of handlers to the static events, so it is meant to run once.
        /// </summary>
        internal static void InitializeMouseGestures()
        {
            InitializeMouseGesturesMap();

            if (FullEmbedding.IsMultiWindowPrototype)
            {
                // Overrides any user mapping for U and U3.
                gestureToCommand["U"] = "ModelMenuReturnToAimButton";

                const string copyFullCommand = "AimDemoSendGeometryOnly";
                // The command is registered before it is mapped, so a completed U3 gesture finds
                // it through the command manager.
                UICommands.UICommandHelper.CreateTemporaryCommand(copyFullCommand, string.Empty, null, null, null);
                gestureToCommand["U3"] = copyFullCommand;
            }

            // Shows the gesture in progress as an override text, adding the matching command's
            // text with the ampersand accelerators removed. Example: moves Up then DownRight show
            // "U,3" to the user and look up the key "U3".
            GraphicsWindow.GestureChanged += delegate (System.Object sender, UserInterface.MouseGestureEventArgs args)
            {
                string text = OblaLio.Properties.Resources.MouseGesture;
                text += " " + GetGestureString(args.Gesture, true);
                string commandName;
                if (gestureToCommand.TryGetValue(GetGestureString(args.Gesture, false), out commandName))
                {
                    UICommands.UICommand command = OblaLio.UICommands.UICommandManager.Instance.GetUICommand(commandName);
                    if (command != null)
                    {
                        text = string.Format("{0} ({1})", text, command.Text.Replace("&", string.Empty));
                    }
                }
                MainFormManager.SetOverrideStatusText(text, MouseGestureStatusDisplayTime, true);
            };
            // Runs the mapped command when the gesture ends, if both the mapping and the command
            // exist, then resets the override text to the default.
            UserInterface.GraphicsWindow.GestureCompleted += delegate (System.Object sender, UserInterface.MouseGestureEventArgs args)
            {
                string commandName;
                if (gestureToCommand.TryGetValue(GetGestureString(args.Gesture, false), out commandName))
                {
                    UICommands.UICommand command = OblaLio.UICommands.UICommandManager.Instance.GetUICommand(commandName);
                    if (command != null)
                    {
                        command.OnExecute();
                    }
                }
                MainFormManager.SetOverrideStatusText(null, MouseGestureStatusDisplayTime, true);
            };
            UserInterface.GraphicsWindow.GestureCanceled += delegate (System.Object a, System.EventArgs b)
            {
                MainFormManager.SetOverrideStatusText(Properties.Resources.MouseGestureCanceled, MouseGestureStatusDisplayTime, true);
            };
        }

        /// <summary>
        /// Builds the gesture string: with userDisplay the moves are comma-separated and zoom moves
        /// carry an "O"; without it, the compact form is the key used in the gesture map. An empty
        /// gesture gives an empty string.
        /// </summary>
        private static string GetGestureString(System.Collections.Generic.IList<OblaLio.UserInterface.MouseGestureMovement> gesture, bool userDisplay)
        {
            var sb = new System.Text.StringBuilder();
            for (var i = 0; i < gesture.Count; i++)
            {
                if (userDisplay && i > 0)
                {
                    sb.Append(',');
                }
                sb.Append(GetGestureElementString(gesture[i], userDisplay));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Straight moves map to letters and diagonals to digits; a movement not listed gives "?",
        /// so such gestures never match a map key made only of the listed symbols.
        /// </summary>
        private static string GetGestureElementString(OblaLio.UserInterface.MouseGestureMovement movement, bool userDisplay)
        {
            switch (movement)
            {
            case UserInterface.MouseGestureMovement.Left:
                return "L";

            case UserInterface.MouseGestureMovement.Right:
                return "R";

            case UserInterface.MouseGestureMovement.Up:
                return "U";

            case UserInterface.MouseGestureMovement.Down:
                return "D";

            case UserInterface.MouseGestureMovement.UpLeft:
                return "7";

            case UserInterface.MouseGestureMovement.UpRight:
                return "9";

            case UserInterface.MouseGestureMovement.DownLeft:
                return "1";

            case UserInterface.MouseGestureMovement.DownRight:
                return "3";

            case UserInterface.MouseGestureMovement.ZoomIn:
                return userDisplay ? "+O" : "+";

            case UserInterface.MouseGestureMovement.ZoomOut:
                return userDisplay ? "-O" : "-";

            default:
                return "?";
            }
        }

        /// <summary>
        /// Formats the coordinates through the sketch tool and stores them in the status view
        /// model. The classic label is then updated, and hidden when the text is empty, unless the
        /// journal check returns first.
        /// </summary>
        public void SetCoordinatesStatusLabel(Geometry.Point3D? point, UserInterface.IInteractionContext context)
        {
            string label = OblaLio.UserInterface.SketchTool.GetCoordinatesStatusLabel(point, context);
            if (ViewModels.Status != null)
            {
                ViewModels.Status.Coordinates = label;
            }
            if (UserInterface.Session.Current.IsJournalRunning ||
                UserInterface.Session.Current.IsJournalRunning && Options.Default.JournalSleepValue == 0)
            {
                return;
            }

            // Invalidate followed by Update repaints the bar immediately instead of waiting for
            // the next paint message.
            if (!CommandLine.Instance.NewStatusBar)
            {
                this.coordinateStatusBarLabel.Text = label;
                this.coordinateStatusBarLabel.Visible = !string.IsNullOrEmpty(label);
                this.statusBar.Invalidate();
                this.statusBar.Update();
            }
        }

        /// <summary>
        /// Clears only the view model's coordinates; the classic label keeps its last text.
        /// </summary>
        public void ClearCoordinatesStatusLabel()
        {
            if (ViewModels.Status != null)
            {
                ViewModels.Status.Coordinates = string.Empty;
            }
        }

        /// <summary>
        /// Replaces every item in the status bar with one stretched container holding an
        /// ElementHost, which hosts the WPF status bar control at the bar's height. Layout is
        /// suspended while the items change and resumed after the refresh.
        /// </summary>
        private void SetupWPFStatusBar()
        {
            statusBar.SuspendLayout();

            System.Windows.Controls.Control control = this.Views.StatusBar.Control;

            var elementHost = new System.Windows.Forms.Integration.ElementHost();
            elementHost.AutoSize = false;
            elementHost.Height = statusBar.Height;
            elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            var statusBarWpf = new DevComponents.DotNetBar.ControlContainerItem();
            elementHost.Child = control;
            statusBarWpf.BeginGroup = true;
            statusBarWpf.Control = elementHost;
            statusBarWpf.Stretch = true;

            statusBar.Items.Clear();
            statusBar.Items.Add(statusBarWpf);
            statusBar.PaddingTop = 0;
            statusBar.PaddingBottom = 0;

            statusBar.Refresh();
            statusBar.ResumeLayout();
        }

        /// <summary>
        /// Hooks the undo and redo drop-downs so their item lists are rebuilt from the undo manager
        /// each time they open.
        /// </summary>
        private void InitUndoRedoButtons()
        {
            // undo
            this.qatUndoButtonItem.PopupOpen += delegate(object a, DevComponents.DotNetBar.PopupOpenEventArgs b)
            {
                // The placeholder is removed on the first open only; setting it to null stops the
                // purge button from being added again on later opens.
                if (this.dummyUndoButtonItem != null)
                {
                    this.qatUndoButtonItem.SubItems.Clear();
                    this.dummyUndoButtonItem = null;
                    DevComponents.DotNetBar.ButtonItem purgeButton = new DevComponents.DotNetBar.ButtonItem { Name = "purgeUndoButtonItem", BeginGroup = true };
                    UICommands.UICommandManager.Instance.SetUICommand(purgeButton, commandContainer.purgeUndoCommand);
                    this.qatUndoButtonItem.SubItems.Add(purgeButton);
                }
                UndoRedoCommandsHelper.UpdateUndoButton(UndoManagerBase.Instance.UndoSteps, qatUndoButtonItem, 1);
            };

            // redo
            this.qatRedoButtonItem.PopupOpen += delegate(object a, DevComponents.DotNetBar.PopupOpenEventArgs b)
            {
                // Redo only drops its placeholder and gets no purge button.
                if (this.dummyRedoButtonItem != null)
                {
                    this.qatRedoButtonItem.SubItems.Clear();
                    this.dummyRedoButtonItem = null;
                }
                UndoRedoCommandsHelper.UpdateRedoButton(UndoManagerBase.Instance.RedoSteps, qatRedoButtonItem, 0);
            };
        }
        /// <summary>
        /// Saves the command states of the window that is still active just before the switch; the
        /// paired changed handler restores them later.
        /// </summary>
        private void InteractionWindow_ActiveWindowChanging_SaveWindowSpecificCommands(object sender, EventArgs e)
        {
            if (e == null)
            {
                return;
            }

            var activeWin = UserInterface.InteractionWindow.ActiveWindow;
            if (activeWin != null)
            {
                SaveWindowSpecificCommandStates(activeWin);
            }
        }
        /// <summary>
        /// After a switch, stored states are restored only when the window really changed, and the
        /// stored states for that window are then removed in either case, so each saved state is
        /// used at most once.
        /// </summary>
        private void InteractionWindow_ActiveWindowChanged_RestoreWindowSpecificCommands(object sender, UserInterface.ActiveWindowChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            var activeWin = UserInterface.InteractionWindow.ActiveWindow;
            if (activeWin != null)
            {
                if (e.WindowChanged)
                {
                    RestoreWindowSpecificCommandStates(activeWin);
                }
                RemoveWindowSpecificCommandStates(activeWin);
            }
        }
    }
}
