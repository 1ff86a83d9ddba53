/*
 * Groups objects by their transform from master, mapping each distinct transform to the masters
 * seen under it and the occurrence through which each master was found. AddRange fills the groups.
 * Enumeration, Values and Count read one private dictionary, which Clear empties.
 */
using System.Collections;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// <para>A dictionary of instance transformations and their components.</para>
	/// </summary>
	public class ObjectsGroupedByComponentTransformDictionary : IEnumerable<KeyValuePair<Matrix, Dictionary<IEvaluation, IOccurrence>>>
	{
		/// <exclude />
		/// <nodoc />
		public void AddRange(IEnumerable<IEvaluation> objects, bool skipDuplicates)
		{
			Set<IEvaluation> masters = new Set<IEvaluation>();

			foreach (IEvaluation obj in objects)
			{
				ITransformOcc transformOcc = obj as ITransformOcc;
				// An object that is not a transform occurrence is its own master under
				// Matrix.Identity, and its stored occurrence is null.
				Matrix transform = (transformOcc != null ? transformOcc.TransformFromMaster : Matrix.Identity);
				IEvaluation master = (transformOcc != null ? transformOcc.Master : obj);

				if (skipDuplicates)
				{
					// The set spans all groups in this call, so the first occurrence of a master
					// wins even when a later one has a different transform.
					if (masters.Contains(master))
						continue;
					masters.Add(master);
				}

				Dictionary<IEvaluation, IOccurrence> masterTOcc;
				if (!this.transToObjects.TryGetValue(transform, out masterTOcc))
					this.transToObjects[transform] = masterTOcc = new Dictionary<IEvaluation, IOccurrence>();
				// Without skipping, a repeated master under the same transform overwrites the
				// earlier entry, so the last occurrence is kept.
				masterTOcc[master] = transformOcc;
			}
		}

		/// <exclude />
		/// <nodoc />
		public ICollection<Dictionary<IEvaluation, IOccurrence>> Values { get { return this.transToObjects.Values; } }

		/// <exclude />
		/// <nodoc />
		public void Clear() { this.transToObjects.Clear(); }

		/// <exclude />
		public IEnumerator<KeyValuePair<Matrix, Dictionary<IEvaluation, IOccurrence>>> GetEnumerator()
		{
			return this.transToObjects.GetEnumerator();
		}

		/// <exclude />
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <exclude />
		public int Count { get { return this.transToObjects.Count; } }

		readonly Dictionary<Matrix, Dictionary<IEvaluation, IOccurrence>> transToObjects = new Dictionary<Matrix, Dictionary<IEvaluation, IOccurrence>>();
	}
}
