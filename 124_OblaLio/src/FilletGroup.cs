/*
 * Groups faces by their owning body so that the blend chains next to them can be found, removed
 * and later put back. Prepare builds one group per body and, inside one OnPrepareWrapper over all
 * group trackers, runs FindFillets, FindBadConnectors and RemoveFillets on each group in that
 * order, because removal reads both the found chains and the connector map. Apply or
 * ApplyWithCloneChains later reapplies each group's recorded removeOrder inside an OnApplyWrapper,
 * and Complete finishes each tracker; ApplyAndComplete does both. The fields allFoundChains,
 * removeOrder and chainToBadConnectors carry state between these steps.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
	public class FilletGroup
	{
		private readonly INominalBody nomBody;

		private readonly ICollection<INominalFace> nomFaces;

		private readonly IReusableLabelTracker reusableLabelTracker;

		/// <summary>
		/// Null until AddChain, FindFillets or the setter assigns it; RemoveFillets does nothing
		/// while it is null.
		/// </summary>
		private IList<INominalBlends> allFoundChains;

		private IList<INominalBlends> removeOrder;

		/// <summary>
		/// Filled only by FindBadConnectors; if that is skipped, RemoveCorruptFaces receives null.
		/// </summary>
		private IDictionary<INominalBlends, Set<INominalFace>> chainToBadConnectors;

		public FilletGroup(INominalFace nomFace, IReusableLabelTracker reusableLabelTracker)
		{
			nomFaces = new List<INominalFace>();
			nomFaces.Add(nomFace);
			nomBody = nomFace.Parent;
			this.reusableLabelTracker = reusableLabelTracker;
		}

		/// <summary>
		/// The chained constructor leaves the tracker null, and it is then replaced by one built on
		/// the master face's parent body, while nomBody stays the given face's own parent.
		/// </summary>
		public FilletGroup(INominalFace nomFace)
			: this(nomFace, null)
		{
			INominalFace master = Occurrence.GetMaster(nomFace);
			reusableLabelTracker = new ReusableLabelTracker(master.Parent);
		}

		/// <summary>
		/// Starts at Unknown and, for each removed chain, clears one bit and sets the matching Only
		/// flag, so a mix of chain kinds accumulates several flags. Chains of any other type leave
		/// the value unchanged, and a null or empty removeOrder yields Unknown.
		/// </summary>
		public FilletSearchType TypeOfRemovedChains
		{
			get
			{
				FilletSearchType filletSearchType = FilletSearchType.Unknown;
				if (removeOrder == null || removeOrder.Count == 0)
				{
					return filletSearchType;
				}
				foreach (INominalBlends item in removeOrder)
				{
					if (item is NominalChamferChain)
					{
						filletSearchType &= ~(FilletSearchType)1;
						filletSearchType |= FilletSearchType.OnlyChamfer;
					}
					else if (item is NominalFilletChain)
					{
						filletSearchType &= ~(FilletSearchType)2;
						filletSearchType |= FilletSearchType.OnlyFillet;
					}
					else if (item is NominalFullRoundChain)
					{
						filletSearchType &= ~(FilletSearchType)4;
						filletSearchType |= FilletSearchType.OnlyFullRound;
					}
				}
				return filletSearchType;
			}
		}

		public void Add(INominalFace nomFace)
		{
			if (!nomFaces.Contains(nomFace))
			{
				nomFaces.Add(nomFace);
			}
		}

		public void AddChain(INominalBlends chain)
		{
			if (allFoundChains == null)
			{
				allFoundChains = new List<INominalBlends>();
			}
			if (!allFoundChains.Contains(chain))
			{
				allFoundChains.Add(chain);
			}
		}

		/// <summary>
		/// Recomputed from nomFaces on every read, so faces added later are included.
		/// </summary>
		public ICollection<INominalFace> MasterFaces
		{
			get
			{
				return Occurrence.GetMasters(nomFaces);
			}
		}

		public IReusableLabelTracker Tracker
		{
			get
			{
				return reusableLabelTracker;
			}
		}

		public IList<INominalBlends> RemoveOrder
		{
			get
			{
				return removeOrder;
			}
			set
			{
				removeOrder = value;
			}
		}

		public IList<INominalBlends> AllFoundChains
		{
			get
			{
				return allFoundChains;
			}
			set
			{
				allFoundChains = value;
			}
		}

		/// <summary>
		/// Replaces allFoundChains with a fresh search over the master faces. When skipFaces is
		/// given, a chain is kept only if at least one of its faces is adjacent to a group master
		/// face and is not the master of a skip face. For example, a chain whose only adjacent face
		/// is a skipped one is dropped.
		/// </summary>
		public void FindFillets(FilletSearchHelper filter, ICollection<INominalFace> skipFaces)
		{
			allFoundChains = NominalBlendsTracer.SortOutAdjacentFillets(MasterFaces, filter, null);
			if (skipFaces == null || CollectionHelper.IsEmpty(skipFaces))
			{
				return;
			}
			Set<INominalFace> skipFacesSet = new Set<INominalFace>();
			foreach (INominalFace masterFace in MasterFaces)
			{
				skipFacesSet.AddRange(masterFace.AdjacentFaces);
			}
			ICollection<INominalFace> masters = Occurrence.GetMasters(skipFaces);
			// Walks backwards so RemoveAt does not shift chains that are still to be checked.
			for (int chainIndex = allFoundChains.Count - 1; chainIndex >= 0; chainIndex--)
			{
				INominalBlends fillet = allFoundChains[chainIndex];
				bool dropChain = true;
				foreach (INominalFace allFace in fillet.AllFaces)
				{
					if (skipFacesSet.Contains(allFace) && !masters.Contains(allFace))
					{
						dropChain = false;
						break;
					}
				}
				if (dropChain)
				{
					allFoundChains.RemoveAt(chainIndex);
				}
			}
		}

		public void FindBadConnectors()
		{
			chainToBadConnectors = GenericFillet3DHelper.FindBadConnectors(allFoundChains);
		}

		public void RemoveFillets()
		{
			if (allFoundChains != null)
			{
				// The order returned here is the one later used for reapplying.
				removeOrder = GenericFillet3DHelper.RemoveChains(allFoundChains, null, Tracker);
				GenericFillet3DHelper.RemoveCorruptFaces(removeOrder, chainToBadConnectors);
			}
		}

		/// <summary>
		/// Runs only when the body is not deleted, is not empty, and has a non-empty removeOrder;
		/// it reapplies onto the master body.
		/// </summary>
		public void ReapplyFillets()
		{
			if (!((IDeleteStateProvider)nomBody).IsDeleted && !NominalBody.IsEmpty(nomBody) && removeOrder != null && !CollectionHelper.IsEmpty(removeOrder))
			{
				INominalBody master = Occurrence.GetMaster(nomBody);
				GenericFillet3DHelper.ReapplyFillets(removeOrder, master, Tracker);
			}
		}

		public void ReapplyFilletsWithClone()
		{
			if (!((IDeleteStateProvider)nomBody).IsDeleted && !NominalBody.IsEmpty(nomBody) && removeOrder != null && !CollectionHelper.IsEmpty(removeOrder))
			{
				INominalBody master = Occurrence.GetMaster(nomBody);
				// The copies of the chains are passed to reapplication, so the chain objects in
				// removeOrder are not the ones handed over.
				List<INominalBlends> chains = new List<INominalBlends>();
				foreach (INominalBlends item in removeOrder)
				{
					chains.Add(item.Clone());
				}
				GenericFillet3DHelper.ReapplyFillets(chains, master, Tracker);
			}
		}

		public static IDictionary<INominalBody, FilletGroup> Prepare(ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomSplitEdges)
		{
			List<INominalFace> list = new List<INominalFace>();
			if (nomSplitEdges != null)
			{
				foreach (INominalEdge nomSplitEdge in nomSplitEdges)
				{
					list.AddRange(nomSplitEdge.Faces);
				}
			}
			ICollection<INominalFace> masters = Occurrence.GetMasters(list);
			Dictionary<INominalBody, FilletGroup> dictionary = new Dictionary<INominalBody, FilletGroup>();
			foreach (INominalFace nomFace in nomFaces)
			{
				// Skips a face when all the master's adjacent faces are masters of faces on the
				// split edges.
				if (!CollectionHelper.ContainsAll(masters, Occurrence.GetMaster(nomFace).AdjacentFaces))
				{
					FilletGroup value;
					if (dictionary.TryGetValue(nomFace.Parent, out value))
					{
						value.Add(nomFace);
					}
					else
					{
						dictionary[nomFace.Parent] = new FilletGroup(nomFace);
					}
				}
			}
			ICollection<IReusableLabelTracker> collection = new List<IReusableLabelTracker>();
			foreach (FilletGroup value2 in dictionary.Values)
			{
				IReusableLabelTracker tracker = value2.Tracker;
				collection.Add(tracker);
				// Body trackers are told that every input face, not only this group's faces, is a
				// preferred survivor when merging.
				if (tracker is BodyTracker bodyTracker)
				{
					bodyTracker.AddPreferredSurvivorsForMerging(nomFaces);
				}
			}
			// One wrapper spans every group, so all trackers are prepared together before any
			// chain is searched or removed.
			using (new OnPrepareWrapper(collection))
			{
				FilletSearchHelper filter = FilletSearchHelper.DefaultBoth;
				foreach (KeyValuePair<INominalBody, FilletGroup> item in dictionary)
				{
					FilletGroup value3 = item.Value;
					value3.FindFillets(filter, masters);
					value3.FindBadConnectors();
					value3.RemoveFillets();
				}
			}
			return dictionary;
		}

		public static void Apply(IDictionary<INominalBody, FilletGroup> filletGroups)
		{
			if (filletGroups == null)
			{
				return;
			}
			ICollection<IReusableLabelTracker> collection = new List<IReusableLabelTracker>();
			foreach (FilletGroup value in filletGroups.Values)
			{
				collection.Add(value.Tracker);
			}
			using (new OnApplyWrapper(collection))
			{
				foreach (FilletGroup value2 in filletGroups.Values)
				{
					value2.ReapplyFillets();
				}
			}
		}

		public static void ApplyWithCloneChains(IDictionary<INominalBody, FilletGroup> filletGroups)
		{
			if (filletGroups == null)
			{
				return;
			}
			ICollection<IReusableLabelTracker> collection = new List<IReusableLabelTracker>();
			foreach (FilletGroup value in filletGroups.Values)
			{
				collection.Add(value.Tracker);
			}
			using (new OnApplyWrapper(collection))
			{
				foreach (FilletGroup value2 in filletGroups.Values)
				{
					value2.ReapplyFilletsWithClone();
				}
			}
		}

		public static void Complete(ICollection<FilletGroup> groups)
		{
			if (groups == null)
			{
				return;
			}
			foreach (FilletGroup group in groups)
			{
				// Null groups and groups without a tracker are skipped.
				if (group != null && group.Tracker != null)
				{
					group.Tracker.Complete();
				}
			}
		}

		public static void ApplyAndComplete(IDictionary<INominalBody, FilletGroup> filletGroups)
		{
			// A null dictionary does nothing; otherwise every group is reapplied before any
			// tracker is completed.
			if (filletGroups != null)
			{
				Apply(filletGroups);
				Complete(filletGroups.Values);
			}
		}
	}
}
