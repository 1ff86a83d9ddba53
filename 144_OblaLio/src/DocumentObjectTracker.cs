/*
 * Snapshots a document's trackable objects, found by walking its non-redline parts, the direct
 * children of each drawing sheet and its layers, into a map from each object to an ObjectInfo of
 * update state and name. GetChanges rebuilds that map, compares it with the stored one to fill the
 * added, changed and deleted lists, and then makes the new state the stored one, so each call
 * reports only what happened since the previous call. Initialize runs one comparison and discards
 * its lists, which primes the snapshot so existing objects are not reported as added.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Class used to manage a document's objects, dectect changes to the document's objects.
    /// </summary>
    internal class DocumentObjectTracker
    {
        private readonly IDocument doc;

        /// <summary>
        /// The stored snapshot, keyed by object; GetChanges updates it in place and it lasts
        /// between calls.
        /// </summary>
        private readonly TrackedObjects trackedObjects = new TrackedObjects();

        internal DocumentObjectTracker(IDocument doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Snapshot of an IEvaluation object's update state and name, used to identify what changed.
        /// </summary>
        internal class ObjectInfo
        {
            private IUpdateState UpdateState { get; set; }

            private String Name { get; set; }

            public ObjectInfo(IEvaluation eval)
            {
                this.UpdateState = eval.UpdateState;
                this.Name = CaptionHelper.GetName(eval, true);
            }

            public override int GetHashCode()
            {
                // Combines both fields so that equal snapshots hash alike, matching the ==
                // operator.
                return UpdateState.GetHashCode() ^ this.Name.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return obj is ObjectInfo && this == (ObjectInfo)obj;
            }

            public static bool operator ==(ObjectInfo first, ObjectInfo second)
            {
                // Casting to object avoids calling this operator recursively; two nulls are equal,
                // one null is not.
                if ((object)first == null || (object)second == null) return ReferenceEquals(first, second);
                return first.UpdateState == second.UpdateState &&
                first.Name == second.Name;
            }

            public static bool operator !=(ObjectInfo first, ObjectInfo second)
            {
                return !(first == second);
            }
        }

        /// <summary>
        /// A datastructure to hold the objects.
        /// </summary>
        private class TrackedObjects : Dictionary<IEvaluation, ObjectInfo>
        {
        }

		// ReSharper disable once InconsistentNaming
        internal void Initialize()
        {
            ObjectList added = new ObjectList();
            ObjectList deleted = new ObjectList();
            ObjectList changed = new ObjectList();
            GetChanges(added, deleted, changed);
        }

        internal void GetChanges(ObjectList added, ObjectList deleted, ObjectList changed)
        {
            added.Clear();
            deleted.Clear();
            changed.Clear();

            TrackedObjects newObjects = new TrackedObjects();

            var docPartContext = DocManager.Instance.GetContext(doc);
            // Redline parts are excluded, and the cast assumes every remaining part is a Part.
            foreach (var pt in Design.GetDesign(docPartContext).Parts.Filter((part) => !(part is IRedlinePart)))
            {
                Part part = (Part)pt;
                WalkPartObjects(newObjects, part, part.GetChildren<IEvaluation>());
            }

            foreach (var drawing in Design.GetDesign(docPartContext).GetChildren<OblaLio.Drawing.IDrawing>())
            {
                foreach (var drawingSheet in drawing.Sheets)
                {
                    WalkDrawingObjects(newObjects, drawingSheet, drawingSheet.GetChildren<IEvaluation>());
                }
            }

            foreach (ILayer layer in OblaLio.Core.Design.DesignHelper.WalkLayers(Design.GetDesign(docPartContext), null))
            {
                // Add the Layer to the storage if it has not been added already.
                if (!newObjects.ContainsKey(layer))
                {
                    newObjects.Add(layer, new ObjectInfo(layer));
                }
            }

            // Example: stored {A, B} and found {A with a new name, C} gives changed [A], added
            // [C], deleted [B], and the stored map becomes {A, C}.
            foreach (KeyValuePair<IEvaluation, ObjectInfo> kv in newObjects)
            {
                ObjectInfo value;
                if (trackedObjects.TryGetValue(kv.Key, out value))
                {
                    if (value != kv.Value)
                    {
                        changed.Add(kv.Key);
                        trackedObjects[kv.Key] = kv.Value;
                    }
                }
                else
                {
                    trackedObjects.Add(kv.Key, kv.Value);
                    added.Add(kv.Key);
                }
            }

            foreach (KeyValuePair<IEvaluation, ObjectInfo> kv in trackedObjects)
            {
                ObjectInfo value;
                if (!newObjects.TryGetValue(kv.Key, out value))
                    deleted.Add(kv.Key);
            }

            // Deleted keys are removed after the loop over trackedObjects, because removing
            // entries while enumerating a Dictionary throws InvalidOperationException.
            foreach (var obj in deleted)
                trackedObjects.Remove(obj);

            newObjects.Clear();
        }

        /// <summary>
        /// This walks the part owned objects
        /// </summary>
        /// <param name="trackedObjects"></param>
        /// <param name="objList"></param>
        private static void WalkPartObjects(TrackedObjects trackedObjects, IEvaluation parent, IEnumerable<IEvaluation> objList)
        {
            foreach (var obj in objList)
            {
                if (ShouldTrack(parent, obj))
                {
                    // The key is the object itself but the snapshot comes from its master, so a
                    // new update state or name on the master marks this object changed; Add throws
                    // if the walk reaches the same object twice.
                    trackedObjects.Add(obj, new ObjectInfo(Occurrence.GetMaster(obj)));
                }
                if (ShouldProcessChildren(obj))
                {
                    // Recursion passes obj as the new parent, so ShouldTrack can recognise
                    // sub-sketch curves owned directly by it; children of a nominal edge are not
                    // visited.
                    WalkPartObjects(trackedObjects, obj, obj.GetChildren<IEvaluation>());
                }
            }
        }

        /// <summary>
        /// This walks the drawing sheet owned objects
        /// </summary>
        /// <param name="trackedObjects"></param>
        /// <param name="objList"></param>
        private static void WalkDrawingObjects(TrackedObjects trackedObjects, IEvaluation parent, IEnumerable<IEvaluation> objList)
        {
            // Unlike the part walk, this does not recurse: only direct children of each sheet are
            // considered.
            foreach (var obj in objList)
            {
                if (ShouldTrack(parent, obj))
                {
                    trackedObjects.Add(obj, new ObjectInfo(Occurrence.GetMaster(obj)));
                }
            }
        }

        /// <summary>
        /// Do not track new SketchCurves that are a child of a sketch. Do not track CoordinateSystem objects that are Default.
        /// </summary>
        /// <param name="parent">The object that owns the target object</param>
        /// <param name="eval">The target object.</param>
        private static bool ShouldTrack(IEvaluation parent, IEvaluation eval)
        {
            // Objects without a layer are never tracked, though the part walk still visits their
            // children.
            if (!(eval is IHasLayer))
                return false;

            if (eval is OblaLio.Sketch.ISubSketchCurve && ((OblaLio.Sketch.ISubSketchCurve)eval).Parent == parent)
                return false;

            if (eval is ICoordinateSystem && ((ICoordinateSystem)eval).IsDefault)
                return false;

            return true;
        }

        /// <summary>
        /// Do not process children of a NominalEdge.
        /// </summary>
        private static bool ShouldProcessChildren(IEvaluation eval)
        {
            if (eval is INominalEdge)
                return false;

            return true;
        }
    }
}
