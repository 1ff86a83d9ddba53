/*
 * Holds one MelmedexBodyUpdateTracker per nominal body and decides which bodies are tracked.
 * ResetTracking rebuilds the set from every part reachable from the document root, and
 * ResumeTracking adds bodies resolved from the connectivity manager's part references.
 * StartTracking gives a body a fresh baseline, replacing any existing tracker. Body ids can also
 * be queued with StartTrackingBodies and turned into trackers later by ResolvePendingEntries once
 * the document is complete; only that queue is guarded by the lock.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.CyroTra.Utilities;

namespace OblaLio.CyroTra.BRep
{
    /// <summary>
    /// Manager class that keeps track of changes made to all of the current nominal bodies in the Modeler-Modeling connection.
    /// </summary>
    public class MelmedexNominalBodyUpdateTrackerManager : IMelmedexBodyUpdateTrackerManager
    {
        #region ctor

        public MelmedexNominalBodyUpdateTrackerManager(ICyroTra modelManager)
        {
            _modelManager = modelManager;
            _bodyTrackers = new Dictionary<INominalBody, MelmedexBodyUpdateTracker>();
        }

        /// <summary>
        /// Each tracker is copied through the tracker copy constructor, so the new manager's
        /// baselines advance independently of the source's.
        /// </summary>
        public MelmedexNominalBodyUpdateTrackerManager(IMelmedexBodyUpdateTrackerManager that)
        {
            var thatManager = that as MelmedexNominalBodyUpdateTrackerManager;
            {
                if (thatManager == null) return;
            }

            _modelManager = thatManager._modelManager;

            _bodyTrackers = new Dictionary<INominalBody, MelmedexBodyUpdateTracker>();

            foreach (var kvp in thatManager._bodyTrackers)
            {
                _bodyTrackers.Add(kvp.Key, new MelmedexBodyUpdateTracker(kvp.Value));
            }
        }
        #endregion

        #region IMelmedexUpdateTrackerManager Members

        public void ResetTracking()
        {
            this.Clear();

            // Clearing first drops trackers for bodies no longer present; every nominal body found
            // then starts with a baseline taken now.
            foreach(var part in StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true))
                foreach (var body in part.GetChildren<INominalBody>())
                    this.StartTracking(body);
        }

        public void ResumeTracking()
        {
            // Existing trackers are kept, except that each resolved body is re-baselined by
            // StartTracking; monikers that do not resolve to a nominal body are skipped.
            foreach (var partRef in _modelManager.ConnectivityManager.PartReferenceDictionary.GetAllPartReferences())
                foreach (var moniker in _modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(partRef))
                    if (MonikerUtilities.MonikerResolve(moniker, _modelManager.Document) is INominalBody body) StartTracking(body);
        }

        /// <summary>
        /// Cleans tracking.
        /// </summary>
        public void Clear()
        {
            _bodyTrackers.Clear();
        }

        /// <summary>
        /// Gets all the trackers currently being tracked on nominal bodies.
        /// </summary>
        public ICollection<IMelmedexBodyUpdateTracker> Trackers => _bodyTrackers.Values.Cast<IMelmedexBodyUpdateTracker>().ToList();

        /// <summary>
        /// Starts tracking on this body.
        /// </summary>
        /// <param name="nominalBody">Body to track.</param>
        public void StartTracking(INominalBody nominalBody)
        {
            // Re-tracking a body discards its old tracker, so changes not yet read through
            // CheckForUpdates are no longer reported and the new baseline is the current state.
            if (_bodyTrackers.ContainsKey(nominalBody))
            {
                StopTracking(nominalBody);
            }
            _bodyTrackers.Add(nominalBody, new MelmedexBodyUpdateTracker(_modelManager.Document, nominalBody));
        }

        /// <summary>
        /// Stops tracking on this body.
        /// </summary>
        /// <param name="nominalBody">Body to stop tracking.</param>
        public void StopTracking(INominalBody nominalBody)
        {
            if (_bodyTrackers.ContainsKey(nominalBody))
            {
                _bodyTrackers.Remove(nominalBody);
            }
        }

        public void StartTrackingBodies(ICollection<ObjectId> ids)
        {
            // The lock guards only the pending list shared with ResolvePendingEntries; ids are
            // appended as given, duplicates included.
            lock (_access)
            {
                _pendingBodiesToTrack.AddRange(ids);
            }          
        }

        public void ResolvePendingEntries()
        {
            // If the document is incomplete, the method returns with the queue intact so a later
            // call can still resolve it.
            lock (_access)
            {
                // its assumed this is called when the document is complete, but check anyway
                if (!_modelManager.Document.IsComplete)
                    return;

                IEvalContext iContext = OblaLio.DocManager.Instance.GetContext(_modelManager.Document);

                // Ids that do not resolve to a nominal body are dropped when the queue is cleared,
                // and a duplicated id only re-baselines the same body.
                foreach (var id in _pendingBodiesToTrack)
                {
                    if (iContext.GetEvaluation(id) is INominalBody body)
                        StartTracking(body);
                }
                _pendingBodiesToTrack.Clear();
            }
        }

        #endregion

        #region Incubation Methods

        /// <summary>
        /// Only the body-to-tracker dictionaries are compared; the pending id queue and the model
        /// manager are not.
        /// </summary>
        public bool IsEqual(MelmedexNominalBodyUpdateTrackerManager that)
        {
            // Check body trackers
            if (!OblaLio.Collections.CollectionHelper.Equals<KeyValuePair<INominalBody, MelmedexBodyUpdateTracker>>(_bodyTrackers, that._bodyTrackers))
                return false;

            return true;
        }

        #endregion

        #region Private Members
        private readonly ICyroTra _modelManager;

        private readonly IDictionary<INominalBody, MelmedexBodyUpdateTracker> _bodyTrackers;

        private readonly List<ObjectId> _pendingBodiesToTrack = new List<ObjectId>();
        private readonly object _access = new object();

        #endregion
    }
}
