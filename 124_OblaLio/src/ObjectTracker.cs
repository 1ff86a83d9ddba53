/*
 * Detects which evaluations in a document were added, deleted or changed since the previous call.
 * GetChanges walks every non-redline part recursively into a fresh snapshot keyed by evaluation,
 * each entry holding the update state of its master occurrence. It then diffs that snapshot
 * against the stored map and updates the map to match. Initialize runs one diff and discards the
 * lists, which seeds the baseline.
 */
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio
{
	public class ObjectTracker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		internal class ObjectInfo
		{
			private IUpdateState UpdateState
			{
				get;
				set;
			}

			public ObjectInfo(IEvaluation eval)
			{
				UpdateState = eval.UpdateState;
			}

			public override int GetHashCode()
			{
				return UpdateState.GetHashCode();
			}

			/// <summary>
			/// Two infos are equal when they hold the same update-state object; == on the interface
			/// type compares references.
			/// </summary>
			public override bool Equals(object obj)
			{
				return obj is ObjectInfo && this == (ObjectInfo)obj;
			}

			public static bool operator ==(ObjectInfo first, ObjectInfo second)
			{
				return first.UpdateState == second.UpdateState;
			}

			public static bool operator !=(ObjectInfo first, ObjectInfo second)
			{
				return !(first == second);
			}
		}

		private class TrackedObjects : Dictionary<TEvaluation, ObjectInfo>
		{
		}

		private readonly IDocument doc;

		private readonly TrackedObjects trackedObjects = new TrackedObjects();

		public ObjectTracker(IDocument doc)
		{
			this.doc = doc;
		}

		public void Initialize()
		{
			List<TEvaluation> added = new List<TEvaluation>();
			List<TEvaluation> deleted = new List<TEvaluation>();
			List<TEvaluation> changed = new List<TEvaluation>();
			GetChanges(added, deleted, changed);
		}

		public void GetChanges(List<TEvaluation> added, List<TEvaluation> deleted, List<TEvaluation> changed)
		{
			added.Clear();
			deleted.Clear();
			changed.Clear();
			// An incomplete document leaves the lists empty and the stored map untouched.
			if (!doc.IsComplete)
			{
				return;
			}
			TrackedObjects trackedObjects = new TrackedObjects();
			foreach (Part item in CollectionHelper.Filter<IPart>(Design.GetDesign(DocManager.Instance.GetContext(doc)).Parts, (IPart part) => !(part is IRedlinePart)))
			{
				WalkPartObjects(trackedObjects, item.GetChildren<TEvaluation>());
			}
			foreach (KeyValuePair<TEvaluation, ObjectInfo> item2 in trackedObjects)
			{
				if (this.trackedObjects.TryGetValue(item2.Key, out ObjectInfo value))
				{
					// For example, if A was stored with state S1 and now has S2, A lands in
					// changed and its entry is replaced; an evaluation not stored yet lands in
					// added.
					if (value != item2.Value)
					{
						changed.Add(item2.Key);
						this.trackedObjects[item2.Key] = item2.Value;
					}
				}
				else
				{
					this.trackedObjects.Add(item2.Key, item2.Value);
					added.Add(item2.Key);
				}
			}
			foreach (KeyValuePair<TEvaluation, ObjectInfo> trackedObject in this.trackedObjects)
			{
				if (!trackedObjects.TryGetValue(trackedObject.Key, out var _))
				{
					deleted.Add(trackedObject.Key);
				}
			}
			// Removal happens after the loop because the stored map cannot be changed while it is
			// being enumerated.
			foreach (TEvaluation item3 in deleted)
			{
				this.trackedObjects.Remove(item3);
			}
			trackedObjects.Clear();
		}

		private void WalkPartObjects(TrackedObjects trackedObjects, IEnumerable<TEvaluation> objList)
		{
			foreach (TEvaluation obj in objList)
			{
				if (obj != null)
				{
					if (ShouldTrack(obj))
					{
						// Dictionary.Add throws if the walk reaches the same evaluation twice.
						trackedObjects.Add(obj, new ObjectInfo(Occurrence.GetMaster(obj)));
					}
					WalkPartObjects(trackedObjects, obj.GetChildren<TEvaluation>());
				}
			}
		}

		private bool ShouldTrack(TEvaluation eval)
		{
			return true;
		}
	}
}
