/*
 * Holds the status message history and its commands for copying, clearing, zooming, filtering and
 * stepping through failures. Session status events are moved to the main thread when needed and
 * become items in HandleCommandStatus, which trims to the message limit, refreshes the cached
 * newest visible item and decides on the hint balloon. New dynamic items trigger RefreshItemsList,
 * which merges them with stored items by time into a new collection. _lastVisibleItem drives the
 * history button's text, hint and icon, so it is refreshed after each change to Items or
 * visibility. Select and Preview pass dynamic items to DynamicStatus and otherwise act on the
 * item's objects.
 */
namespace OblaLio.ViewModels
{
    using RalvoLio.ViewModels;
    using OblaLio.Commands;
    using OblaLio.Properties;
    using OblaLio.SessionCore;
using CommandStatusEventArgs = OblaLio.SessionCore.CommandStatusEventArgs;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Text;

    internal class StatusHistoryViewModel : BaseViewModel, IStatusHistoryViewModel
    {
        private WatchActiveView watchView;
        private bool _ItemSelected = false;
        private IStatusHistoryItemViewModel _lastVisibleItem;
        private FlashTimer previewTimer;
        private readonly ISession _session;

        private ICommandViewModel _Clear;
        private ICommandViewModel _Copy;
        private ICommandViewModel _Zoom;
        private UICommand history;
        private ICommandViewModel _History;
        private ObservableCollection<IStatusHistoryItemViewModel> _Items;
        private ICommandViewModel _NextError;
        private ICommandViewModel _PrevError;
        private ICommandViewModel _NextErrorObject;
        private ICommandViewModel _PrevErrorObject;

        public ICommandViewModel Clear { get { return _Clear; } set { if (_Clear != value) { _Clear = value; Notify("Clear"); } } }
        public ICommandViewModel Copy { get { return _Copy; } set { if (_Copy != value) { _Copy = value; Notify("Copy"); } } }
        public ICommandViewModel Zoom { get { return _Zoom; } set { if (_Zoom != value) { _Zoom = value; Notify("Zoom"); } } }
        public ICommandViewModel History { get { return _History; } set { if (_History != value) { _History = value; Notify("History"); } } }
        /// <summary>
        /// Replacing the collection also refreshes the cached newest visible item, so
        /// history_Update reads an entry from the new list.
        /// </summary>
        public ObservableCollection<IStatusHistoryItemViewModel> Items { get { return _Items; } private set { if (_Items != value) { _Items = value; Notify("Items"); RefreshLastVisibleItem(); } } }
        public IDynamicStatusViewModel DynamicStatus { get; private set; }
        public ICommandViewModel NextError { get { return _NextError; } set { if (_NextError != value) { _NextError = value; Notify("NextError"); } } }
        public ICommandViewModel PrevError { get { return _PrevError; } set { if (_PrevError != value) { _PrevError = value; Notify("PrevError"); } } }
        public ICommandViewModel NextErrorObject { get { return _NextErrorObject; } set { if (_NextErrorObject != value) { _NextErrorObject = value; Notify("NextErrorObject"); } } }
        public ICommandViewModel PrevErrorObject { get { return _PrevErrorObject; } set { if (_PrevErrorObject != value) { _PrevErrorObject = value; Notify("PrevErrorObject"); } } }

       
        /// <summary>
        /// Toggled by the Zoom command. It is passed to the DynamicStatus navigation calls, and in
        /// Select it runs ZoomExtents after the selection.
        /// </summary>
        private bool zoomSelect;
        static StatusHistoryViewModel()
        {
        }

        /// <summary>
        /// Unsubscribes from the static settings event so that it stops referencing this instance.
        /// </summary>
        protected override void OnDisposed(EventArgs e)
        {
            UserSettings.StatusMessageLimitChanged -= OnStatusMessageLimitChanged;

            base.OnDisposed(e);
        }

