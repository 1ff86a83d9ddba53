/*
 * Keeps a per-document snapshot of every curve group found under parts, their datum planes and
 * drawing sheets, and reports groups added, deleted or modified since the previous snapshot.
 * GetChanges builds a fresh snapshot, compares it with the stored one by update state, and then
 * makes the fresh entries the new baseline. Initialize runs one comparison and discards the
 * result, so calling it first keeps groups that already exist from being reported as added later.
 */
using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;
using OblaLio.Api.V19.Modeler;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.CurveGroups
{
    internal class GroupTracker
    {
        private Document doc;
        /// <summary>
        /// Baseline keyed by group; each value holds the update state and the curve list seen when
        /// that group was last added or found modified.
        /// </summary>
        private IDictionary<DesignCurveGroup, CurveGroupInfo> trackedObjects = new Dictionary<DesignCurveGroup, CurveGroupInfo>();

        internal GroupTracker(Document doc)
        {
            this.doc = doc;
        }

        internal void Initialize()
        {
            ICollection<DesignCurveGroup> added;
            ICollection<DeletedCurveGroupInfo> deleted;
            ICollection<ModifiedCurveGroupInfo> modified;
            this.GetChanges(out added, out deleted, out modified);
        }

        internal void GetChanges(out ICollection<DesignCurveGroup> added, out ICollection<DeletedCurveGroupInfo> deleted, out ICollection<ModifiedCurveGroupInfo> modified)
        {
            added = new List<DesignCurveGroup>();
            deleted = new List<DeletedCurveGroupInfo>();
            modified = new List<ModifiedCurveGroupInfo>();

            // Rebuilt on every call; a group reached twice by the walk makes WalkGroups throw,
            // since dictionary Add rejects duplicate keys.
            Dictionary<DesignCurveGroup, CurveGroupInfo> latestGroups = new Dictionary<DesignCurveGroup, CurveGroupInfo>();
            foreach (Part part in doc.Parts)
            {
                WalkGroups(latestGroups, part.GetChildren<DesignCurveGroup>());
                foreach (DatumPlane plane in part.DatumPlanes)
                {
                    WalkGroups(latestGroups, plane.CurveGroups);
                }
            }

            foreach (DrawingSheet sheet in doc.DrawingSheets)
            {
                WalkGroups(latestGroups, sheet.GetChildren<DesignCurveGroup>());
            }

            foreach (KeyValuePair<DesignCurveGroup, CurveGroupInfo> kvp in latestGroups)
            {
                CurveGroupInfo info;
                if (this.trackedObjects.TryGetValue(kvp.Key, out info))
                {
                    // A changed state yields the old curves from the cached list and the new
                    // curves read live from the group; replacing the entry makes the next call
                    // compare against this state.
                    if (info.UpdateState != kvp.Value.UpdateState)
                    {
                        modified.Add(new ModifiedCurveGroupInfo(kvp.Key, info.CurvesCache, kvp.Key.Curves));
                        this.trackedObjects[kvp.Key] = kvp.Value;
                    }
                }
                else
                {
                    this.trackedObjects.Add(kvp.Key, kvp.Value);
                    added.Add(kvp.Key);
                }
            }

            foreach (KeyValuePair<DesignCurveGroup, CurveGroupInfo> kvp in this.trackedObjects)
            {
                if (!latestGroups.ContainsKey(kvp.Key))
                {
                    deleted.Add(new DeletedCurveGroupInfo(kvp.Key, kvp.Value.CurvesCache));
                }
            }

            // Removal happens after the loop because removing from a dictionary while enumerating
            // it throws.
            foreach (DeletedCurveGroupInfo group in deleted)
            {
                this.trackedObjects.Remove(group.Group);
            }

            latestGroups.Clear();
        }
        void WalkGroups(IDictionary<DesignCurveGroup, CurveGroupInfo> trackedObjects, ICollection<DesignCurveGroup> curveGroups)
        {
            foreach (DesignCurveGroup group in curveGroups)
            {
                trackedObjects.Add(group, new CurveGroupInfo(group));
            }
        }
    }
}
