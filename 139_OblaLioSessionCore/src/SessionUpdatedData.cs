/*
 * Gathers, for each finished command, undo or redo, the definitions that each open document
 * reports as changed, and hands batches of these records to subscribers of the static Completed
 * event. The static constructor hooks the core session's Updated event, which opens a record.
 * CompleteSessionUpdatedData closes that record, fills its changed list and undo state id, queues
 * it, and raises Completed once no deferred commands remain. Records queued while handlers run go
 * to a deferred list, which is drained in the same call. Everything is skipped unless
 * ChangedDefinitions.CollectChanges is set, and adding a Completed handler sets it.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Specifies the originator of the <see cref="UpdatedEventHandler"/>.
    /// </summary>
    public enum UpdatedOriginator { Do, Undo, Redo, Commands = Do }
    /// <summary>
    /// Event handler for <see cref="ISessionCore.Updated"/> event.
    /// </summary>
    public delegate void UpdatedEventHandler(object sender, UpdatedEventArgs e);

    public class SessionUpdatedData
    {
        /// <summary>
        /// Closed records waiting for the next Completed raise; null when nothing is queued.
        /// </summary>
        static List<SessionUpdatedData> sessionUpdatedData;
        /// <summary>
        /// Records closed while a Completed raise is running; the loop in
        /// CompleteSessionUpdatedData moves them into sessionUpdatedData.
        /// </summary>
        static List<SessionUpdatedData> deferredSessionUpdatedData;
        /// <summary>
        /// The open record for the command in progress; a new one replaces it only after it is
        /// marked completed or cleared.
        /// </summary>
        static SessionUpdatedData lastCommandUpdatedData;
        /// <summary>
        /// True while Completed handlers run, so nested completions queue into the deferred list
        /// instead of raising again.
        /// </summary>
        static bool inProgress;

        readonly UpdatedOriginator originator;
        readonly OblaLio.Commands.ICommand command;
        bool completed;

        public static event EventHandler Completed
        {
            add
            {
                completedEvent += value;
                ChangedDefinitions.CollectChanges = true;
            }
            remove
            {
                completedEvent -= value;
                // Removing the last handler turns collection off again, because completedEvent
                // becomes null.
                ChangedDefinitions.CollectChanges = completedEvent != null;
            }
        }
        static event EventHandler completedEvent;

        static SessionUpdatedData()
        {
            // Runs once, on first use of the type; Updated events raised before that are not seen.
            SessionCore.CoreInstance.Updated += new OblaLio.SessionCore.UpdatedEventHandler(SessionUpdated);
        }

        SessionUpdatedData(UpdatedOriginator originator, OblaLio.Commands.ICommand command)
        {
            this.originator = originator;
            this.command = command;
        }

        List<IDefinition> changed = new List<IDefinition>();
        static void SessionUpdated(object sender, UpdatedEventArgs e)
        {
            if (!ChangedDefinitions.CollectChanges)
                return;

            // Several Updated events within one command reuse one record and keep the first
            // event's originator and command. For example, two Do updates before completion give
            // one Do record.
            if (lastCommandUpdatedData == null || lastCommandUpdatedData.completed)
                lastCommandUpdatedData = new SessionUpdatedData(e.Originator,
                    SessionCore.CoreInstance.CurrentCommand ?? SessionCore.CoreInstance.CommittedCommand);
        }

        public static void CompleteSessionUpdatedData(bool hasDeferredCommands)
        {
            if (!ChangedDefinitions.CollectChanges)
                return;

            if (lastCommandUpdatedData != null)
            {
                lastCommandUpdatedData.completed = true;

                UndoManager undoManager = UndoManagerBase.Instance as UndoManager;
                // The argument passed to GetAndClear is true only for Do records.
                foreach (IDocument doc in DocManager.Instance.Documents)
                    lastCommandUpdatedData.changed.AddRange(doc.ChangedDefinitions.GetAndClear(lastCommandUpdatedData.originator == UpdatedOriginator.Do));
                // For an undo with a pending redo step, the first redo step id is stored; in every
                // other case the current state id is stored.
                if (lastCommandUpdatedData.originator == UpdatedOriginator.Undo && undoManager.RedoStepCount > 0 && undoManager.RedoStepIds.Count > 0)
                    lastCommandUpdatedData.undoStateId = undoManager.RedoStepIds[0]; 
                else
                    lastCommandUpdatedData.undoStateId = undoManager.CurrentStateId;

                if (!inProgress)
                {
                    if (sessionUpdatedData == null)
                        sessionUpdatedData = new List<SessionUpdatedData>();
                    sessionUpdatedData.Add(lastCommandUpdatedData);
                }
                else
                {
                    if (deferredSessionUpdatedData == null)
                        deferredSessionUpdatedData = new List<SessionUpdatedData>();
                    deferredSessionUpdatedData.Add(lastCommandUpdatedData);
                }
                // Clearing it lets the next Updated event open a new record.
                lastCommandUpdatedData = null;
            }

            // If there is a command completed, we can proceed and send updated data
            if (sessionUpdatedData != null && !hasDeferredCommands && !inProgress)
            {
                // Handlers may complete more commands, and because inProgress is set, those
                // records land in deferredSessionUpdatedData.
                try
                {
                    inProgress = true;
                    if (completedEvent != null)
                        completedEvent(sessionUpdatedData, EventArgs.Empty);

                    // We have to check here for additional commands, because the completed event can have added additional ones
                    while (deferredSessionUpdatedData != null)
                    {
                        // Each deferred batch replaces the sent one and is raised on its own, and
                        // the loop repeats until handlers stop adding records.
                        sessionUpdatedData = deferredSessionUpdatedData;
                        deferredSessionUpdatedData = null;
                        if (completedEvent != null)
                            completedEvent(sessionUpdatedData, EventArgs.Empty);
                    }

                    sessionUpdatedData = null;
                }
                finally
                {
                    // Reset even when a handler throws, so later completions can raise again.
                    inProgress = false;
                }
            }
        }

        public UpdatedOriginator Originator { get { return originator; } }
        public OblaLio.Commands.ICommand Command { get { return command; } }
        /// <summary>
        /// Yields the stored definitions one at a time, so callers never get the list itself.
        /// </summary>
        public IEnumerable<IDefinition> Changed
        {
            get
            {
                foreach (IDefinition thisChanged in changed)
                {
                    yield return thisChanged;
                }
            }
        }

        /// <summary>
        /// Stays -1 until CompleteSessionUpdatedData sets it.
        /// </summary>
        int undoStateId = -1;
        public int UndoStateId { get { return undoStateId; } }

        /// <summary>
        /// True only while at least two SessionUpdatedDataBuilding scopes are open at the same
        /// time.
        /// </summary>
        public static bool SessionUpdatedDataBuildingInProgress { get { return recursionLevel > 1; } }
        static int recursionLevel;

        public class SessionUpdatedDataBuilding : Disposable
        {
            public SessionUpdatedDataBuilding()
            {
                ++recursionLevel;
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    // The count stops at zero and never goes negative.
                    if (recursionLevel > 0)
                        --recursionLevel;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
