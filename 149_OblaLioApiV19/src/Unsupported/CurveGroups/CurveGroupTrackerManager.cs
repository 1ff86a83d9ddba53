using System;
using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;
using OblaLio.Api.V19.Modeler;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.SessionCore;
using OblaLio.Commands;
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Unsupported.CurveGroups
{
    /// <summary>
    /// Manager for details regarding changes to human-defined curve groups
    /// </summary>
    /// <remarks>When disposed or when the add-in is unloaded from memory, the CurveGroupManager will break all
    /// object links and loss all saved object data</remarks>
    public class CurveGroupTrackerManager : Disposable
    {
        /// <summary>
        /// One tracker of each kind per document, created lazily on the first edit or at document
        /// completion and dropped when the document closes.
        /// </summary>
        private Dictionary<Document, ObjectTracker> objectTrackers = new Dictionary<Document, ObjectTracker>();
        private Dictionary<Document, GroupTracker> groupTrackers = new Dictionary<Document, GroupTracker>();
        /// <summary>
        /// Initializes an instance of this object, and starts watching for changes to objects within OblaLio documents
        /// </summary>
        public CurveGroupTrackerManager()
        {
            // Subscribing to static events keeps this instance alive until it is disposed, so
            // Dispose must be called to stop tracking.
            OblaLio.Api.V19.Application.SessionChanged += Application_SessionChanged;
            Document.DocumentClosed += Document_DocumentClosed;
            Document.DocumentCompleted += Document_DocumentCompleted;
        }

        /// <summary>
        /// Disposes this object, breaking all object links and losing all saved object data
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Static events are only unhooked on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                OblaLio.Api.V19.Application.SessionChanged -= Application_SessionChanged;
                Document.DocumentClosed -= Document_DocumentClosed;
                Document.DocumentCompleted -= Document_DocumentCompleted;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised when groups are changed
        /// </summary>
        public EventHandler<CurveGroupChangedEventArgs> GroupsChanged;

        /// <summary>
        /// The delegate is read twice, so a handler removed between the check and the call on
        /// another thread could leave it null.
        /// </summary>
        private void OnGroupsChanged(CurveGroupChangedEventArgs e)
        {
            if (GroupsChanged != null)
                GroupsChanged(this, e);
        }

        void Application_SessionChanged(object sender, SessionChangedEventArgs e)
        {
            double functionTime = SwissClock.SecondsTick;

            bool editedNote = false;
            List<INote> changedNotes = new List<INote>();

            // Note editing causes an invalidate to fire before the replay command is committed.
            // all other callbacks like MeasureChanged seem to fire after the command has fully committed
            OblaLio.UserInterface.ISession session = OblaLio.UserInterface.Session.Current;
            // For note edits the undo step may not be reported yet, so the command's changed notes
            // are collected here and the edit is handled even without an undo step.
            if (session != null && session.CommittedCommand is EditNoteCommand)
            {
                // Add the changed notes accounting for edits as well as move/rotate/resize
                EditNoteCommand command = session.CommittedCommand as EditNoteCommand;
                editedNote = command.DoneWithChangedNote;
                if (editedNote)
                {
                    changedNotes.AddRange(Note.Wrap(command.ChangedNotes));
                }
            }

            // Parsed as (!UndoStepAdded && !editedNote) || no active window: nothing happens
            // without an edit or without a window.
            if (!e.UndoStepAdded && !editedNote || Window.ActiveWindow == null)
            {
                return;
            }

            // Only the active window's document is diffed; edits to other open documents are
            // picked up on the next change seen while they are active.
            Document doc = Window.ActiveWindow.Document;
            if (doc == null)
            {
                return;
            }

            ObjectTracker objectTracker;
            if (!objectTrackers.TryGetValue(doc, out objectTracker))
            {
                // A tracker created here has no baseline, so on this first diff every tracked
                // object in the document is reported as added.
                objectTracker = new ObjectTracker(doc);
                objectTrackers.Add(doc, objectTracker);
            }

            GroupTracker groupTracker;
            if (!groupTrackers.TryGetValue(doc, out groupTracker))
            {
                groupTracker = new GroupTracker(doc);
                groupTrackers.Add(doc, groupTracker);
            }

            ICollection<IDocObject> addedObjects, deletedObjects, changedObjects;
            objectTracker.GetChanges(out addedObjects, out deletedObjects, out changedObjects);

            // Notes from the command may also appear in the tracker's changed list, so the same
            // note can be listed twice.
            if (changedNotes.Any())
                changedObjects = changedObjects.Concat(changedNotes).ToList(); // Using ToList to avoid breaking other code

            ICollection<DesignCurveGroup> addedGroups;
            ICollection<DeletedCurveGroupInfo> deletedGroups;
            ICollection<ModifiedCurveGroupInfo> modifiedGroups;
            groupTracker.GetChanges(out addedGroups, out deletedGroups, out modifiedGroups);

            if (addedGroups.Any())
            {
                // Curves of a newly created group are reported as deleted, so listeners stop
                // treating them as standalone objects.
                deletedObjects = deletedObjects.Concat(addedGroups.SelectMany(group => group.Curves)).ToList(); // Using ToList to avoid breaking other code
            }

            if (modifiedGroups.Any())
            {
                foreach (ModifiedCurveGroupInfo groupInfo in modifiedGroups)
                {
                    // Only curves that joined the group are moved to the deleted list; curves that
                    // left it are not added back here.
                    IEnumerable<DesignCurve> addedCurves = groupInfo.NewCurves.Except(groupInfo.OldCurves);
                    deletedObjects = deletedObjects.Concat(addedCurves).ToList();
                }
            }

            // Curves of a removed group become standalone again: one already marked deleted by
            // this edit cancels out, otherwise it is reported as added.
            if (deletedGroups.Any())
            {
                foreach (DeletedCurveGroupInfo groupInfo in deletedGroups)
                {
                    foreach (DesignCurve curve in groupInfo.OldCurves)
                    {
                        //StdMoveCurveGroupsCommand which is called when adding a curve to a group does not trigger curve modifier, causing a curve to be treated as deleted
                        //In this case, we want to treat it as having just returned to its group and not be treated as deleted
                        //Conversely, if a curve is in our deleted curve list remove it from the group's deleted list,
                        //otherwise when we remove the curve from the group no groups changed event will oocur

                        //If we already have the result of adding a curve to a group -- don't change anything
                        if (deletedObjects.Contains(curve))
                            deletedObjects.Remove(curve);
                        //Otherwise treat this object as added, we will remove curves from our groupInfo, the second part of an add operation
                        else
                            addedObjects.Add(curve);
                    }
                }
            }
            // The new path finds groups through each changed curve's parent; the other branch
            // searches the parent's children for the group that holds the curve.
            if (!OblaLio.IncubatorOptions.ValdanoOldGroupTracker)
            {
                //Check for curve changes
                HashSet<IDesignCurve> changedCurves = new HashSet<IDesignCurve>(changedObjects.OfType<IDesignCurve>());

                if (changedCurves.Any())
                {
                    //Build list of parents to check groups on
                    HashSet<IDesignCurveParent> changedParents = new HashSet<IDesignCurveParent>();
                    foreach (IDesignCurve curve in changedCurves)
                    {
                        changedParents.Add(curve.Parent);
                    }

                    HashSet<IDesignCurveGroup> changedGroups = new HashSet<IDesignCurveGroup>();
                    List<IDesignCurve> groupedCurves = new List<IDesignCurve>();

                    //Walk parent groups
                    foreach (IDesignCurveParent parent in changedParents)
                    {
                        foreach (IDesignCurveGroup group in parent.CurveGroups)
                        {
                            foreach (IDesignCurve curve in group.Curves)
                            {
                                //Curve is in a changed group and change list. Group objects are stale when StdMoveCurveGroupCommand is invoked
                                //therefore we remove them from the changed curve list and treat the group as changed
                                if (changedCurves.Contains(curve))
                                {
                                    changedGroups.Add(group);
                                    groupedCurves.Add(curve);
                                }
                            }
                        }
                    }

                    //Add those group changes to normal group change list
                    foreach (IDesignCurveGroup group in changedGroups)
                    {
                        // Old and new curve lists are the same snapshot here, so only the group
                        // itself is flagged and no membership difference can be read from it.
                        if (!modifiedGroups.Any(info => info.Group == group.Master))
                            modifiedGroups.Add(new ModifiedCurveGroupInfo(group.Master, group.Master.Curves, group.Master.Curves));
                    }

                    //Remove grouped curves from base change list
                    if (groupedCurves.Any())
                    {
                        // Curves inside a changed group are removed from the plain change list, so
                        // they are reported only through their group.
                        changedObjects.RemoveRange(groupedCurves);
                    }
                }
            }
            else
            {
                // We want to remove any curves that are in groups from the changed list, and only measure the group itself as modified
                List<IDocObject> changedObjectsNoCurves = new List<IDocObject>(changedObjects);
                foreach (IDocObject obj in changedObjects.Where(obj => obj is IDesignCurve))
                {
                    IDesignCurve modCurve = (IDesignCurve)obj;
                    DesignCurveGroup modGroup = obj.Parent.GetChildren<DesignCurveGroup>().FirstOrDefault(group => group.Curves.Contains(modCurve));
                    if (modGroup != null)
                    {
                        changedObjectsNoCurves.Remove(obj);
                        // A group already reported by the group tracker is not added twice.
                        if (!modifiedGroups.Any(group => group.Group == modGroup))
                            modifiedGroups.Add(new ModifiedCurveGroupInfo(modGroup, modGroup.Curves, modGroup.Curves));
                    }
                }
                changedObjects = changedObjectsNoCurves;
            }
            // Groups are appended after objects, so listeners see both in one list and must tell
            // them apart by type.
            List<IDocObject> allAddedObjects = addedObjects.Concat(addedGroups).ToList();
            List<IDocObject> allDeletedObjects = deletedObjects.Concat(deletedGroups.Select(group => group.Group)).ToList();
            List<IDocObject> allChangedObjects = changedObjects.Concat(modifiedGroups.Select(group => group.Group)).ToList();

            // No event is raised when the edit touched nothing tracked.
            if (!allAddedObjects.Any() && !allDeletedObjects.Any() && !allChangedObjects.Any())
            {
                return;
            }

            OnGroupsChanged(new CurveGroupChangedEventArgs(doc, allAddedObjects, allDeletedObjects, allChangedObjects, deletedGroups, modifiedGroups));
        }

        private void Document_DocumentClosed(object sender, SubjectEventArgs<Document> e)
        {
            try
            {
                // Dictionary.Remove returns false for an unknown key instead of throwing; the
                // catch only guards unexpected failures inside the host's callback.
                objectTrackers.Remove(e.Subject);
                groupTrackers.Remove(e.Subject);
            }
            catch (Exception)
            {
                // not cool to throw out of a event handler into unmanaged code
            }
        }

        private void Document_DocumentCompleted(object sender, SubjectEventArgs<Document> e)
        {
            // Taking the baseline when loading finishes keeps objects that already exist from
            // being reported as added on the first edit.
            this.SetBaseline(e.Subject);
        }

        private void SetBaseline(Document doc)
        {
            ObjectTracker existing;
            // An existing tracker keeps its state; the baseline is only taken once per document.
            if (!this.objectTrackers.TryGetValue(doc, out existing))
            {
                existing = new ObjectTracker(doc);
                existing.Initialize();
                objectTrackers.Add(doc, existing);
            }

            GroupTracker existingGroups;
            if (!this.groupTrackers.TryGetValue(doc, out existingGroups))
            {
                existingGroups = new GroupTracker(doc);
                existingGroups.Initialize();
                groupTrackers.Add(doc, existingGroups);
            }
        }
    }
}
