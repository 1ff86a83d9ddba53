/*
 * Stores a selection of evaluation monikers, sorted into SelectionBucket groups, as a document
 * definition and keeps it valid as the model changes. The selections dictionary holds one moniker
 * list per bucket. SetSelection, AddSelection, RemoveSelection and MergeSelections call Backup
 * before they edit it. Update drops monikers that no longer resolve, swaps deleted objects for
 * their explicit survivors, rewraps them in their instance paths, and can discard the whole
 * selection when too few members remain. For serialization each bucket is compacted into distinct
 * instance paths, per-path counts and a flat object array, which SetObjectData rebuilds; a static,
 * switchable cache shared by all instances memoizes resolution in GetSelectionOfEvals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// A definition of a stored selection that tracks a stored selection on the group.
    /// </summary>
    [Serializable]
    public class StoredSelectionDef : DefinitionWithUpdate, IStoredSelectionDef, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Shared key taken from DefaultDefinitionUpdateWorkerWithNoPostUpdate, the same type whose
        /// worker CreateDefinitionUpdateWorker creates.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Create a new stored selection definition on the specified parent (group) definition.
        /// </summary>
        /// <param name="parent">The parent (group) definition.</param>
        /// <param name="selections">The initial content of the selection.</param>
        public StoredSelectionDef(IStoredSelectionTableDef parent, ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> selections)
            : base(parent)
        {
            // Empty buckets are skipped, so construction never stores a bucket with no monikers.
            // Each kept list is a fresh copy, and Dictionary.Add throws if the input repeats a
            // bucket key.
            foreach (KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>> bucket in selections)
            {
                if (bucket.Value.Count > 0)
                {
                    this.selections.Add(bucket.Key, new List<IMoniker<IEvaluation>>(bucket.Value));
                }
            }
        }

        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="other"></param>
        protected StoredSelectionDef(StoredSelectionDef other)
            : base(other)
        {
            // Copies each list so the clone and its source never share a mutable bucket; empty
            // buckets are dropped here as well.
            foreach (var bucket in other.selections)
            {
                if (bucket.Value.Count > 0)
                {
                    this.selections.Add(bucket.Key, new List<IMoniker<IEvaluation>>(bucket.Value));
                }
            }
        }

        /// <summary>
        /// Evaluates the stored selection contained within a document.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IStoredSelection GetEvaluation(IEvalContext context)
        {
            // The cast relies on the evaluation being the StoredSelection that CreateEvaluation
            // builds for this definition.
            return (IStoredSelection)base.GetEvaluation(context);
        }

        /// <inheritdoc mode="override" />
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new StoredSelection(context, this);
        }

        /// <summary>
        /// Goes through the clone constructor, so bucket lists are copied rather than shared.
        /// </summary>
        public override IDefinition Clone()
        {
            return new StoredSelectionDef(this);
        }

        /// <inheritdoc/>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <inheritdoc/>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// This is a flag which allow us to turn off the behavior of the selection set
        /// clean up on update.
        /// </summary>
        public bool IgnoreUpdate { get; set; }

        /// <inheritdoc/>
        public override bool Update()
        {
            // If the base update fails, nothing below runs and the selection is left as it was.
            if (!base.Update())
                return false;

            // With IgnoreUpdate set, the base update still runs, but nothing is pruned, no
            // survivors are applied and the selection is never discarded.
            if (IgnoreUpdate)
                return true;

            IDocument doc = Document;
            // While feature tracking regenerates, the cleanup is skipped and the selection is
            // reported as kept.
            if (doc.IsFeatureTrackRegenerating) 
                return true;

            // toUpdates receives only buckets that lost members; the two counters tally what
            // remains in Primary and Secondary for DiscardOnUpdate.
            Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>> toUpdates = new Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>>();
            int selectedPartsMinus = 0;
            int selectedBodiesMinus = 0;

            foreach (var bucket in selections)
            {
                // Grouping by instance path lets each path be resolved once. doc2 may move to an
                // external document, and every object on that path is then checked against that
                // document.
                CompactMonikerList(bucket.Value, out IMoniker<IInstance>[][] paths, out int[] pathCounts, out IMoniker<IEvaluation>[] objects);
                List<int> remove = new List<int>(0);
                for (int i = 0, j = 0; i < paths.Length; i++)
                {
                    InstanceMonikerList list = InstanceMonikerList.Create(paths[i]);
                    IDocument doc2 = doc;
                    bool list_resolvable = list.IsResolvableWithExternal(ref doc2);
                    // j runs across the flat objects array, so remove collects indices in
                    // ascending order; an unresolvable path removes every object under it.
                    for (int i_end = j + pathCounts[i]; j < i_end; ++j)
                        if (!list_resolvable || !objects[j].IsResolvable(doc2))
                            remove.Add(j);
                }
                int removeCount = remove.Count;
                if (removeCount > 0)
                {
                    // Rebuilds the bucket from the compacted arrays and consumes remove from the
                    // front; because i and remove both ascend, i never passes remove[0]. The
                    // result is grouped by path, so its order can differ from the stored one:
                    // [A/x, B/y, A/z] with x unresolvable becomes [A/z, B/y].
                    var result = new List<IMoniker<IEvaluation>>();
                    int i = 0;
                    for (int k = 0; k < paths.Length; ++k)
                    {
                        var list = InstanceMonikerList.Create(paths[k]);
                        for (int i_end = i + pathCounts[k]; i < i_end; ++i)
                            if (remove.Count == 0 || i < remove[0])
                                result.Add(list.CreateOccurrenceMoniker(objects[i]));
                            else if (i == remove[0])
                                remove.RemoveAt(0);
                    }
                    toUpdates.Add(bucket.Key, result);
                }

                // Other buckets do not count toward the discard test. Example: a Primary bucket of
                // 3 monikers with 1 removed adds 2 to selectedPartsMinus.
                if (bucket.Key == SelectionBucket.Primary)
                    selectedPartsMinus += bucket.Value.Count - removeCount;
                else if (bucket.Key == SelectionBucket.Secondary)
                    selectedBodiesMinus += bucket.Value.Count - removeCount;
            }
            // Returning false here happens before any write, so selections is left untouched.
            if (DiscardOnUpdate(selectedPartsMinus, selectedBodiesMinus))
                return false;
            
            // When something was pruned, only the pruned buckets get survivor replacement, and
            // they are written back unconditionally; an empty result removes the bucket. Buckets
            // that lost nothing keep their lists.
            if (toUpdates.Count > 0)
            {
                Backup();
                bool ignored;
                foreach (var bucket in Update(toUpdates, out ignored))
                {
                    if (bucket.Value.Count > 0)
                        selections[bucket.Key] = bucket.Value;
                    else
                        selections.Remove(bucket.Key);
                }
            }
            else
            {
                // Without pruning, every bucket goes through survivor replacement, and the results
                // are written back, after a Backup, only if some moniker was replaced.
                bool needsUpdate;
                var updates = Update(selections, out needsUpdate);
                if (needsUpdate)
                {
                    Backup();
                    foreach (var bucket in updates)
                    {
                        if (bucket.Value.Count > 0)
                            selections[bucket.Key] = bucket.Value;
                        else
                            selections.Remove(bucket.Key);
                    }
                }
            }
            // Only the first tool proxy whose ParentId equals this Id is updated, and its failure
            // makes this update fail too.
            if (ChildIds.Count > 0)
            {
                foreach (IToolProxyDef proxy in doc.GetDefinitionsWithUpdate<IToolProxyDef>())
                {
                    if (proxy.ParentId == Id)
                    {
                        if (proxy.Update())
                            break;
                        else
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// This returns every bucket, including those left empty. needsUpdate becomes true if any
        /// moniker was replaced by its survivors.
        /// </summary>
        private Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>> Update(Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>> bucketToEvals, out bool needsUpdate)
        {
            IDocument doc = this.Document;
            Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>> updated = new Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>>();
            needsUpdate = false;
            foreach (var item in bucketToEvals)
            {
                var update = Update(doc, item.Value, ref needsUpdate);
                updated.Add(item.Key, update);
            }
            return updated;
        }

        /// <summary>
        /// For each moniker, peels off any occurrence path, maps the master object to an ObjectId,
        /// and decides its fate. An empty id, or an id still defined in doc, keeps the moniker as
        /// it is. Otherwise the object is replaced by its explicit survivors: from the external
        /// document reached through the path when the moniker does not resolve locally, else from
        /// doc itself. The local lookup sets needsUpdate even when no survivor exists, which drops
        /// the moniker.
        /// </summary>
        private static List<IMoniker<IEvaluation>> Update(IDocument doc, ICollection<IMoniker<IEvaluation>> sourceEvals, ref bool needsUpdate)
        {
            var list = new List<IMoniker<IEvaluation>>();
            var survivors = new Set<ObjectId>();
            foreach (var originMon in sourceEvals)
            {
                BasicMoniker<IEvaluation> mon = originMon as BasicMoniker<IEvaluation>;
                OccurrenceMoniker<IEvaluation> occMon = originMon as OccurrenceMoniker<IEvaluation>;
                IMoniker<IInstance> occurrence = null;
                IList<IMoniker<IInstance>> path = null;
                if (occMon != null)
                {
                    OccurrenceMoniker<IEvaluation>.GetPathAndMaster(originMon, ref path, out var objPart);
                    occurrence = path.GetLastMember();
                    mon = objPart as BasicMoniker<IEvaluation>;
                }
                // Monikers that are not basic monikers, either directly or under an occurrence,
                // get ObjectId.Empty and pass through unchanged.
                ObjectId id = (mon == null) ? ObjectId.Empty : doc.GetObjectId(mon.Id);

                if (id.IsEmpty) 
                    list.Add(originMon);
                else
                {
                    var tmp = new List<IMoniker<IEvaluation>>();
                    if (doc.GetDefinition(id) != null)
                    {
                        survivors.Add(id);
                        tmp.Add(originMon);
                    }
                    else
                    {
                        bool foundExternal = false;
                        if (!mon.IsResolvable(doc) && path != null)
                        {
                            InstanceMonikerList externalPath = InstanceMonikerList.Create(path);
                            IDocument externalDoc = doc;
                            externalPath.IsResolvableWithExternal(ref externalDoc);
                            // The external route applies only when resolving the path actually
                            // reached another document. A stub document, or one with no survivors,
                            // keeps the original moniker without setting needsUpdate.
                            if (externalDoc != doc)
                            {
                                foundExternal = true;
                                IList<ObjectId> subs = externalDoc.IsStub ? null : externalDoc.GetExplicitSurvivorsOnly(id);
                                if (subs == null || CollectionHelper.IsEmpty(subs))
                                {
                                    survivors.Add(id);
                                    tmp.Add(originMon);
                                }
                                else
                                {
                                    needsUpdate = true;
                                    foreach (var subId in subs)
                                    {
                                        var def = externalDoc.GetDefinition(subId);
                                        if (def != null)
                                        {
                                            survivors.Add(subId);
                                            tmp.Add(new BasicMoniker<IEvaluation>(def));
                                        }
                                    }
                                }
                            }
                        }
                        if (!foundExternal)
                        {
                            needsUpdate = true;
                            foreach (var subId in doc.GetExplicitSurvivorsOnly(id))
                            {
                                var def = doc.GetDefinition(subId);
                                if (def != null)
                                {
                                    survivors.Add(subId);
                                    tmp.Add(new BasicMoniker<IEvaluation>(def));
                                }
                            }
                        }
                    }
                    foreach (var sub in tmp)
                    {
                        // Survivors of a moniker that had a path are rewrapped in that same path.
                        // Example: path [A, B, C] and survivor S give Occ(C, S), then Occ(B,
                        // Occ(C, S)), then Occ(A, Occ(B, Occ(C, S))), so A ends outermost. Kept
                        // originals are already occurrence monikers and are added unchanged.
                        if (occurrence == null || sub is OccurrenceMoniker<IEvaluation>)
                            list.Add(sub);
                        else
                        {
                            var subedObj = new OccurrenceMoniker<IEvaluation>(occurrence, sub);
                            // skip the last part which is covered by occurrence
                            foreach (var instance in path.Reverse().Skip(1))
                                subedObj = new OccurrenceMoniker<IEvaluation>(instance, subedObj);
                            list.Add(subedObj);
                        }
                    }
                }
            }
            return list;
        }

        protected virtual bool DiscardOnUpdate(int primariesToKeep, int secondariesToKeep)
        {
            // Example: a single primary alone is discarded (1 < 2); one primary plus one secondary
            // is kept; zero primaries is discarded whatever the secondary count. Subclasses can
            // override this threshold.
            return (primariesToKeep == 0) || (primariesToKeep + secondariesToKeep < 2);
        }

        public void UpdateAfterDocChange()
        {
            IEvalContext context = DocManager.Instance.GetContext(Document);
            // Iterates a snapshot so bucket values can be replaced inside the loop. Each moniker
            // is swapped for the moniker of what it resolves to; one whose resolution throws is
            // kept unchanged, and buckets are never removed here, even if empty.
            foreach (var bucket in selections.ToList())
            {
                List<IMoniker<IEvaluation>> newBucket = new List<IMoniker<IEvaluation>>();

                foreach (IMoniker<IEvaluation> mon in bucket.Value)
                {
                    try
                    {
                        IEvaluation resolved = mon.Resolve(context);
                        newBucket.Add(resolved.Moniker);
                    }
                    catch (Exception)
                    {
                        newBucket.Add(mon);
                    }
                }
                selections[bucket.Key] = newBucket;
            }
        }

        /// <summary>
        /// Deserializes a StoredSelectionDef.
        /// </summary>
        /// <param name="proxy"></param>
        protected internal StoredSelectionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Splits each moniker into instance path and master object and groups the objects by path
        /// into three parallel outputs. Example: [A/x, B/y, A/z] can give paths [A, B], pathCounts
        /// [2, 1] and objects [x, z, y].
        /// </summary>
        private static void CompactMonikerList(IList<IMoniker<IEvaluation>> monikers, out IMoniker<IInstance>[][] paths, out int[] pathCounts, out IMoniker<IEvaluation>[] objects)
        {
            Dictionary<InstanceMonikerList, List<IMoniker<IEvaluation>>> tempMap = new Dictionary<InstanceMonikerList, List<IMoniker<IEvaluation>>>();
            InstanceMonikerList lastList = null;
            List<IMoniker<IEvaluation>> lastMonikers = null;
            foreach (IMoniker<IEvaluation> mon in monikers)
            {
                IList<IMoniker<IInstance>> path = lastList;
                IMoniker<IEvaluation> monObj;
                OccurrenceMoniker<IEvaluation>.GetPathAndMaster(mon, ref path, out monObj);
                // Consecutive monikers on the same path reuse lastList and lastMonikers and skip
                // the dictionary lookup; a path seen earlier, but not just before, is found in
                // tempMap, so its objects still join one group.
                if (lastList == null || !lastList.Equals(path))
                {
                    lastList = InstanceMonikerList.Create(path);
                    if (!tempMap.TryGetValue(lastList, out lastMonikers))
                    {
                        lastMonikers = new List<IMoniker<IEvaluation>>();
                        tempMap[lastList] = lastMonikers;
                    }
                }
                lastMonikers.Add(monObj);
            }
            // Every moniker lands in exactly one group, so the counts sum to monikers.Count and
            // objects is filled completely, group by group, in tempMap's enumeration order.
            paths = new IMoniker<IInstance>[tempMap.Count][];
            pathCounts = new int[tempMap.Count];
            objects = new IMoniker<IEvaluation>[monikers.Count];
            int i = 0, j = 0;
            foreach (var pair in tempMap)
            {
                paths[i] = pair.Key.ToArray();
                pathCounts[i] = pair.Value.Count;
                pair.Value.CopyTo(objects, j);
                j += pair.Value.Count;
                ++i;
            }
        }

        /// <summary>
        /// Inverse of CompactMonikerList: the pathCounts[i] objects starting at j belong to
        /// paths[i]. The output keeps the grouped order, not the order the monikers had before
        /// compaction.
        /// </summary>
        private static IMoniker<IEvaluation>[] UncompactMonikerList(IMoniker<IInstance>[][] paths, int[] pathCounts, IMoniker<IEvaluation>[] objects)
        {
            var monikers = new IMoniker<IEvaluation>[objects.Length];
            int j = 0;
            for (int i = 0; i < paths.Length; ++i)
            {
                var list = InstanceMonikerList.Create(paths[i]);
                for (int i_end = j + pathCounts[i]; j < i_end; ++j)
                    monikers[j] = list.CreateOccurrenceMoniker(objects[j]);
            }
            return monikers;
        }

        /// <inheritdoc/>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Writes four parallel arrays indexed by bucket: each bucket's selection type and
            // name, and its compacted paths, counts and objects. SetObjectData reads them back by
            // the same index.
            base.GetObjectData(info, context);
            int size = selections.Count;
            Pair<ExtensibleEnum<SelectionType>, string>[] buckets = new Pair<ExtensibleEnum<SelectionType>, string>[size];
            IMoniker<IInstance>[][][] allPaths = new IMoniker<IInstance>[size][][];
            int[][] allPathCounts = new int[size][];
            IMoniker<IEvaluation>[][] allObjects = new IMoniker<IEvaluation>[size][];
            int i = 0;
            foreach (var bucket in selections)
            {
                buckets[i] = new Pair<ExtensibleEnum<SelectionType>, string>(bucket.Key.ExtensibleSelectionType, bucket.Key.Name);
                CompactMonikerList(bucket.Value, out IMoniker<IInstance>[][] paths, out int[] pathCounts, out IMoniker<IEvaluation>[] objects);
                allPaths[i] = paths;
                allPathCounts[i] = pathCounts;
                allObjects[i] = objects;
                ++i;
            }
            info.AddValue("buckets", buckets);
            info.AddValue("paths", allPaths);
            info.AddValue("pathCounts", allPathCounts);
            info.AddValue("objects", allObjects);

            // Names StoredSelectionDef_v1 as the type that reads this data back; SetObjectData
            // consumes its fields.
            DeserializationProxy.SetType(info, typeof(Serialization.StoredSelectionDef_v1));
        }

        private static SelectionBucket GetBucket(Pair<ExtensibleEnum<SelectionType>, string> type)
        {
            // Known buckets come back as the listed instances, so a deserialized key is the same
            // object as SelectionBucket.Primary or any other listed bucket; an unknown pair gets a
            // new bucket.
            foreach (var bucket in SelectionBucket.SelectionBuckets)
            {
                if (bucket.ExtensibleSelectionType == type.First && bucket.Name == type.Second)
                    return bucket;
            }
            return new SelectionBucket(type.First, type.Second);
        }

        internal void SetObjectData(Serialization.StoredSelectionDef_v1 data)
        {
            // Requires both buckets and selections. When selections has one entry per bucket,
            // those raw arrays are used; otherwise each bucket is rebuilt from its compacted
            // paths, counts and objects. Unlike the constructors, this adds empty buckets too.
            if (data.buckets != null && data.selections != null)
            {
                for (int i = 0; i < data.buckets.Length; ++i)
                {
                    SelectionBucket bucket = GetBucket(data.buckets[i]);
                    if (data.selections.Length == data.buckets.Length)
                        selections.Add(bucket, new List<IMoniker<IEvaluation>>(data.selections[i]));
                    else
                        selections.Add(bucket, new List<IMoniker<IEvaluation>>(UncompactMonikerList(data.paths[i], data.pathCounts[i], data.objects[i])));
                }
            }
            // The separate primarySelection and secondarySelection arrays go into Primary and
            // Secondary only when they are non-empty.
            if (data.primarySelection != null && data.primarySelection.Length > 0)
                selections.Add(SelectionBucket.Primary, new List<IMoniker<IEvaluation>>(data.primarySelection));
            if (data.secondarySelection != null && data.secondarySelection.Length > 0)
                selections.Add(SelectionBucket.Secondary, new List<IMoniker<IEvaluation>>(data.secondarySelection));
        }

        /// <summary>
        /// The selection state, one moniker list per bucket. Constructors and SetSelection drop
        /// empty buckets, but RemoveSelection, MergeSelections and SetObjectData can leave or
        /// create empty lists, so readers must not assume every list has members.
        /// </summary>
        private readonly Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>> selections = new Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>>();

        private readonly Dictionary<SelectionBucket, List<IEvaluation>> evalSelections = new Dictionary<SelectionBucket, List<IEvaluation>>();

        /// <inheritdoc/>
        public ICollection<IMoniker<IEvaluation>> GetSelection(SelectionBucket bucket)
        {
            // Returns a copy, so callers cannot change the stored list; an unknown bucket gives a
            // shared empty collection.
            if (!selections.TryGetValue(bucket, out List<IMoniker<IEvaluation>> monikers))
                return EmptyCollection<IMoniker<IEvaluation>>.Default;
            else
                return monikers.ToArray();
        }

        /// <summary>
        /// A utility class to toggle monikers resolution.
        /// </summary>
        public class MonikerCacheGuard : IDisposable
        {
            /// <summary>
            /// Constructor which set the new state of the moniker resolution flag.
            /// </summary>
            /// <param name="val"></param>
            public MonikerCacheGuard(bool val)
            {
                // Saving the previous flag lets nested guards restore each outer state in turn, as
                // in using (new MonikerCacheGuard(true)). Construction and Dispose both clear the
                // cache through EnableMonikerCache.
                this.m_prevVal = cacheEnabled;
                EnableMonikerCache(val);
            }

            /// <summary>
            /// Clears the moniker cache and sets the flag again.
            /// </summary>
            public void Dispose()
            {
                EnableMonikerCache(this.m_prevVal);
            }

            private bool m_prevVal;
        }

        /// <summary>
        /// Static, so one cache serves every instance and context. It is keyed by moniker alone:
        /// while caching is on, a resolved moniker returns the same evaluation for any later
        /// context until the cache is cleared.
        /// </summary>
        private static Dictionary<IMoniker<IEvaluation>, IEvaluation> monmap = new Dictionary<IMoniker<IEvaluation>, IEvaluation>();
        private static bool cacheEnabled;

        /// <summary>
        /// Enables or disables moniker resolution.
        /// </summary>
        /// <param name="enable"></param>
        public static void EnableMonikerCache(bool enable)
        {
            // Clearing on every toggle keeps a cache from outliving the period it was enabled for.
            monmap.Clear();
            cacheEnabled = enable;
        }

        /// <inheritdoc/>
        public ICollection<IEvaluation> GetSelectionOfEvals(SelectionBucket bucket, IEvalContext context)
        {
            if (!this.selections.TryGetValue(bucket, out List<IMoniker<IEvaluation>> monikers))
                return EmptyCollection<IEvaluation>.Default;
            else
            {
                var evals = new List<IEvaluation>();

                foreach (IMoniker<IEvaluation> mon in monikers)
                {
                    // Lookups and additions to monmap happen only while cacheEnabled is set.
                    IEvaluation eval;
                    // Example: while caching is on, two selections holding the same moniker
                    // resolve it once, and the second call reads monmap. An exception from Resolve
                    // propagates and caches nothing.
                    if (!cacheEnabled)
                        eval = mon.Resolve(context);
                    else if (!monmap.TryGetValue(mon, out eval))
                    {
                        eval = mon.Resolve(context);
                        monmap.Add(mon, eval);
                    }
                    evals.Add(eval);
                }
                return evals.ToArray();
            }
        }

        /// <inheritdoc/>
        public ICollection<SelectionBucket> Buckets
        {
            // The live key collection, so it reflects later edits to selections.
            get { return selections.Keys; }
        }

        /// <inheritdoc/>
        public void SetSelection(SelectionBucket bucket, ICollection<IMoniker<IEvaluation>> value)
        {
            // Backup precedes the change. An empty value removes the bucket rather than storing an
            // empty list, and a non-empty one is copied.
            Backup();
            if (value.Count > 0)
                selections[bucket] = new List<IMoniker<IEvaluation>>(value);
            else
                selections.Remove(bucket);
        }

        /// <inheritdoc/>
        public bool ContainAny(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections)
        {
            List<IMoniker<IEvaluation>> existing;
            // True at the first bucket that shares any moniker. Buckets absent here are skipped,
            // so empty input gives false.
            foreach (var bucket in newSelections)
            {
                if (selections.TryGetValue(bucket.Key, out existing))
                {
                    if (existing.ContainsAny(bucket.Value))
                        return true;
                }
            }
            return false;
        }

        /// <inheritdoc/>
        public bool ContainAll(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections)
        {
            List<IMoniker<IEvaluation>> existing;
            // Every given bucket must exist here and hold all of its monikers; empty input gives
            // true.
            foreach (var bucket in newSelections)
            {
                if (!selections.TryGetValue(bucket.Key, out existing))
                    return false;

                if (!existing.ContainsAll(bucket.Value))
                    return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public bool ContainedBy(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections)
        {
            // Each stored bucket must appear in newSelections and be covered by it, so more stored
            // buckets than given ones returns early. Keys are matched by a linear scan because
            // newSelections is only an ICollection.
            if (selections.Keys.Count > newSelections.Count)
                return false;

            foreach (var bucket in selections)
            {
                ICollection<IMoniker<IEvaluation>> newBucket = null;
                foreach (var pair in newSelections)
                {
                    if (bucket.Key == pair.Key)
                    {
                        newBucket = pair.Value;
                        break;
                    }
                }

                if (newBucket == null)
                    return false;

                if (!newBucket.ContainsAll(bucket.Value))
                    return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public bool EquivalentTo(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections)
        {
            // Requires the same number of buckets and, for each given bucket, a stored list that
            // CollectionHelper.Equals reports as equal.
            if (selections.Keys.Count != newSelections.Count)
                return false;

            List<IMoniker<IEvaluation>> existing;
            foreach (var bucket in newSelections)
            {
                if (!selections.TryGetValue(bucket.Key, out existing))
                    return false;

                if (!CollectionHelper.Equals<IMoniker<IEvaluation>>(existing, bucket.Value))
                    return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public int AddSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections)
        {
            // Returns how many monikers were added. A new bucket takes the whole given collection,
            // duplicates and empties included; an existing bucket gains only monikers it lacks.
            // Example: existing [a] plus [a, b, b] adds b once and returns 1, while a new bucket
            // given [b, b] stores both and returns 2.
            Backup();
            int count = 0;
            List<IMoniker<IEvaluation>> bucket;
            foreach (var pair in newSelections)
            {
                if (!selections.TryGetValue(pair.Key, out bucket))
                {
                    selections[pair.Key] = new List<IMoniker<IEvaluation>>(pair.Value);
                    count += pair.Value.Count;
                }
                else
                {
                    foreach (IMoniker<IEvaluation> mon in pair.Value)
                    {
                        if (!bucket.Contains(mon))
                        {
                            bucket.Add(mon);
                            ++count;
                        }
                    }
                }
            }
            return count;
        }

        /// <inheritdoc/>
        public int RemoveSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections)
        {
            // Removes one occurrence per given moniker and counts it; buckets emptied here stay in
            // selections.
            Backup();
            int count = 0;
            List<IMoniker<IEvaluation>> bucket;
            foreach (var pair in newSelections)
            {
                if (selections.TryGetValue(pair.Key, out bucket))
                {
                    foreach (IMoniker<IEvaluation> mon in pair.Value)
                    {
                        if (bucket.Contains(mon))
                        {
                            bucket.Remove(mon);
                            ++count;
                        }
                    }
                }
            }
            return count;
        }

        /// <inheritdoc/>
        public bool MergeSelections(ICollection<IStoredSelectionDef> otherSelections)
        {
            // Unions every other definition's buckets into this one and skips itself; the result
            // is true only if some moniker was new. A bucket is created even when the other
            // definition's bucket is empty, and Backup runs even if nothing changes.
            Backup();
            bool result = false;
            List<IMoniker<IEvaluation>> existing;
            foreach (IStoredSelectionDef other in otherSelections)
            {
                if (other != this)
                {
                    foreach (var bucket in other.Buckets)
                    {
                        if (!selections.TryGetValue(bucket, out existing))
                        {
                            existing = new List<IMoniker<IEvaluation>>();
                            selections[bucket] = existing;
                        }

                        foreach (var mon in other.GetSelection(bucket))
                        {
                            if (!existing.Contains(mon))
                            {
                                existing.Add(mon);
                                result = true;
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
