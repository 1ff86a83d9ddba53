/*
 * Turns body-manager change sets into the Added, Updated and Deleted events of IFacetChangeEvents
 * through a lazily created singleton. The first read of Instance starts special-results trackers,
 * subscribes to window, command and document events, registers a DiscoBodyManager for the active
 * document and initializes the face and body tables. After a committed command that adds an undo
 * step, TrackChanges fills the shared pending fields (bodies to add, bodies to update, deleted
 * ids) from the active body manager. SendChangedBodies then converts them to faceted bodies,
 * raises the events and clears them. Window changes and history restores run Initialize, which
 * sends any pending bodies and makes sure trackers are running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Collections;
using FacetedGeometry;
using OblaLio.Collections;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;


namespace OblaLio.Disco
{
    public class SrFacetedGeometryEvents : IFacetChangeEvents
    {
        /// <summary>
        /// When set, SendChangedBodies reports added bodies with FacetChangeTrigger.Insertion;
        /// otherwise the trigger is Unknown.
        /// </summary>
        internal Flag IsInsertingGeometry = new Flag(false);

        private ICollection<INominalBody> addedBodies;
        private ICollection<INominalBody> changedBodies;
        private ICollection<IMesh> addedMeshes;
        private ICollection<IMesh> changedMeshes;
        /// <summary>
        /// Starts as an empty list so SendChangedBodies can call Any() before any tracking has
        /// happened; TrackChanges replaces it through an out parameter.
        /// </summary>
        private ICollection<uint> deletedBodyIds = new List<uint>();
        /// <summary>
        /// These stay null until TrackChanges or OnHistoryTrackRestored assigns them, which is why
        /// SendChangedBodies null-checks both before use.
        /// </summary>
        private ICollection<ISrFacetedBody> bodiesToAdd;
        private ICollection<ISrFacetedBody> bodiesToUpdate;

        #region Singleton
        private static SrFacetedGeometryEvents instance;

        public static SrFacetedGeometryEvents Instance
        {
            get
            {
                // Everything inside this block runs only on the first access, so each event below
                // is subscribed exactly once.
                if (instance == null)
                {
                    instance = new SrFacetedGeometryEvents();
                    // Does nothing if no window is active yet; Document_DocumentCompleted starts
                    // trackers for documents that finish loading later.
                    instance.StartTrackers();

                    // Switch tracking when ActiveWindow changed
                    InteractionWindow.ActiveWindowChanged += instance.ActiveWindowChanged;
                    Session.Current.CommandCompleted += instance.Session_CommandCompleted;
                    Document.DocumentCompleted += Document_DocumentCompleted;
                    DocManager.DocumentAdded += DocManager_DocumentAdded;
                    DocManager.DocumentRemoved += DocManager_DocumentRemoved;

                    var interactionWindow = InteractionWindow.ActiveWindow;
                    if(interactionWindow != null)
                    {
                        // DocumentAdded only fires for documents added after this subscription, so
                        // the document already shown gets its body manager here.
                        BodyManagerBase.BodyManagers.Add(interactionWindow.Document, new DiscoBodyManager(interactionWindow.Document));
                    }

                    var rootPart = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
                    SrFacetedGeometryHelper.InitializeFaceAndBodyTables(InteractionWindow.ActiveWindow, rootPart);
                }

                return instance;
            }
        }

        private static void DocManager_DocumentAdded(object sender, SubjectEventArgs<IDocument> e)
        {
            // Stub documents get no body manager; only real documents are tracked.
            if (!e.Subject.IsStub)
            {
                BodyManagerBase.BodyManagers.Add(e.Subject, new DiscoBodyManager(e.Subject));
            }
        }

        private static void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            BodyManagerHelper.RemoveBodyManager(e.Subject);
        }

        /// <summary>
        /// Starts trackers for a completed document unless they were already started for it, so
        /// repeated completions do not start them twice.
        /// </summary>
        private static void Document_DocumentCompleted(object sender, SubjectEventArgs<IDocument> e)
        {
            // when stub document get asynchronous replaced by real document after completed to load, special results trackers need to start if not
            if (!SpecialResultsObjectTrackers.IsSpecialResultsObjectTrackersStarted(e.Subject))
            {
                SpecialResultsObjectTrackers.SpecialResultsStartObjectTrackers(e.Subject);
            }
        }
        #endregion

        #region IFacetChangeEvents Members
        public event FacetedBodiesAddedHandler Added;
        public event FacetedBodiesUpdatedHandler Updated;
        public event FacetedBodiesDeletedHandler Deleted;
        #endregion

        #region IFacetChangeEvents Helper Methods
        /// <summary>
        /// Each On... helper raises its event only when at least one handler is attached, so calls
        /// without subscribers are no-ops.
        /// </summary>
        public void OnFacetedBodiesAdded(IEnumerable<IFacetedBody> addedBodies, FacetChangeTrigger trigger)
        {
            if (Added != null)
            {
                // Raise an event here
                Added(addedBodies, trigger);
            }
        }

        public void OnFacetedBodiesUpdated(IEnumerable<IFacetedBody> updatedBodies)
        {
            if (Updated != null)
            {
                // Raise an event here
                Updated(updatedBodies);
            }
        }

        public void OnFacetedBodiesDeleted(IEnumerable<uint> deletedBodyIds)
        {
            if (Deleted != null)
            {
                // Raise an event here
                Deleted(deletedBodyIds);
            }
        }

        // Use BodyManagerBase to get changed bodies
        private bool TrackChanges()
        {
            // Returns whatever AnyChangesToSend reports and, as a side effect, overwrites
            // bodiesToAdd, bodiesToUpdate and deletedBodyIds; the cached bodies, change boxes and
            // spatial flag are discarded. Without an active body manager it returns false and
            // leaves the pending fields untouched.
            bool needToClearFaceSpatialTrackingData;

            //when BodyManagerHelper.ActiveBodyManager is null, not tracking bodies
            var context = BodyManagerHelper.ActiveBodyManager;
            if (context == null)
            {
                return false;
            }

            Box minChangedBox;
            Box maxChangedBox;
            IDictionary<IEvaluation, ISrFacetedBody> cachedBodies;
            return context.AnyChangesToSend(out cachedBodies, out bodiesToAdd, out bodiesToUpdate, out deletedBodyIds, out minChangedBox, out maxChangedBox, out needToClearFaceSpatialTrackingData);
        }


        public void ForceCheckUpdate()
        {
            // Session updated data is completed first so the body manager compares against current
            // data when that mode is on.
            if (BodyManagerBase.UseSessionUpdatedDataInDiscoBodyManager)
            {
                using (new SessionUpdatedData.SessionUpdatedDataBuilding())
                {
                    SessionUpdatedData.CompleteSessionUpdatedData(false);
                }
            }

            // The null sender forces the name-based checks on the empty type name and on "Test",
            // and UndoStepAdded is true, so unless one of those names is ignored the handler goes
            // on to track and send changes.
            Session_CommandCompleted(null, new CommandCommittedEventArgs("Test", String.Empty, true));
        }

        private void Session_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // The early exits run in a fixed order: global ignore flags first, then
            // deferred-command runs, then commands classified as visibility changes or ignored,
            // then commands that added no undo step.
            if (SrFacetedGeometryHelper.IgnoreCommandCompleted)
            {
                return;
            }

            if (BodyManagerBase.IgnoreSessionCommandCompleted)
            {
                return;
            }

            var session = sender as Session;
            if ((session != null) && session.RunningDeferredCommands) //will be ignored finally, so not care about it
            {
                return;
            }

            // if deferredCommands list in session including highlighting-related commands, the visible property of bodies won't be updated
            // next time trigger session commandCommitted event from these commands, the sender session is null, the session.CommittedCommand is null
            // at this time, it fills the void
            Tuple<bool, bool> verifyResult;
            if (session != null && session.CommittedCommand != null)
            {
                // Either flag of the result (visibility change or ignored command) is enough to
                // skip tracking for this command.
                verifyResult = BodyManagerHelper.IsVisibleChangeOrIgnoredCommand(session.CommittedCommand);
                if (verifyResult.Item1 || verifyResult.Item2)
                {
                    return;
                }
            }
            else
            {
                // Without a session command, both the type name and the display name are checked,
                // and a match on either one skips tracking.
                verifyResult = BodyManagerHelper.IsVisibleChangeOrIgnoredCommand(e.CommandTypeName);
                if (verifyResult.Item1 || verifyResult.Item2)
                {
                    return;
                }

                verifyResult = BodyManagerHelper.IsVisibleChangeOrIgnoredCommand(e.Name);
                if (verifyResult.Item1 || verifyResult.Item2)
                {
                    return;
                }
            }

            if (!e.UndoStepAdded)
            {
                return;
            }

            // Tables are refreshed only when the body manager reports changes, but
            // SendChangedBodies runs either way to flush bodies queued earlier.
            if (TrackChanges())
            {
                UpdateBodyAndFaceTable();
            }

            //Make sure to send any bodies that changed even if deferred face data was sent already
            SendChangedBodies();
        }

        /// <summary>
        /// This is to copy occurrences that were created for instance selection back
        /// into the list of changed bodies so they don't get removed from the geometry.
        /// </summary>
        private void ReplaceChangedBodyMastersWithOccurrences(IPart rootPart)
        {
            // Masters are collected and removed after the loops. The outer loop walks a ToList
            // snapshot, so the AddUnique calls inside it do not disturb the enumeration. Example:
            // one changed body whose parent is the source of two live components with occurrences
            // gets two occurrence bodies added, and the master is listed twice for removal.
            var bodiesToRemove = new List<INominalBody>();
            foreach (var changedBody in changedBodies.ToList())
            {
                foreach (var component in rootPart.WalkChildren<IComponent>())
                {
                    if (!NominalHelper.IsAlive(component) ||
                        component.Source != changedBody.Parent ||
                        component.SourceOccurrence == null)
                    {
                        continue;
                    }

                    // We found an occurrence of a changed body, grab the body in the
                    // given context.
                    var occurrenceBody = component.SourceOccurrence.GetEquivalentOccurrence(changedBody);
                    // Only an equivalent that is an occurrence replaces the master; any other
                    // result leaves the master in place for this component.
                    if (!(occurrenceBody is IOccurrence))
                    {
                        continue;
                    }

                    // Add in the occurrence body in place of the master body.
                    changedBodies.AddUnique(occurrenceBody);

                    // Removed the master body because it uses a transform that we don't show.
                    bodiesToRemove.Add(changedBody);
                }
            }

            foreach (var body in bodiesToRemove)
            {
                changedBodies.Remove(body);
            }
        }

        private void UpdateBodyAndFaceTable()
        {
            // Without an active window or root part there are no tables to refresh.
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            var rootPart = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            if (rootPart == null)
            {
                return;
            }

            // Only the first body table and the first face table under the root part are
            // refreshed, and each only if it is still alive.
            var bodyTableEval = rootPart.GetChildren<ISpecialResultsBodyTable>().FirstOrDefault();
            if (NominalHelper.IsAlive(bodyTableEval))
            {
                bodyTableEval.Definition.UpdateTable();
            }
            var faceTableEval = rootPart.GetChildren<ISpecialResultsFaceTable>().FirstOrDefault();
            if (NominalHelper.IsAlive(faceTableEval))
            {
                faceTableEval.Definition.UpdateTable(false);
            }
        }

        internal void SendChangedBodies()
        {
            IInteractionWindow activeWindow;
            IPart rootPart;

            // Returns before touching the pending sets, so they are kept and sent on a later call
            // when a window and root part exist.
            if (SrFacetedGeometryHelper.IsNullWindowOrRootPart(out activeWindow, out rootPart))
            {
                return;
            }

            // The set removes duplicate faceted bodies and is reused for the update batch after
            // being cleared.
            var bodies = new HashSet<IFacetedBody>();

            //default bodies (added)
            if (bodiesToAdd!=null && bodiesToAdd.Any())
            {
                // Each pending entry is mapped by the kind of its Body: nominal bodies are tried
                // first, then meshes. Any other kind, or a null conversion, is filtered out.
                bodies.AddRange(bodiesToAdd.Select(b =>
                {
                    var nomBody = b.Body as INominalBody;
                    if (nomBody != null)
                        return SrFacetedGeometryHelper.GetFacetedBody(nomBody);

                    var mesh = b.Body as IMesh;
                    if (mesh != null)
                        return SrFacetedGeometryHelper.GetFacetedBody(mesh);

                    return null;
                })
                .Where(o => o != null));

                // Cleared after conversion so the same bodies are not reported as added again on
                // the next send.
                bodiesToAdd.Clear();
            }

            if (bodies.Any())
            {
                OnFacetedBodiesAdded(bodies, IsInsertingGeometry ? FacetChangeTrigger.Insertion : FacetChangeTrigger.Unknown);
            }

            //bodies to update
            bodies.Clear();
            if (bodiesToUpdate != null && bodiesToUpdate.Any())
            {
                bodies.AddRange(bodiesToUpdate.Select(b =>
                {
                    var nomBody = b.Body as INominalBody;
                    if (nomBody != null)
                        return SrFacetedGeometryHelper.GetFacetedBody(nomBody);

                    var mesh = b.Body as IMesh;
                    if (mesh != null)
                        return SrFacetedGeometryHelper.GetFacetedBody(mesh);

                    return null;
                })
                .Where(o => o != null));

                // Cleared after conversion so the same bodies are not reported as updated again on
                // the next send.
                bodiesToUpdate.Clear();
            }

            if (bodies.Any())
            {
                OnFacetedBodiesUpdated(bodies);
            }

            //bodies to delete
            if (deletedBodyIds.Any())
            {
                // Handlers receive the pending collection itself, which is cleared as soon as the
                // event returns, so a handler that keeps it must copy it.
                OnFacetedBodiesDeleted(deletedBodyIds);
            }
            deletedBodyIds.Clear();
        }


        //In this event we need just send all bodies to add, not keeping diff
        public void OnHistoryTrackRestored()
        {
            // Initialize sends anything already pending. The full current body set then replaces
            // bodiesToAdd, so every body is reported as added instead of only the differences.
            Initialize();

            IDictionary<IEvaluation, ISrFacetedBody> cachedBodies = BodyManagerHelper.ActiveBodyManager.GetCurrentBodies(out var minChangedBox, out var maxChangedBox, out var needToClearFaceSpatialTrackingData);
            bodiesToAdd = new HashSet<ISrFacetedBody>(cachedBodies.Values);
            SendChangedBodies();
        }
        #endregion

        #region other
        // Whenever ActiveWindow is changed, re-initialize the services accordingly
        private void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            // Ignores notifications in which the active window did not actually change.
            if (!e.WindowChanged)
            {
                return;
            }

            if (InteractionWindow.ActiveWindow == null)
            {
                // This is prior to the window being compelted: the current window is rad-only proxy window; 
                // after the window is completed, this is called again.
                return;
            }

            Initialize();
        }

        private void Initialize()
        {
            var rootPart = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            if (rootPart == null)
            {
                return;
            }

            SrFacetedGeometryHelper.InitializeFaceAndBodyTables(InteractionWindow.ActiveWindow, rootPart);

            foreach (var child in rootPart.WalkChildren<IEvaluation>())
            {
                NominalHelper.IsAlive(child);
            }

            // Pending changes are sent for the new root part before trackers are started for its
            // document.
            SendChangedBodies();
            StartTrackers();
        }

        /// <summary>
        /// Specific to OblaLio implementation. Starts the trackers.
        /// </summary>
        private void StartTrackers()
        {
            var activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }

            // Trackers are started at most once per document; later calls for the same document do
            // nothing.
            if (SpecialResultsObjectTrackers.IsSpecialResultsObjectTrackersStarted(activeWindow.Document) == false)
            {
                SpecialResultsObjectTrackers.SpecialResultsStartObjectTrackers(activeWindow.Document);
            }
        }
        #endregion
    }
}