        /// <summary>
        /// A limit of zero or less means no limit. The oldest items sit at index 0, so a limit of
        /// 100 with 120 items removes the first 20.
        /// </summary>
        private void OnStatusMessageLimitChanged(object sender, EventArgs e)
        {
            if (UserSettings.Default.StatusMessageLimit > 0)
            {
                while (Items.Count > UserSettings.Default.StatusMessageLimit)
                {
                    Items.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Only new dynamic items rebuild the list. Setting ShowHint to false before true makes the
        /// value change even when it was already true, so the hint shows again for the new message.
        /// </summary>
        private void DynamicStatus_Changed(object sender, DynamicStatusViewModelEventArgs e)
        {
            if (e.NewItem)
            {
                RefreshItemsList();
                Trace.WriteLine(string.Format("Updated Item List....{0}", Items.Count));
                this.history.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                History.Update();

                if (!string.IsNullOrEmpty(History.Hint))
                {
                    History.ShowHint = false;
                    History.ShowHint = true;
                }
                else
                {
                    History.ShowHint = false;
                }
            }
            
        }

        /// <summary>
        /// Clicking on the tooltip will select the current item
        /// </summary>
        private void History_OnHintInteraction(object sender, EventArgs e)
        {
            // Takes the newest visible entry, the same one the history button shows. If nothing is
            // visible this passes null to Select, which then selects nothing.
            var last = Items.LastOrDefault(i => i.Visible);
            Select(last);
        }

        private void RefreshLastVisibleItem()
        {
            _lastVisibleItem = Items.LastOrDefault(i => i.Visible);
        }

        /// <summary>
        /// Shows the newest visible item's type, message and icon. With nothing visible, the
        /// command is disabled and falls back to the warning icon.
        /// </summary>
        private void history_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var item = _lastVisibleItem;
            if (item != null)
            {
                command.Text = StatusHistoryHelper.GetStatusMessageTypeString(item.Type);
                command.Hint = item.Message;
                command.Enabled = true;
                command.ImageResource = StatusHistoryHelper.GetStatusMessageImageResource(item.Type);
            }
            else
            {
                command.Text = null;
                command.Hint = null;
                command.Enabled = false;
                command.ImageResource = "StatusWarning";
            }
        }

        private void copy_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = _ItemSelected;
        }

        /// <summary>
        /// Resets each item's visibility to whether it belongs to the active window. The cached
        /// item and the failure flags are then recomputed from the new visibility.
        /// </summary>
        private void ViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> args)
        {
            foreach (IStatusHistoryItemViewModel item in Items.OfType<IStatusHistoryItemViewModel>())
            {
                item.Visible = item.InActiveWindow;
            }
            RefreshLastVisibleItem();
            DynamicStatus.RefreshFailureFlags();
        }

        /// <summary>
        /// Copies the messages of selected items one per line, including selected items that are
        /// currently hidden.
        /// </summary>
        private void copy_Execute(object sender, UICommandEventArgs e)
        {
            var builder = new StringBuilder();
            foreach (IStatusHistoryItemViewModel item in Items.Where(i => i.Selected))
            {
                builder.AppendLine(item.Message);
            }
            System.Windows.Clipboard.SetText(builder.ToString());
        }

        /// <summary>
        /// Only visible items are removed, so items from other windows stay. ToList takes a
        /// snapshot because removing from Items while enumerating it would throw.
        /// </summary>
        private void clear_Execute(object sender, UICommandEventArgs e)
        {
            History.ShowHint = false;
            foreach (var item in Items.Where(i => i.Visible).ToList())
            {
                Items.Remove(item);
            }
            DynamicStatus.Clear();
            RefreshLastVisibleItem();

            _ItemSelected = false;
        }

        private void zoom_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = this.zoomSelect;
        }

        /// <summary>
        /// Only flips the flag; zoom_Update shows the new state as the checked mark.
        /// </summary>
        private void zoom_Execute(object sender, UICommandEventArgs e)
        {
            this.zoomSelect = !this.zoomSelect;
        }

