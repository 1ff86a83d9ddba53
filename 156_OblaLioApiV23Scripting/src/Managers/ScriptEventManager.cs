/*
 * Runs a script callback in one of two cases: when a completed command changed the master
 * evaluations behind a named group's objects, or when the selection changes under a selection
 * tool. A single shared instance is created on demand; its constructor starts the shared object
 * trackers on the active document and captures the active window. Enabled attaches that window's
 * handler for the current EventType. The callback set by SetCallback runs inside a "ScriptEvent"
 * command with an inner write task, and closing the captured window unhooks the manager and, for
 * the shared instance, clears it.
 */
using System;
using OblaLio.Api.V23;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Api.V23.Scripting.Selection;


namespace OblaLio.Api.V23.Scripting.Managers
{
    using Session = OblaLio.UserInterface.Session;
    public class ScriptEventManager : IDisposable
    {
        public enum ScriptEventType
        {
            OnDocObjectUpdate,
            OnSelectionChanged
        }

        #region Public Interface 

        public ScriptEventType EventType
        {
            get => this._eventType;
            set
            {
                bool wasEnabled = this.Enabled;
                // The handler for the old type is removed first, because the setter unsubscribes
                // only by the current EventType.
                if (wasEnabled)
                    this.Enabled = false;
                this._eventType = value;
                // Setting Enabled again subscribes for the new event type.
                if (wasEnabled)
                    this.Enabled = true;
            }
        }

        /// <summary>
        /// Private, so instances come only from CreateSingleInstance; every construction restarts
        /// the shared trackers and replaces any earlier ones, and it leaves the manager disabled
        /// with no handlers attached.
        /// </summary>
        private ScriptEventManager()
        {
            ScriptManagerObjectTrackerHelper.ScriptManagerStartObjectTrackers(InteractionWindow.ActiveWindow.Document);
            this.activeWindow = InteractionWindow.ActiveWindow;
            this.Enabled = false;
            this._eventType = ScriptEventType.OnDocObjectUpdate;
        }

        /// <summary>
        /// Detaches all three handlers whatever EventType is, but leaves the enabled flag as it
        /// was.
        /// </summary>
        public void Dispose()
        {
            if (this.activeWindow != null && this.activeWindow.Session != null)
            {
                ((SessionCore.ISessionCore)this.activeWindow.Session).CommandCompleted -= this.Current_CommandCompleted;
                this.activeWindow.SelectionChanged -= this.Selection_Changed;
                this.activeWindow.Disposed -= this.WindowGone;
            }
        }

        /// <summary>
        /// Repeated reads return the same object until Delete clears it; the null check and the
        /// creation both run inside ScriptHelper.ExecuteAllOnMainThread.
        /// </summary>
        public static ScriptEventManager CreateSingleInstance
        {
            get { return ScriptHelper.ExecuteAllOnMainThread(() => { if (instance == null) { instance = new ScriptEventManager(); } return instance; }); }
        }

        /// <summary>
        /// Acts on the shared instance, not necessarily on this object, and returns true even when
        /// there was nothing to delete.
        /// </summary>
        public bool Delete()
        {
            return ScriptHelper.ExecuteAllOnMainThread(() => { if (instance != null) { instance.Dispose(); instance = null; } return true; });
        }

