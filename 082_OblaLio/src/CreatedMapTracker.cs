/*
 * Tracks which created faces, edges and bodies came from which original faces and edges, keeping a
 * forward and a reverse map for each kind. Add writes both directions at once. MergeCreated folds
 * several created entities into one result and ChangeCreated moves all links from one created
 * entity to a replacement. RemoveDeleted prunes deleted keys from the reverse maps only, and the
 * maps are exposed directly to callers.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
	public class CreatedMapTracker
	{
		public CreatedMapTracker()
		{
			this._originalToCreatedBodyMap = new MultiValueDictionary<INominalFace, INominalBody>();
			this._originalToCreatedFaceMap = new MultiValueDictionary<INominalFace, INominalFace>();
			this._originalToCreatedEdgeMap = new MultiValueDictionary<INominalEdge, INominalEdge>();
			this._createdBodyToOriginalMap = new MultiValueDictionary<INominalBody, INominalFace>();
			this._createdFaceToOriginalMap = new MultiValueDictionary<INominalFace, INominalFace>();
			this._createdEdgeToOriginalMap = new MultiValueDictionary<INominalEdge, INominalEdge>();
		}
		public void Add(INominalFace original, INominalFace created)
		{
			this._originalToCreatedFaceMap.Add(original, created);
			this._createdFaceToOriginalMap.Add(created, original);
		}
		public void Add(INominalEdge original, INominalEdge created)
		{
			this._originalToCreatedEdgeMap.Add(original, created);
			this._createdEdgeToOriginalMap.Add(created, original);
		}
		/// <summary>
		/// Bodies are keyed by the original face they were created from.
		/// </summary>
		public void Add(INominalFace original, INominalBody created)
		{
			this._originalToCreatedBodyMap.Add(original, created);
			this._createdBodyToOriginalMap.Add(created, original);
		}
		/// <summary>
		/// Converts the params array to a list and defers to the collection overload.
		/// </summary>
		public void MergeCreated(INominalFace result, params INominalFace[] others)
		{
			this.MergeCreated(result, others.ToList<INominalFace>());
		}
		/// <summary>
		/// For each entity in others that has recorded originals, gathers those originals, links
		/// each to result in the forward map, and at the end records them under result in the
		/// reverse map; entities with no recorded originals are skipped. Example: others {f1, f2},
		/// f1 from {a} and deleted, f2 from {b}: f1's reverse entry and a→f1 are removed, a→result
		/// and b→result are added, and a and b are recorded under result.
		/// </summary>
		public void MergeCreated(INominalFace result, ICollection<INominalFace> others)
		{
			List<INominalFace> list = new List<INominalFace>();
			foreach (INominalFace nominalFace in others)
			{
				ICollection<INominalFace> collection;
				if (this._createdFaceToOriginalMap.TryGetValues(nominalFace, out collection))
				{
					// Only deleted inputs are unlinked; a live input keeps its own links, and
					// result is linked alongside it.
					if (nominalFace.IsDeleted)
					{
						this._createdFaceToOriginalMap.RemoveKey(nominalFace);
					}
					foreach (INominalFace nominalFace2 in collection)
					{
						list.Add(nominalFace2);
						if (nominalFace.IsDeleted)
						{
							this._originalToCreatedFaceMap.Remove(nominalFace2, nominalFace);
						}
						this._originalToCreatedFaceMap.Add(nominalFace2, result);
					}
					list.AddRange(collection);
				}
			}
			this._createdFaceToOriginalMap.AddRange<INominalFace>(result, list);
		}
		public void MergeCreated(INominalEdge result, params INominalEdge[] others)
		{
			this.MergeCreated(result, others.ToList<INominalEdge>());
		}
		/// <summary>
		/// Same steps as the face overload, applied to the edge maps.
		/// </summary>
		public void MergeCreated(INominalEdge result, ICollection<INominalEdge> others)
		{
			List<INominalEdge> list = new List<INominalEdge>();
			foreach (INominalEdge nominalEdge in others)
			{
				ICollection<INominalEdge> collection;
				if (this._createdEdgeToOriginalMap.TryGetValues(nominalEdge, out collection))
				{
					if (nominalEdge.IsDeleted)
					{
						this._createdEdgeToOriginalMap.RemoveKey(nominalEdge);
					}
					foreach (INominalEdge nominalEdge2 in collection)
					{
						list.Add(nominalEdge2);
						if (nominalEdge.IsDeleted)
						{
							this._originalToCreatedEdgeMap.Remove(nominalEdge2, nominalEdge);
						}
						this._originalToCreatedEdgeMap.Add(nominalEdge2, result);
					}
					list.AddRange(collection);
				}
			}
			this._createdEdgeToOriginalMap.AddRange<INominalEdge>(result, list);
		}
		/// <summary>
		/// Does nothing when oldFace has no recorded originals. Otherwise its originals move to
		/// newFace in the reverse map and each original's forward link to oldFace is replaced.
		/// Example: oldFace from {a, b} becomes newFace from {a, b}, with a→newFace and b→newFace.
		/// </summary>
		public void ChangeCreated(INominalFace oldFace, INominalFace newFace)
		{
			ICollection<INominalFace> collection;
			if (!this._createdFaceToOriginalMap.TryGetValues(oldFace, out collection))
			{
				return;
			}
			this._createdFaceToOriginalMap.RemoveKey(oldFace);
			this._createdFaceToOriginalMap.AddRange<INominalFace>(newFace, collection);
			foreach (INominalFace original in collection)
			{
				this._originalToCreatedFaceMap.Remove(original, oldFace);
				this._originalToCreatedFaceMap.Add(original, newFace);
			}
		}
		/// <summary>
		/// Edge counterpart of the face overload above.
		/// </summary>
		public void ChangeCreated(INominalEdge oldEdge, INominalEdge newEdge)
		{
			ICollection<INominalEdge> collection;
			if (!this._createdEdgeToOriginalMap.TryGetValues(oldEdge, out collection))
			{
				return;
			}
			this._createdEdgeToOriginalMap.RemoveKey(oldEdge);
			this._createdEdgeToOriginalMap.AddRange<INominalEdge>(newEdge, collection);
			foreach (INominalEdge original in collection)
			{
				this._originalToCreatedEdgeMap.Remove(original, oldEdge);
				this._originalToCreatedEdgeMap.Add(original, newEdge);
			}
		}
		/// <summary>
		/// Key sets are copied with ToList so keys can be removed during the loop without
		/// enumerating the collection being changed. Forward maps keep their links to deleted
		/// entities.
		/// </summary>
		public void RemoveDeleted()
		{
			foreach (INominalEdge nominalEdge in this._createdEdgeToOriginalMap.Keys.ToList<INominalEdge>())
			{
				if (nominalEdge.IsDeleted)
				{
					this._createdEdgeToOriginalMap.RemoveKey(nominalEdge);
				}
			}
			foreach (INominalFace nominalFace in this._createdFaceToOriginalMap.Keys.ToList<INominalFace>())
			{
				if (nominalFace.IsDeleted)
				{
					this._createdFaceToOriginalMap.RemoveKey(nominalFace);
				}
			}
			foreach (INominalBody nominalBody in this._createdBodyToOriginalMap.Keys.ToList<INominalBody>())
			{
				if (nominalBody.IsDeleted)
				{
					this._createdBodyToOriginalMap.RemoveKey(nominalBody);
				}
			}
		}
		/// <summary>
		/// These getters return the live maps, so changes made through them do not update the
		/// paired map.
		/// </summary>
		public MultiValueDictionary<INominalEdge, INominalEdge> OriginalToCreateEdgeMap
		{
			get
			{
				return this._originalToCreatedEdgeMap;
			}
		}
		public MultiValueDictionary<INominalFace, INominalFace> OriginalToCreateFaceMap
		{
			get
			{
				return this._originalToCreatedFaceMap;
			}
		}
		public MultiValueDictionary<INominalFace, INominalBody> OriginalToCreateBodyMap
		{
			get
			{
				return this._originalToCreatedBodyMap;
			}
		}
		public MultiValueDictionary<INominalEdge, INominalEdge> CreatedToOriginalEdgeMap
		{
			get
			{
				return this._createdEdgeToOriginalMap;
			}
		}
		public MultiValueDictionary<INominalFace, INominalFace> CreatedToOriginalFaceMap
		{
			get
			{
				return this._createdFaceToOriginalMap;
			}
		}
		public MultiValueDictionary<INominalBody, INominalFace> CreatedToOriginalBodyMap
		{
			get
			{
				return this._createdBodyToOriginalMap;
			}
		}
		private readonly MultiValueDictionary<INominalFace, INominalBody> _originalToCreatedBodyMap;
		private readonly MultiValueDictionary<INominalFace, INominalFace> _originalToCreatedFaceMap;
		private readonly MultiValueDictionary<INominalEdge, INominalEdge> _originalToCreatedEdgeMap;
		private readonly MultiValueDictionary<INominalBody, INominalFace> _createdBodyToOriginalMap;
		private readonly MultiValueDictionary<INominalFace, INominalFace> _createdFaceToOriginalMap;
		private readonly MultiValueDictionary<INominalEdge, INominalEdge> _createdEdgeToOriginalMap;
	}
}
