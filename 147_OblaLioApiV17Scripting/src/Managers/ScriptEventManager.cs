/*
 * Runs a script callback through the host's command flow when either a command finishes with a
 * change to a member of a named group, or the selection changes, in the window that was active
 * when the manager was created. Only one manager exists at a time: CreateSingleInstance builds it
 * on the main thread, which also restarts the shared object trackers on the active document, and
 * Delete disposes and clears it. EventType and Enabled together decide which events are
 * subscribed, so a caller sets GroupName, SetCallback and EventType and then sets Enabled to true.
 * Closing the captured window deletes the instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.UserInterface;
using System.Collections.Generic;
using OblaLio.Api.V17.Scripting;

namespace OblaLio.Api.V17.Scripting.Managers
{
  public class ScriptEventManager : IDisposable
  {
    /// <summary>
    /// Picks the single event source that Enabled subscribes to: command completion or selection
    /// change.
    /// </summary>
    public enum ScriptEventType
    {
      OnDocObjectUpdate,
      OnSelectionChanged,
    }

    /// <summary>
    /// Variable to hold the instance once it is created
    /// Since we can only have a single script event manager, we need to delete before creating a new one
    /// </summary>
    private static ScriptEventManager instance;

    /// <summary>
    /// Interface for interacting with the user of the application.
    /// </summary>
    private IInteractionWindow activeWindow = null;

    /// <summary>
    /// Tracks whether the script event manager is currently enabled
    /// </summary>
    private bool enabled = false;
    public ScriptEventType EventType
    {
      set
      {
        bool wasEnabled = Enabled;
        // The handler for the old type is removed first, because the setter unsubscribes only by
        // the current EventType.
        if (wasEnabled)
          Enabled = false;
        _eventType = value;
        // Re-assigning Enabled subscribes for the new type.
        if (wasEnabled)
          Enabled = true; // reset things back.
      }
      get
      {
        return _eventType;
      }
    }

    private ScriptEventType _eventType;

    /// <summary>
    /// Private, so instances come only from CreateSingleInstance; trackers are started on the
    /// active document before the window is captured, and the manager begins disabled in
    /// OnDocObjectUpdate mode.
    /// </summary>
    private ScriptEventManager()
    {
      ScriptManagerObjectTrackerHelper.ScriptManagerStartObjectTrackers(InteractionWindow.ActiveWindow.Document);
      activeWindow = InteractionWindow.ActiveWindow;
      Enabled = false;
      this._eventType = ScriptEventType.OnDocObjectUpdate;
    }

    /// <summary>
    /// Unsubscribes all three handlers whatever EventType is, and leaves the enabled flag
    /// unchanged.
    /// </summary>
    public void Dispose()
    {
      if (activeWindow != null && activeWindow.Session != null)
      {
        activeWindow.Session.CommandCompleted -= Current_CommandCompleted;
        activeWindow.SelectionChanged -= Selection_Changed;
        activeWindow.Disposed -= WindowGone;
      }
    }

    /// <summary>
    /// Creates the single instance of the script event manager and returns it
    /// </summary>
    public static ScriptEventManager CreateSingleInstance
    {
      get
      {
        // Creation happens inside the main-thread call; a second request returns the existing
        // instance unchanged, with its original window, group and callback.
        return ScriptHelper.ExecuteScriptOnMainThread(() =>
        {
          if (instance == null)
          {
            instance = new ScriptEventManager();
          }

          return instance;
        });
      }
    }

    /// <summary>
    /// Acts on the static instance, not necessarily on this object, and returns true whether or not
    /// an instance existed.
    /// </summary>
    public bool Delete()
    {
      return ScriptHelper.ExecuteScriptOnMainThread(() =>
      {
        if (instance != null)
        {
          instance.Dispose();
          instance = null;
        }
        return true;
      });
    }


    public ICollection<IDocObject> Items
    {
      get
      {
        return ScriptHelper.ExecuteScriptOnMainThread(() =>
        {
          // Finds group members through the selection itself: the current selection is saved,
          // cleared, filled by SelectByGroup with GroupName, read back and then restored, so the
          // user's selection ends as it started. With no active window or context the result is an
          // empty collection.
          ICollection<IDocObject> curSelection = new Collection<IDocObject>();
          if (Window.ActiveWindow != null && Window.ActiveWindow.ActiveContext != null)
          {
            ICollection<IDocObject> currentSelection = Window.ActiveWindow.ActiveContext.Selection;
            Window.ActiveWindow.ActiveContext.Selection = new Collection<IDocObject>();

            Window.ActiveWindow.ActiveContext.SelectByGroup(new[] { GroupName });
            curSelection = Window.ActiveWindow.ActiveContext.Selection;
            Window.ActiveWindow.ActiveContext.Selection = currentSelection;
          }

          return curSelection;
        });
      }
    }

    /// <summary>
    /// Determines which obejcts end up in the Items array
    /// </summary>
    public string GroupName { get; set; }

    /// <summary>
    /// Subscribes or unsubscribes by the current EventType, and Disposed is hooked in both modes so
    /// a closed window removes the instance. When activeWindow or its Session is null, only the
    /// flag changes.
    /// </summary>
    public bool Enabled
    {
      set
      {

        if (value)
        {
          if (activeWindow != null && activeWindow.Session != null)
          {
            if (EventType == ScriptEventType.OnDocObjectUpdate)
              activeWindow.Session.CommandCompleted += Current_CommandCompleted;

            if (EventType == ScriptEventType.OnSelectionChanged)
              activeWindow.SelectionChanged += Selection_Changed;

            activeWindow.Disposed += WindowGone;
          }
        }
        else
        {
          if (activeWindow != null && activeWindow.Session != null)
          {
            if (EventType == ScriptEventType.OnDocObjectUpdate)
              activeWindow.Session.CommandCompleted -= Current_CommandCompleted;

            if (EventType == ScriptEventType.OnSelectionChanged)
              activeWindow.SelectionChanged -= Selection_Changed;

            activeWindow.Disposed -= WindowGone;
          }
        }

        enabled = value;
      }
      get
      {
        return enabled;
      }
    }

    /// <summary>
    /// Callback run by both event handlers; while null, events still arrive but nothing runs.
    /// </summary>
    private Action funcCall;
    public void SetCallback(Action incoming)
    {
      this.funcCall = incoming;
    }

    private void WindowGone(object sender, EventArgs e)
    {
      // Only the window captured at creation triggers Delete.
      IInteractionWindow incomingWindow = (IInteractionWindow)sender;
      if (incomingWindow == activeWindow)
        this.Delete();
    }

    private void Selection_Changed(object sender, SelectionEventArgs e)
    {
      // Fires only when something is selected and the active tool is a selection tool; the
      // callback is wrapped in a ScriptEvent command and a WriteBlock task, and funcCall is read
      // when the task runs, not when the event arrives.
      if (Window.ActiveWindow.ActiveContext.Selection.Count > 0 && InteractionWindow.ActiveWindow.ActiveTool is ISelectionTool)
      {
        var ourSession = OblaLio.UserInterface.Session.Current;
        ourSession.ExecuteCommand("ScriptEvent", new OblaLio.Task(delegate
        {
          WriteBlock.ExecuteTask("ScriptEventInner", delegate
          {
            if (funcCall != null)
              funcCall();
          });
        }));
      }
    }

    private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
    {
      // Requires the manager to be enabled and the captured window to still be the active one, so
      // commands in other windows are ignored.
      if (Enabled && Window.ActiveWindow != null && this.activeWindow == InteractionWindow.ActiveWindow)
      {
        var evaluationChanges = ScriptManagerObjectTrackerHelper.ScriptManagerGetChangedEvaluationsFromTracker();
        if (evaluationChanges.Changed.Count > 0)
        {
          // The callback runs once per command, for the first changed group member found.
          foreach (var docObj in Items)
          {
            // Each item is unwrapped and mapped to its master evaluation so it can be compared
            // with the tracker's changed evaluations; for example, if the second of three group
            // items changed, the callback is queued once and the loop stops.
            var eval = Occurrence.GetMaster<IEvaluation>(WrapperHelper.RemoveWrapper(docObj));
            if (evaluationChanges.Changed.Contains(eval))
            {
              if (funcCall != null)
              {
                var ourSession = OblaLio.UserInterface.Session.Current;
                ourSession.ExecuteCommand("ScriptEvent", new OblaLio.Task(delegate
                {
                  WriteBlock.ExecuteTask("ScriptEventInner", delegate
                  {
                    if (funcCall != null)
                      funcCall();
                  });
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