        /// <summary>
        /// Finds the members of GroupName by borrowing the context selection. It saves the
        /// selection, clears it, selects by group, reads the result and restores the saved
        /// selection in finally, so the user's selection survives a throw. With no active window or
        /// context the result is an empty collection.
        /// </summary>
        public ICollection<IDocObject> Items
        {
            get
            {
                return ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    ICollection<IDocObject> docObjs = new Collection<IDocObject>();
                    if (Window.ActiveWindow != null && Window.ActiveWindow.ActiveContext != null)
                    {
                        var selection = Window.ActiveWindow.ActiveContext.Selection;
                        Window.ActiveWindow.ActiveContext.Selection = new Collection<IDocObject>();
                        try
                        {
                            Window.ActiveWindow.ActiveContext.SelectByGroup(new string[] { this.GroupName });
                            docObjs = Window.ActiveWindow.ActiveContext.Selection;
                        }
                        finally
                        {
                            Window.ActiveWindow.ActiveContext.Selection = selection;
                        }
                    }
                    return docObjs;
                });
            }
        }

        public string GroupName { get; set; }
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (value)
                {
                    // With no captured window or session nothing is subscribed, yet enabled is
                    // still set to the requested value. Handlers are removed before they are
                    // added, so setting true twice still leaves a single subscription.
                    if (this.activeWindow != null && this.activeWindow.Session != null)
                    {
                        ((SessionCore.ISessionCore)this.activeWindow.Session).CommandCompleted -= this.Current_CommandCompleted;
                        this.activeWindow.SelectionChanged -= this.Selection_Changed;
                        this.activeWindow.Disposed -= this.WindowGone;

                        if (this.EventType == ScriptEventType.OnDocObjectUpdate)
                            ((SessionCore.ISessionCore)this.activeWindow.Session).CommandCompleted += this.Current_CommandCompleted;

                        if (this.EventType == ScriptEventType.OnSelectionChanged)
                            this.activeWindow.SelectionChanged += this.Selection_Changed;
                        this.activeWindow.Disposed += this.WindowGone;
                    }
                }
                else if (this.activeWindow != null && this.activeWindow.Session != null)
                {
                    // Removal is against the window captured at construction, the one subscribed
                    // to.
                    if (this.EventType == ScriptEventType.OnDocObjectUpdate)
                        ((SessionCore.ISessionCore)this.activeWindow.Session).CommandCompleted -= this.Current_CommandCompleted;

                    if (this.EventType == ScriptEventType.OnSelectionChanged)
                        this.activeWindow.SelectionChanged -= this.Selection_Changed;
                    this.activeWindow.Disposed -= this.WindowGone;
                }
                this.enabled = value;
            }
        }

        /// <summary>
        /// Replaces any earlier callback; a null callback makes both handlers skip the call.
        /// </summary>
        public void SetCallback(Action incoming)
        {
            this.funcCall = incoming;
        }

        #endregion Public Interface 

        #region Private members 
        private static ScriptEventManager instance = null;
        private IInteractionWindow activeWindow;
        private bool enabled;
        private Action funcCall;
        private ScriptEventType _eventType;
        #endregion

        #region Event Handlers 
        /// <summary>
        /// Acts only when the closing window is the captured one. The shared instance goes through
        /// Delete, so the static reference is cleared as well; any other instance just unhooks its
        /// handlers.
        /// </summary>
        private void WindowGone(object sender, EventArgs e)
        {
            if ((IInteractionWindow)sender == this.activeWindow)
            {
                if (instance == this)
                    this.Delete();
                else
                    this.Dispose();
            }
        }

        private void Selection_Changed(object sender, SelectionEventArgs e)
        {
            // Fires only while something is selected and the active tool is an ISelectionTool, so
            // clearing the selection does not run the callback.
            if (Window.ActiveWindow.ActiveContext.Selection.Count > 0 && InteractionWindow.ActiveWindow.ActiveTool is ISelectionTool)
            {
                // The callback is wrapped in a "ScriptEvent" command holding a "ScriptEventInner"
                // write task, the same wrapping the command-completed handler uses.
                Session.Current.ExecuteCommand("ScriptEvent", () =>
                {
                    WriteBlock.ExecuteTask("ScriptEventInner", () =>
                    {
                        this.funcCall?.Invoke();
                    });
                });
            }
        }

        private void Current_CommandCompleted(object sender, OblaLio.CommandCommittedEventArgs e)
        {

            // Commands are ignored while the manager is disabled, when there is no active window,
            // or when the active window is not the one captured at construction.
            if (this.Enabled && Window.ActiveWindow != null)
            {
                if (this.activeWindow == InteractionWindow.ActiveWindow)
                {
                    // Changed evaluations are read from the shared tracker on every qualifying
                    // command. Only Changed is checked, so an added or deleted evaluation on its
                    // own does not run the callback.
                    ScriptManagerEvaluationChanges<OblaLio.IEvaluation> evalChanges = ScriptManagerObjectTrackerHelper.ScriptManagerGetChangedEvaluationsFromTracker();
                    if (evalChanges.Changed.Count > 0)
                    {
                        // Each group member is unwrapped and mapped to its master evaluation, so
                        // an occurrence counts when its master changed. The loop breaks at the
                        // first match, so the callback runs at most once per command. Example:
                        // with three members whose second and third masters changed, it runs once,
                        // on reaching the second.
                        foreach (var docObj in this.Items)
                        {
                            OblaLio.IEvaluation eval = Occurrence.GetMaster<OblaLio.IEvaluation>(docObj.RemoveWrapper());
                            if (evalChanges.Changed.Contains(eval))
                            {
                                if (funcCall != null)
                                {
                                    Session.Current.ExecuteCommand("ScriptEvent", () =>
                                    {
                                        WriteBlock.ExecuteTask("ScriptEventInner", () =>
                                        {
                                            this.funcCall?.Invoke();
                                        });
                                    });
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
