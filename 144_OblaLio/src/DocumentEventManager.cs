/*
 * Keeps one DocumentObjectTracker and one CustomPropertyTracker per document, whose snapshots
 * serve as baselines, and turns the difference since the last snapshot into DocumentChanged and
 * CustomPropertiesChanged events. Baselines are created when a handler is added and re-taken when
 * a document completes. After a committed command that added an undo step or finished a
 * changed-note edit, each document reachable from the active window's root part is compared with
 * its baseline. Trackers of a removed document are dropped, and a whole dictionary is cleared once
 * its event has no handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.SessionCore;
using OblaLio.Core;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio.Scripting;
using CommandSTUpdateEventArgs = OblaLio.SessionCore.CommandSTUpdateEventArgs;

namespace OblaLio
{
    /// <summary>
    /// Tracks document object and custom property changes and raises the corresponding document events.
    /// </summary>
    internal class DocumentEventManager : Disposable
    {
        /// <summary>
        /// One tracker per document; the tracker holds the last snapshot, so it must persist
        /// between commands for the next comparison to report only later changes.
        /// </summary>
        readonly Dictionary<IDocument, DocumentObjectTracker> objTrackers =
            new Dictionary<IDocument, DocumentObjectTracker>();

        readonly Dictionary<IDocument, CustomPropertyTracker> propTrackers =
            new Dictionary<IDocument, CustomPropertyTracker>();

        #region events

        // ReSharper disable InconsistentNaming
        private void Document_CustomPropertiesChangedAdded(object sender, EventArgs e)
        // ReSharper restore InconsistentNaming
        {
            foreach (IDocument doc in DocManager.Instance.Documents)
                SetBaseline(doc, false);
        }

        // ReSharper disable InconsistentNaming
        private void Document_DocumentChangedAdded(object sender, EventArgs e)
        // ReSharper restore InconsistentNaming
        {
            foreach (IDocument doc in DocManager.Instance.Documents)
                SetBaseline(doc, false);
        }

        /// <summary>
        /// Creates and primes a missing tracker for each event kind that has handlers; an existing
        /// tracker is re-snapshotted only when forceInitialize is true. For example, a document
        /// with five custom properties gets a tracker already holding all five, so the next
        /// comparison reports none of them as added.
        /// </summary>
        void SetBaseline(IDocument doc, bool forceInitialize)
        {
            if (Document.AnyDocumentChangedHandlers)
            {
                DocumentObjectTracker baseline;
                if (!objTrackers.TryGetValue(doc, out baseline))
                {
                    baseline = new DocumentObjectTracker(doc);
                    baseline.Initialize();
                    objTrackers.Add(doc, baseline);
                }
                else
                {
                    if (forceInitialize)
                        baseline.Initialize();
                }
            }
            if (Document.AnyCustomPropertiesChangedHandlers)
            {
                CustomPropertyTracker baseline;
                if (!propTrackers.TryGetValue(doc, out baseline))
                {
                    baseline = new CustomPropertyTracker(doc);
                    baseline.Initialize();
                    propTrackers.Add(doc, baseline);
                }
                else
                {
                    if (forceInitialize)
                        baseline.Initialize();
                }
            }
        }

        /// <summary>
        /// Only an explicit dispose (disposing true) unsubscribes from the session, document and
        /// document manager events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Session.Current.CommandUpdateShareTopology -= Current_UpdateShareTopology;
                Session.Current.CommandCompleted -= Current_CommandCompleted;
                Document.DocumentCompleted -= Document_DocumentCompleted;
                DocManager.DocumentRemoved -= DocManager_DocumentRemoved;
                Document.DocumentChangedAdded -= Document_DocumentChangedAdded;
            }

            base.Dispose(disposing);
        }

        // ReSharper disable once InconsistentNaming
        private void Document_DocumentCompleted(object sender, SubjectEventArgs<IDocument> e)
        {
            if (!Document.AnyDocumentChangedHandlers && !Document.AnyCustomPropertiesChangedHandlers)
                return;

            // Forced re-initialization folds every change made before completion into the
            // baseline, so those objects and properties are not reported later.
            SetBaseline(e.Subject, true);
        }

        // ReSharper disable once InconsistentNaming
        private void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            if (!Document.AnyDocumentChangedHandlers && !Document.AnyCustomPropertiesChangedHandlers)
                return;

            // Dictionary.Remove returns false for a document without a tracker; a null subject
            // would make it throw ArgumentNullException, which is swallowed here.
            try
            {
                // Both the object tracker and the property tracker for a removed document are
                // dropped.
                objTrackers.Remove(e.Subject);
                propTrackers.Remove(e.Subject);
            }
            catch (Exception)
            {
                // do nothing intentionally
            }
        }

        /// <summary>
        /// Null when no interaction window is active.
        /// </summary>
        private IDocument CurrentDocument
        {
            get
            {
                var iw = InteractionWindow.ActiveWindow;
                return iw?.Document;
            }
        }

        // ReSharper disable once InconsistentNaming
        private void Current_UpdateShareTopology(object sender, CommandSTUpdateEventArgs e)
        {
            if (e.Document == null)
                return;
            ShareTopologyHelper.UpdateShareTopologyData(e.Document);
        }

        // ReSharper disable once InconsistentNaming
        private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            var doneWithChangedNote = false;
            var changedNotes = new List<INote>();

            // A note edit counts as a change even without an undo step, and its notes are added to
            // the changed list of the active document.
            if (sender is Session session)
            {
                if (session.CommittedCommand is EditNoteCommand eNC)
                {
                    doneWithChangedNote = eNC.DoneWithChangedNote;

                    if (doneWithChangedNote)
                    {
                        changedNotes.AddRange(eNC.ChangedNotes);
                    }
                }
            }

            // Commands without an undo step or a changed-note edit leave the baselines untouched,
            // so their changes show up with the next command that qualifies.
            if (!e.UndoStepAdded && !doneWithChangedNote)
                return;

            if (InteractionWindow.ActiveWindow == null)
                return;

            if (Document.AnyDocumentChangedHandlers)
            {
                var doc = CurrentDocument;

                // Returning here also skips the custom property check below.
                if (doc == null)
                    return;

                var rootPart = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
                // A HashSet, so a document shared by several part masters is compared only once.
                var allDocuments = GetAllDocuments(rootPart);

                foreach (var docPart in allDocuments)
                {
                    // Unlike the property tracker below, a new object tracker is not primed with
                    // Initialize, so its first GetChanges reports every tracked object as added.
                    if (!objTrackers.TryGetValue(docPart, out var baseline))
                    {
                        baseline = new DocumentObjectTracker(docPart);
                        objTrackers.Add(docPart, baseline);
                    }

                    var tickCount = SwissClock.SecondsTick;

                    ObjectList added = new ObjectList();
                    ObjectList deleted = new ObjectList();
                    ObjectList changed = new ObjectList();
                    baseline.GetChanges(added, deleted, changed);

                    // Notes from the note edit go only into the active document's changed list.
                    if (changedNotes.Any() && docPart == doc)
                    {
                        changed.AddRange(changedNotes);
                    }

                    // Checked per document, so one command can raise several DocumentChanged
                    // events, one for each document with a non-empty list.
                    if (added.Any() || deleted.Any() || changed.Any())
                    {
                        Document.OnDocumentChanged(new DocumentChangedEventArgs(docPart, added, deleted, changed));
                    }
                }
            }
            else
            {
                // With no handlers, all object snapshots are dropped; a later handler gets fresh
                // baselines through SetBaseline.
                objTrackers.Clear();
            }

            if (Document.AnyCustomPropertiesChangedHandlers)
            {
                var doc = CurrentDocument;

                if (doc == null)
                    return;

                // Only the active document's custom properties are compared, not those of other
                // documents under the root part.
                if (!propTrackers.TryGetValue(doc, out var baseline))
                {
                    // A new tracker is initialized so existing properties are not reported as
                    // added.
                    baseline = new CustomPropertyTracker(doc);
                    baseline.Initialize();
                    propTrackers.Add(doc, baseline);
                }

                var tickCount = Environment.TickCount;
                PropertyList added = new PropertyList();
                PropertyList deleted = new PropertyList();
                PropertyList changed = new PropertyList();
                baseline.GetChanges(added, deleted, changed);

                if (added.Any() || deleted.Any() || changed.Any())
                {
                    Document.OnCustomPropertiesChanged(new PropertiesChangedEventArgs(doc, added, deleted, changed));
                }
            }
            else
            {
                // With no handlers, all property snapshots are dropped.
                propTrackers.Clear();
            }
        }

        /// <summary>
        /// Collects the document of each part master under rootPart; a null root yields an empty
        /// set, so no DocumentChanged event is raised.
        /// </summary>
        private HashSet<IDocument> GetAllDocuments(IPart rootPart)
        {
            HashSet<IDocument> projectDocuments = new HashSet<IDocument>();

            if (rootPart == null)
                return projectDocuments;

            foreach (var part in rootPart.WalkPartMasters)
            {
                projectDocuments.Add(part.Context.Document);
            }

            return projectDocuments;
        }

        #endregion
    }
}