        /// <summary>
        /// The next and previous buttons appear only while DynamicStatus reports failures.
        /// </summary>
        private void next_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Visible = DynamicStatus.HasFailures();
        }

        private void next_Execute(object sender, UICommandEventArgs e)
        {
            DynamicStatus.SelectNext(this.zoomSelect);
        }

        private void prev_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Visible = DynamicStatus.HasFailures();
        }

        private void prev_Execute(object sender, UICommandEventArgs e)
        {
            DynamicStatus.SelectPrevious(this.zoomSelect);
        }

        /// <summary>
        /// The object-stepping buttons show whenever there are failures but are enabled only when
        /// the selected item has several failed objects to step between.
        /// </summary>
        private void nextObject_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            cmd.Visible = DynamicStatus.HasFailures();
            cmd.Enabled = DynamicStatus.HasSelectedItemWithMultipleFailedObjects();
        }

        private void nextObject_Execute(object sender, UICommandEventArgs e)
        {
            DynamicStatus.SelectNextObject(this.zoomSelect);
        }

        private void prevObject_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            cmd.Visible = DynamicStatus.HasFailures();
            cmd.Enabled = DynamicStatus.HasSelectedItemWithMultipleFailedObjects();
        }

        private void prevObject_Execute(object sender, UICommandEventArgs e)
        {
            DynamicStatus.SelectPreviousObject(this.zoomSelect);
        }

        /// <summary>
        /// The filter change does not rebuild Items; raising Items makes bound views read the
        /// collection again.
        /// </summary>
        private void verboseFilter_Execute(object sender, UICommandEventArgs e)
        {
            DynamicStatus.MessageFilter = MessageFilter.Verbose;
            Notify("Items");
        }

        private void errorsFilter_Execute(object sender, UICommandEventArgs e)
        {
            DynamicStatus.MessageFilter = MessageFilter.Errors;
            Notify("Items");
        }

        private void warnErrorsFilter_Execute(object sender, UICommandEventArgs e)
        {
            DynamicStatus.MessageFilter = MessageFilter.WarningsAndErrors;
            Notify("Items");
        }

        /// <summary>
        /// An item is tied to the active window only if it carries a click action or at least one
        /// status object; otherwise it gets no window.
        /// </summary>
        private IInteractionWindow GetWindowForStatusEvent(StatusEventArgs e)
        {
            if (!(e.Task != null || (e as CommandStatusEventArgs)?.StatusObjects?.Any() == true))
                return null;

            return InteractionWindow.ActiveWindow;
        }

        /// <summary>
        /// Events arriving after disposal are ignored. Events raised off the main thread are queued
        /// to it, so status events change Items on the main thread.
        /// </summary>
        private void Session_CommandStatus(object sender, StatusEventArgs e)
        {
            if (IsDisposed)
                return;

            if (InvokeHelper.InvokeRequired)
                InvokeHelper.ExecuteOnMainThread(new Task(() => HandleCommandStatus(e)));
            else
                HandleCommandStatus(e);
        }

        /// <summary>
        /// Keeps stored items below Debug type, appends the dynamic items and orders everything by
        /// time. Assigning through Items raises the change and refreshes the cached item.
        /// </summary>
        private void RefreshItemsList()
        {
            var ordered = _Items.Where(i => i.Type < StatusHistoryItemType.Debug).Concat(DynamicStatus.Items).OrderBy(i => i.Time);
            Items = new ObservableCollection<IStatusHistoryItemViewModel>(ordered);
        }

        /// <summary>
        /// For command events that carry a command, only the first message for each
        /// CurrentCommandId is recorded. The id is stored only after empty messages are rejected,
        /// so an empty first message does not block the next one.
        /// </summary>
        private void HandleCommandStatus(StatusEventArgs e)
        {
            var commandEvent = e as CommandStatusEventArgs;
            if (commandEvent != null && commandEvent.Command != null &&
                lastCommandStatusCommandId == _session.CurrentCommandId)
                return;
            if (string.IsNullOrEmpty(e.Message))
                return;

            if (commandEvent != null && commandEvent.Command != null)
                lastCommandStatusCommandId = _session.CurrentCommandId;

            // New items start selected, so Copy includes them until ClearSelectedItems runs.
            var item = new StatusHistoryItemViewModel(e, GetWindowForStatusEvent(e)) { Selected = true };
            Items.Add(item);

            if (UserSettings.Default.StatusMessageLimit > 0)
            {
                while (Items.Count > UserSettings.Default.StatusMessageLimit)
                {
                    Items.RemoveAt(0);
                }
            }

            RefreshLastVisibleItem();
            this.history.OnUpdate(null,UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
            History.Update();

            // True for non-command events and for command events whose notification is Toast or
            // FlyOuts; only these can raise the balloon.
            bool doNotNotifyUser = commandEvent == null ||
                                   (commandEvent.Notification == CommandStatusEventArgs.NotificationType.Toast ||
                                    commandEvent.Notification == CommandStatusEventArgs.NotificationType.FlyOuts);

            bool showBalloon;
            // When embedded, the balloon also needs the host window to exist, be visible, be
            // marked visible by FullEmbedding and hold focus.
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                bool windowVisible = ApplicationHelper.Instance.EmbeddedWindow != null 
                                     && ApplicationHelper.Instance.EmbeddedWindow.Visible
                                     && FullEmbedding.EmbeddedWindowVisible
                                     && ApplicationHelper.Instance.EmbeddedWindow.ContainsFocus;

                showBalloon = UserSettings.Default.ShowStatusBarBalloonPopup 
                                  && windowVisible
                                  && doNotNotifyUser;
            }
            else
            {
                showBalloon = UserSettings.Default.ShowStatusBarBalloonPopup
                              && doNotNotifyUser;
            }
            // As in DynamicStatus_Changed, switching off before on makes the hint show again even
            // if it was already showing.
            if (showBalloon && !string.IsNullOrEmpty(History.Hint))
            {
                History.ShowHint = false;
                History.ShowHint = true;
            }
            else
            {
                History.ShowHint = false;
            }
        }

        /// <summary>
        /// _ItemSelected becomes true even when item is null or of another type. For history items,
        /// a stored click action runs first; then the item's remaining status objects become the
        /// selection in the context that holds them.
        /// </summary>
        public void Select(IStatusHistoryItemViewModel item)
        {
            _ItemSelected = true;
            if (item is IDynamicStatusItemViewModel)
            {
                DynamicStatus.Select(item as IDynamicStatusItemViewModel, this.zoomSelect);
                return;
            }

            // Anything that is not dynamic is taken to be a StatusHistoryItemViewModel. Null or any
            // other type selects nothing.
            var historyItem = item as StatusHistoryItemViewModel;
            if (historyItem == null)
                return;
            if (historyItem.Status?.Task != null)
            {
                historyItem.Status.Task.Invoke();
            }

            if (historyItem.Status is CommandStatusEventArgs commandEvent && commandEvent.StatusObjects?.Any() == true)
            {
                // Null and deleted objects are dropped before the context lookup. If no context
                // holds the rest, nothing is selected and no zoom runs.
                var evaluations = commandEvent.StatusObjects.Where(obj => obj != null && !obj.IsDeleted).ToList();
                var context = NativeContextHelper.GetContext<IInteractionContext, IEvaluation>(
                    InteractionWindow.ActiveWindow.RootContext,
                    evaluations);
                if (context != null)
                {
                    // SetFlag turns on SetSelectionCommand.SuspendValidation only for the span of
                    // this assignment.
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    {
                        context.Selection = evaluations;
                    }

                    if (this.zoomSelect)
                    {
                        UICommandManager.Instance.ExecuteUICommand("ZoomExtents");
                    }
                }
            }
        }

        /// <summary>
        /// Each preview stops and disposes the previous timer before creating a new one, so only
        /// one item flashes at a time. The timer gets 3 when AnimateFullPull is set, otherwise 1.
        /// </summary>
        public void Preview(IStatusHistoryItemViewModel item)
        {
            _ItemSelected = true;
            if (item is IDynamicStatusItemViewModel)
            {
                DynamicStatus.Preview(item as IDynamicStatusItemViewModel);
                return;
            }

            if (previewTimer != null)
            {
                if (previewTimer.IsAnimating) { previewTimer.Stop(); }
                previewTimer.Dispose();
            }
            previewTimer = new FlashTimer(UserSettings.Default.AnimateFullPull ? (short)3 : (short)1);
            previewTimer.Flash += previewTimer_Flash;
            previewTimer.Tag = item as StatusHistoryItemViewModel;
            previewTimer.Start();
        }

        private void previewTimer_Flash(object sender, FlashTimerEventArgs e)
        {
            var item = (sender as FlashTimer).Tag as StatusHistoryItemViewModel;
            // Once the user has deselected its item, only the off phase runs, clearing the highlight.
            if (!item.Selected && e.FlashOn) { return; }

            // On phases highlight the item's remaining objects, red for errors and green
            // otherwise. Off phases reset the colour to Empty and clear the highlight.
            if (item.Status is CommandStatusEventArgs commandEvent && commandEvent.StatusObjects?.Any() == true)
            {
                var evaluations = commandEvent.StatusObjects.Where(obj => obj != null && !obj.IsDeleted).ToList();
                if (evaluations.Any())
                {
                    var context = NativeContextHelper.GetContext<IInteractionContext, IEvaluation>(
                        InteractionWindow.ActiveWindow.RootContext,
                        evaluations);
                    if (context != null)
                    {
                        var error = item.Type == StatusHistoryItemType.Error;
                        var errorColor = Color.Red;
                        var successColor = Color.Green;
                        GraphicsScene.HighlightColor = e.FlashOn ? (error ? errorColor : successColor) : Color.Empty;
                        context.Highlight = e.FlashOn ? evaluations : (ICollection<IEvaluation>)Collections.EmptyCollection<IEvaluation>.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Base disposal runs first; watchView is released only on explicit disposal, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                this.watchView.Dispose();
                this.watchView = null;
            }
        }

        /// <summary>
        /// Deselects every item, including hidden ones, and disables Copy.
        /// </summary>
        public void ClearSelectedItems()
        {
            foreach (var item in Items)
            {
                item.Selected = false;
            }

            _ItemSelected = false;
        }

        /// <summary>
        /// Id of the last command whose status was recorded. HandleCommandStatus compares it with
        /// the session's current id to keep one message per command.
        /// </summary>
        private volatile int lastCommandStatusCommandId;
    }
}
