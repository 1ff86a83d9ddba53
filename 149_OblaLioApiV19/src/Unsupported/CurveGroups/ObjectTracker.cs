/*
 * Keeps a per-document map from tracked objects to their master's update state and reports objects
 * added, deleted or modified since the previous call. GetChanges walks every part recursively into
 * bodies and datum planes, and only the direct children of each drawing sheet. It filters them
 * through ShouldTrack, compares the fresh map with the stored one, and keeps the fresh states as
 * the new baseline. Initialize performs one such comparison and drops the results, so objects
 * already present are not reported as added later.
 */
using System;
using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;
using OblaLio.Api.V19.Modeler;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.CurveGroups
{
    internal class ObjectTracker
    {
        private Document doc;
        /// <summary>
        /// Baseline map; an entry is added when first seen, overwritten when its state changes and
        /// removed once it is reported deleted.
        /// </summary>
        private TrackedObjects trackedObjects = new TrackedObjects();

        internal ObjectTracker(Document doc)
        {
            this.doc = doc;
        }

        internal void Initialize()
        {
            ICollection<IDocObject> added, deleted, modified;
            this.GetChanges(out added, out deleted, out modified);
        }

        private class TrackedObjects : Dictionary<IDocObject, UpdateState>
        {

        }

        /// <summary>
        /// Keeps curves, bodies, layers, notes, barcodes, and datum planes, points and lines; every
        /// other type is skipped.
        /// </summary>
        private bool ShouldTrack(IDocObject parent, IDocObject docObj)
        {
            IDesignCurve curve = docObj as IDesignCurve;
            if (curve != null)
            {
                IDesignCurve parentCurve = parent as IDesignCurve;
                // A curve listed among the child curves of a curve parent is skipped, so only the
                // parent curve is tracked.
                if (parentCurve != null)
                {
                    // parent is a curve, we might be in its list of intersection curves
                    if (parentCurve.GetChildren<IDesignCurve>().Contains(curve))
                    {
                        return false;
                    }
                }
            }
            if (docObj is IDesignCurve
                || docObj is IDesignBody
                || docObj is ILayer
                || docObj is INote
                || docObj is IBarcode
                || docObj is IDatumPlane
                || docObj is IDatumPoint
                || docObj is IDatumLine)
            {
                return true;
            }

            return false;
        }

        private bool ShouldTrackChildren(IDocObject docObj)
        {
            // A Body can have children like seams and we want to track those
            // A Datum plane will track sketch objects as children that are overlaid on top of the plane itself
            return docObj is IDesignBody || docObj is IDatumPlane;
        }

        internal void GetChanges(out ICollection<IDocObject> added, out ICollection<IDocObject> deleted, out ICollection<IDocObject> modified)
        {
            added = new List<IDocObject>();
            deleted = new List<IDocObject>();
            modified = new List<IDocObject>();

            TrackedObjects latestObjects = new TrackedObjects();
            foreach (Part part in doc.Parts)
            {
                WalkPartObjects(latestObjects, part, part.GetChildren<IDocObject>());
            }

            foreach (DrawingSheet sheet in doc.DrawingSheets)
            {
                WalkDrawingObjects(latestObjects, sheet, sheet.GetChildren<IDocObject>());
            }

            foreach (KeyValuePair<IDocObject, UpdateState> kvp in latestObjects)
            {
                UpdateState state;
                if (this.trackedObjects.TryGetValue(kvp.Key, out state))
                {
                    // Example: with state S1 stored and S2 read now, the object is reported once
                    // as modified and S2 is stored; a later call that still reads S2 reports
                    // nothing.
                    if (state != kvp.Value)
                    {
                        modified.Add(kvp.Key);
                        this.trackedObjects[kvp.Key] = kvp.Value;
                    }
                }
                else
                {
                    this.trackedObjects.Add(kvp.Key, kvp.Value);
                    added.Add(kvp.Key);
                }
            }

            foreach (KeyValuePair<IDocObject, UpdateState> kvp in this.trackedObjects)
            {
                UpdateState state;
                if (!latestObjects.TryGetValue(kvp.Key, out state))
                {
                    deleted.Add(kvp.Key);
                }
            }

            // Stale entries are removed only after enumeration, since changing the dictionary
            // inside the loop over it would throw.
            foreach (IDocObject doc in deleted)
            {
                this.trackedObjects.Remove(doc);
            }

            latestObjects.Clear();
        }
        void WalkPartObjects(TrackedObjects trackedObjects, IDocObject parent, ICollection<IDocObject> objList)
        {
            foreach (IDocObject item in objList)
            {
                if (ShouldTrack(parent, item))
                {
                    // The state is read from the item's master, so a change recorded on the master
                    // shows as a change of this item; an item reached twice makes Add throw.
                    trackedObjects.Add(item, item.Master.UpdateState);
                }
                if (ShouldTrackChildren(item))
                {
                    WalkPartObjects(trackedObjects, item, item.GetChildren<IDocObject>());
                }
            }
        }
        /// <summary>
        /// Unlike the part walk, this does not recurse, so only the direct children of a sheet are
        /// tracked.
        /// </summary>
        void WalkDrawingObjects(TrackedObjects trackedObjects, IDocObject parent, ICollection<IDocObject> objList)
        {
            foreach (IDocObject item in objList)
            {
                if (ShouldTrack(parent, item))
                {
                    trackedObjects.Add(item, item.Master.UpdateState);
                }
            }
        }
    }
}
