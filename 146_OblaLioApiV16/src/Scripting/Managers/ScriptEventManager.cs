namespace OblaLio.Api.V16.Scripting.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Calls a script callback when members of a selection group change.
    /// </summary>
    public class ScriptEventManager : IDisposable
    {
        /// <summary>
        /// The window is captured once at construction, so events are acted on only while that same
        /// window is active.
        /// </summary>
        private OblaLio.UserInterface.IInteractionWindow myCurrentWindow;
        private bool enabled;

        /// <summary>
        /// One instance per process; it is created and cleared only inside main-thread calls, which
        /// keeps the checks and assignments from racing.
        /// </summary>
        private static ScriptEventManager instance;

        /// <summary>
        /// The function of the callback to call when the event triggers.
        /// </summary>
        private Action funcCall;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptEventManager" /> class.
        /// </summary>
        private ScriptEventManager()
        {
            // Need to start any trackers we want here
            ScriptManagerObjectTrackerHelper.ScriptManagerStartObjectTrackers(((OblaLio.UserInterface.IHostWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow).Document);

            // Get a reference to the current window
            this.myCurrentWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;

            // We're off by default
            this.Enabled = false;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // This part had to be added for preventing crashes
            if (this.myCurrentWindow != null &&
                ((OblaLio.UserInterface.IHostWindow)this.myCurrentWindow).Session != null)
            {
                ((OblaLio.SessionCore.ISessionCore)((OblaLio.UserInterface.IHostWindow)this.myCurrentWindow).Session).CommandCompleted -= new EventHandler<OblaLio.CommandCommittedEventArgs>(this.Current_CommandCompleted);

                // Unhook from disposed
                ((OblaLio.INotifyDisposed)this.myCurrentWindow).Disposed -= new EventHandler(this.WindowGone);
            }
        }

        /// <summary>
        /// Gets the single instance of the event manager.
        /// </summary>
        /// <value>The create single instance.</value>
        public static ScriptEventManager CreateSingleInstance
        {
            // The constructor reads the active window, so a null active window at first access
            // fails here rather than returning null.
            get
            {
                return OblaLio.UserInterface.ScriptHelper.ExecuteScriptOnMainThread(
                    () =>
                    {
                        // The trackers start only when the instance is first built; later reads
                        // reuse them and their accumulated change state.
                        if (ScriptEventManager.instance == null)
                        {
                            ScriptEventManager.instance = new ScriptEventManager();
                        }

                        return ScriptEventManager.instance;
                    });
            }
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        /// <returns>True if the manager is deleted, false otherwise.</returns>
        public bool Delete()
        {
            // Always returns true, whether or not there was an instance to clear.
            return OblaLio.UserInterface.ScriptHelper.ExecuteScriptOnMainThread(
                () =>
                {
                    if (ScriptEventManager.instance != null)
                    {
                        // Dispose runs before the field is cleared so the handlers are removed
                        // while the instance is still reachable.
                        ScriptEventManager.instance.Dispose();
                        ScriptEventManager.instance = null;
                    }

                    return true;
                });
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <value>The group items.</value>
        public ICollection<IDocObject> Items
        {
            get
            {
                // The group is read by swapping the live selection, which must happen on the main
                // thread.
                return OblaLio.UserInterface.ScriptHelper.ExecuteScriptOnMainThread(
                    () =>
                    {
                        // Stays empty when there is no active window or context, so callers loop
                        // over nothing.
                        ICollection<IDocObject> returnValue = new Collection<IDocObject>();

                        if (Window.ActiveWindow != null)
                        {
                            if (Window.ActiveWindow.ActiveContext != null)
                            {
                                ICollection<IDocObject> previousSelected = Window.ActiveWindow.ActiveContext.Selection;

                                // Clearing first keeps SelectByGroup from adding to whatever the
                                // user already had selected.
                                Window.ActiveWindow.ActiveContext.Selection = new Collection<IDocObject>();
                                try
                                {
                                    Window.ActiveWindow.ActiveContext.SelectByGroup(new[] { this.GroupName });
                                    returnValue = Window.ActiveWindow.ActiveContext.Selection;
                                }
                                finally
                                {
                                    // The user's selection is put back after the group members are
                                    // copied out, even if selecting the group fails.
                                    Window.ActiveWindow.ActiveContext.Selection = previousSelected;
                                }
                            }
                        }

                        return returnValue;
                    });
            }
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ScriptEventManager" /> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            // Handlers are removed before they are added, so setting true twice still leaves a
            // single subscription.
            set
            {
                if (value)
                {
                    if (this.myCurrentWindow != null &&
                        ((OblaLio.UserInterface.IHostWindow)this.myCurrentWindow).Session != null)
                    {
                        ((OblaLio.SessionCore.ISessionCore)((OblaLio.UserInterface.IHostWindow)this.myCurrentWindow).Session).CommandCompleted -= new EventHandler<OblaLio.CommandCommittedEventArgs>(this.Current_CommandCompleted);
                        ((OblaLio.INotifyDisposed)this.myCurrentWindow).Disposed -= new EventHandler(this.WindowGone);
                        ((OblaLio.SessionCore.ISessionCore)((OblaLio.UserInterface.IHostWindow)this.myCurrentWindow).Session).CommandCompleted += new EventHandler<OblaLio.CommandCommittedEventArgs>(this.Current_CommandCompleted);
                        ((OblaLio.INotifyDisposed)this.myCurrentWindow).Disposed += new EventHandler(this.WindowGone);
                    }
                }
                else
                {
                    // Removal is against the window captured at construction, the one subscribed
                    // to; the flag is still updated either way.
                    if (this.myCurrentWindow != null &&
                        ((OblaLio.UserInterface.IHostWindow)this.myCurrentWindow).Session != null)
                    {
                        ((OblaLio.SessionCore.ISessionCore)((OblaLio.UserInterface.IHostWindow)this.myCurrentWindow).Session).CommandCompleted -= new EventHandler<OblaLio.CommandCommittedEventArgs>(this.Current_CommandCompleted);
                        ((OblaLio.INotifyDisposed)this.myCurrentWindow).Disposed -= new EventHandler(this.WindowGone);
                    }
                }

                // Set even when no window or session was found, so the flag can read true with no
                // subscription.
                this.enabled = value;
            }
        }

        /// <summary>
        /// Sets the callback.
        /// </summary>
        /// <param name="incoming">The incoming.</param>
        public void SetCallback(object incoming)
        {
            // Keep a reference to the callback passed in
            this.funcCall = incoming as Action;
        }

        /// <summary>
        /// Windows the gone.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void WindowGone(object sender, EventArgs e)
        {
            // Disposal of any other window is ignored; only the window captured at construction
            // tears the manager down.
            if ((OblaLio.UserInterface.IInteractionWindow)sender == this.myCurrentWindow)
            {
                if (ScriptEventManager.instance == this)
                {
                    this.Delete();
                }
                else
                {
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// Handles the CommandCompleted event of the Current control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="OblaLio.CommandCommittedEventArgs" /> instance containing the event data.</param>
        private void Current_CommandCompleted(object sender, OblaLio.CommandCommittedEventArgs e)
        {
            // Guards against an event already queued when the manager was disabled.
            if (this.Enabled)
            {
                if (Window.ActiveWindow != null) // only if we are subscribed to a modeling window
                {
                    // Commands committed in another window are skipped because the group and
                    // trackers belong to the captured window.
                    if (this.myCurrentWindow == OblaLio.UserInterface.InteractionWindow.ActiveWindow)
                    {
                        // Grab the changed set from the object tracker (with filtering if you want)
                        ScriptManagerEvaluationChanges<OblaLio.IEvaluation> evaluationChanges =
                            ScriptManagerObjectTrackerHelper.ScriptManagerGetChangedEvaluationsFromTracker();

                        // Reading the tracker also consumes its pending changes, so this must run
                        // once per command.
                        if (evaluationChanges.Changed.Count > 0)
                        {
                            // Items is read fresh each command, so group membership changes take
                            // effect without resetting anything.
                            foreach (IDocObject epsg in this.Items)
                            {
                                // Get the unwrapped master object
                                OblaLio.IEvaluation changedevaluation = OblaLio.Occurrence.GetMaster<OblaLio.IEvaluation>(WrapperHelper.RemoveWrapper(epsg));

                                // So if we find ourselves in the list
                                if (evaluationChanges.Changed.Contains(changedevaluation))
                                {
                                    // Run the callback
                                    if (this.funcCall != null)
                                    {
                                        // The callback runs inside its own command so its edits
                                        // are committed and undoable, and fires once per update.
                                        OblaLio.UserInterface.Session.Current.ExecuteCommand(
                                            "ScriptEvent",
                                            new OblaLio.Task(
                                                () =>
                                                {
                                                    WriteBlock.ExecuteTask(
                                                        "ScriptEventInner",
                                                        new Task(() =>
                                                        {
                                                            // A callback that was not an Action leaves funcCall
                                                            // null, and then nothing runs at all.
                                                            this.funcCall.Invoke();
                                                        }));
                                                }));
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
