/*
 * Evaluation over a stored selection definition that keeps, per selection bucket, monikers of the
 * selected evaluations and resolves them again in the current context. Static helpers filter raw
 * selections and turn evaluations into monikers that pass a serializability and attribute check,
 * which can be memoized in a static cache. Instance methods pass queries and edits on to the
 * definition. They also keep a per-bucket cache of resolved survivors, cleared when the selection
 * changes or when the all-documents update state moves on. ApplyReplacements rewrites each bucket
 * through a replacement callback.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class StoredSelection : Evaluation, IStoredSelection, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IStoredSelection>, IHasReferences
    {
        /// <summary>
        /// Results of CheckCachedMoniker keyed by moniker, shared by every StoredSelection.
        /// EnableMonikerCache empties it whenever it is called.
        /// </summary>
        private static Dictionary<IMoniker<IEvaluation>, bool> mbmap = new Dictionary<IMoniker<IEvaluation>, bool>();
        /// <summary>
        /// Sends CheckMoniker to the memoized check, and also picks where ApplyReplacements reads
        /// each bucket from.
        /// </summary>
        private static bool cacheEnabled = false;

        /// <summary>
        /// Last value of Document.UpdateStateOfAllDocuments seen by CheckUpdateSurvivors.
        /// </summary>
        private ObjectId lastWorldUpdateState;
        /// <summary>
        /// Resolved survivors per bucket, filled lazily by GetSelectionSurvivors and cleared,
        /// wholly or per bucket, by every method that edits the selection.
        /// </summary>
        private readonly Dictionary<SelectionBucket, IList<IEvaluation>> survivors = new Dictionary<SelectionBucket, IList<IEvaluation>>();

        /// <summary>
        /// The map is cleared on both enabling and disabling, so results never carry over from an
        /// earlier period of caching.
        /// </summary>
        public static void EnableMonikerCache(bool enable)
        {
            mbmap.Clear();
            cacheEnabled = enable;
        }

        /// <summary>
        /// A moniker passes when XmlFieldSerializer accepts it and no
        /// AllowInStoredSelectionAttribute on its type, inherited ones included, has IsAllowed set
        /// to false. A type without the attribute is allowed, and the serializer's message is
        /// discarded.
        /// </summary>
        public static bool CheckMoniker(IMoniker<IEvaluation> moniker)
        {
            if (cacheEnabled)
            {
                return CheckCachedMoniker(moniker);
            }

            string message;
            if (!XmlFieldSerializer.CheckSerializableObject(moniker, out message))
            {
                return false;
            }

            foreach (Attribute attribute in moniker.GetType().GetCustomAttributes(true))
            {
                AllowInStoredSelectionAttribute allowAttribute = attribute as AllowInStoredSelectionAttribute;
                if (allowAttribute != null && !allowAttribute.IsAllowed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same test as CheckMoniker, but the first result for each moniker is stored and
        /// returned on later calls. This works even when caching is off if the method is called
        /// directly.
        /// </summary>
        public static bool CheckCachedMoniker(IMoniker<IEvaluation> moniker)
        {
            string message;
            bool value;
            if (!mbmap.TryGetValue(moniker, out value))
            {
                if (!XmlFieldSerializer.CheckSerializableObject(moniker, out message))
                {
                    value = false;
                }
                else
                {
                    value = true;
                    foreach (Attribute attribute in ((object)moniker).GetType().GetCustomAttributes(true))
                    {
                        AllowInStoredSelectionAttribute allowAttribute = attribute as AllowInStoredSelectionAttribute;
                        if (allowAttribute != null && !allowAttribute.IsAllowed)
                        {
                            value = false;
                            break;
                        }
                    }
                }
                mbmap.Add(moniker, value);
            }
            return value;
        }

        /// <summary>
        /// Meant for a using block: the constructor saves the current flag and applies the new one,
        /// and Dispose restores the saved flag. Each of the two steps clears the map, and nested
        /// guards unwind in reverse order.
        /// </summary>
        public class MonikerCacheGuard : IDisposable
        {
            private bool m_prevVal;

            public MonikerCacheGuard(bool val)
            {
                m_prevVal = cacheEnabled;
                StoredSelection.EnableMonikerCache(val);
            }

            public void Dispose()
            {
                EnableMonikerCache(m_prevVal);
            }
        }

        /// <summary>
        /// Returns null unless the filtered primary and secondary counts add up to at least two.
        /// One primary and no secondary gives null, while two primaries give a new definition whose
        /// evaluation is returned. The counts are taken before the moniker check, so items dropped
        /// there still count.
        /// </summary>
        public static IStoredSelection Create(IStoredSelectionTable parent, ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("primarySelection", selections);
            int primaryCount;
            int secondaryCount;
            List<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> filteredSelections = GetFilteredSelections(selections, out primaryCount, out secondaryCount, true);
            if (primaryCount + secondaryCount < 2)
            {
                return null;
            }

            StoredSelectionDef storedSelectionDef = new StoredSelectionDef(parent.Definition, filteredSelections);
            return storedSelectionDef.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// A bucket is kept only if its SelectionType has the Primary or the Secondary flag. Its
        /// items go into a Set, so duplicates collapse, and cameras and physics condition displays
        /// are skipped. Buckets left empty are dropped. For example, Primary with {A, A, camera}
        /// becomes {A}, and primaryCount is 1.
        /// </summary>
        public static List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> GetFilteredEvaluations(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections, out int primaryCount, out int secondaryCount, bool convertMeshPointToPersistent = false)
        {
            List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> list = new List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>();
            primaryCount = 0;
            secondaryCount = 0;
            foreach (KeyValuePair<SelectionBucket, ICollection<IEvaluation>> selection in selections)
            {
                if ((selection.Key.SelectionType & SelectionType.Primary) == 0 && (selection.Key.SelectionType & SelectionType.Secondary) == 0)
                {
                    continue;
                }

                Set<IEvaluation> set = new Set<IEvaluation>();
                foreach (IEvaluation item in selection.Value)
                {
                    if (item is ICamera || item is IPhysicsConditionDisplay)
                    {
                        continue;
                    }

                    // With conversion on, each mesh point is replaced in the set by the persistent
                    // mesh point created from it.
                    if (convertMeshPointToPersistent)
                    {
                        IMeshPoint meshPoint = item as IMeshPoint;
                        if (meshPoint != null)
                        {
                            IPersistentMeshPoint persistentMeshPoint = meshPoint.CreatePersistentMeshPoint();
                            set.Add(persistentMeshPoint);
                            continue;
                        }
                    }
                    set.Add(item);
                }
                if (CollectionHelper.IsEmpty(set))
                {
                    continue;
                }

                list.Add(new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(selection.Key, set));
                // The counts are assigned, not added, and only for buckets equal to
                // SelectionBucket.Primary or SelectionBucket.Secondary. Other buckets that carry
                // those flags are kept but not counted.
                if (selection.Key == SelectionBucket.Primary)
                {
                    primaryCount = set.Count;
                }
                else if (selection.Key == SelectionBucket.Secondary)
                {
                    secondaryCount = set.Count;
                }
            }
            return list;
        }

        /// <summary>
        /// Runs GetFilteredEvaluations and then maps each surviving bucket to the monikers that
        /// pass CheckMoniker, keeping bucket order.
        /// </summary>
        public static List<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> GetFilteredSelections(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections, out int primaryCount, out int secondaryCount, bool convertMeshPointToPersistent = false)
        {
            List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> filteredEvaluations = GetFilteredEvaluations(selections, out primaryCount, out secondaryCount, convertMeshPointToPersistent);
            List<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> list = new List<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>>();
            foreach (KeyValuePair<SelectionBucket, ICollection<IEvaluation>> item in filteredEvaluations)
            {
                ICollection<IMoniker<IEvaluation>> selectionMonikers = GetSelectionMonikers(item.Value);
                list.Add(new KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>(item.Key, selectionMonikers));
            }
            return list;
        }

        /// <summary>
        /// Items with a null moniker, or whose moniker fails CheckMoniker, are left out.
        /// </summary>
        private static ICollection<IMoniker<IEvaluation>> GetSelectionMonikers(ICollection<IEvaluation> selection)
        {
            LazyList<IMoniker<IEvaluation>> lazyList = default(LazyList<IMoniker<IEvaluation>>);
            foreach (IEvaluation item in selection)
            {
                IMoniker<IEvaluation> moniker = item.Moniker;
                if (moniker != null && CheckMoniker(moniker))
                {
                    lazyList.Add(moniker);
                }
            }
            return lazyList.List;
        }

        /// <summary>
        /// Unlike Moniker below, which always uses this evaluation's own Context, this builds the
        /// moniker relative to the given source context.
        /// </summary>
        public IMoniker<IStoredSelection> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IStoredSelection>(sourceContext);
        }

        public IMoniker<IStoredSelection> Moniker
        {
            get
            {
                return GetMoniker<IStoredSelection>(Context);
            }
        }

        protected internal StoredSelection(IEvalContext context, IStoredSelectionDef def)
            : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public IStoredSelectionDef Definition
        {
            get
            {
                return (IStoredSelectionDef)base.Definition;
            }
        }

        public IStoredSelectionTable Parent
        {
            get
            {
                return (IStoredSelectionTable)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Adds the update state of each non-null survivor, so the recorded state follows the
        /// selected objects as well. Iterating may resolve survivors and fill their cache.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (IEvaluation current in AllSelectionSurvivors)
            {
                if (current != null)
                {
                    state.AddState(current.UpdateState);
                }
            }
        }

        public ICollection<IEvaluation> PrimarySelection
        {
            get
            {
                return GetSelection(SelectionBucket.Primary);
            }
            set
            {
                SetSelection(SelectionBucket.Primary, value);
            }
        }

        public ICollection<IEvaluation> SecondarySelection
        {
            get
            {
                return GetSelection(SelectionBucket.Secondary);
            }
        }

        /// <summary>
        /// Resolves the definition's monikers directly in Context. This is separate from the cached
        /// survivor lists.
        /// </summary>
        public ICollection<IEvaluation> GetSelection(SelectionBucket bucket)
        {
            return EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetSelection(bucket));
        }

        public ICollection<IEvaluation> GetSelectionOfEvals(SelectionBucket bucket, IEvalContext context)
        {
            return Definition.GetSelectionOfEvals(bucket, context);
        }

        /// <summary>
        /// Stores the given evaluations' monikers as they are, without filtering or CheckMoniker,
        /// and drops the cached survivors of that bucket only.
        /// </summary>
        public void SetSelection(SelectionBucket bucket, ICollection<IEvaluation> evaluations)
        {
            Definition.SetSelection(bucket, evaluations.Select((IEvaluation e) => e.Moniker).ToArray());
            if (survivors.ContainsKey(bucket))
            {
                survivors.Remove(bucket);
            }
        }

        /// <summary>
        /// ContainAny, ContainAll, ContainedBy and EquivalentTo all convert the input with the
        /// unfiltered per-bucket moniker dictionary and leave the answer to the definition.
        /// </summary>
        public bool ContainAny(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections)
        {
            return Definition.ContainAny(GetSelectionMonikers(newSelections));
        }

        public bool ContainAll(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections)
        {
            return Definition.ContainAll(GetSelectionMonikers(newSelections));
        }

        public bool ContainedBy(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections)
        {
            return Definition.ContainedBy(GetSelectionMonikers(newSelections));
        }

        public bool EquivalentTo(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections)
        {
            return Definition.EquivalentTo(GetSelectionMonikers(newSelections));
        }

        /// <summary>
        /// Filters with mesh point conversion before adding, while RemoveSelection uses unfiltered
        /// monikers. Survivors are cleared only when at least one entry was added, and the filtered
        /// counts are not used.
        /// </summary>
        public int AddSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections)
        {
            int primaryCount;
            int secondaryCount;
            List<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> filteredSelections = GetFilteredSelections(newSelections, out primaryCount, out secondaryCount, true);
            int addedCount = Definition.AddSelection(filteredSelections);
            if (addedCount > 0)
            {
                survivors.Clear();
            }
            return addedCount;
        }

        public int RemoveSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections)
        {
            int removedCount = Definition.RemoveSelection(GetSelectionMonikers(newSelections));
            if (removedCount > 0)
            {
                survivors.Clear();
            }
            return removedCount;
        }

        /// <summary>
        /// Dictionary.Add throws if the input repeats a bucket. No items are filtered out, so null
        /// monikers are passed on as they are.
        /// </summary>
        private Dictionary<SelectionBucket, ICollection<IMoniker<IEvaluation>>> GetSelectionMonikers(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections)
        {
            Dictionary<SelectionBucket, ICollection<IMoniker<IEvaluation>>> dictionary = new Dictionary<SelectionBucket, ICollection<IMoniker<IEvaluation>>>();
            foreach (KeyValuePair<SelectionBucket, ICollection<IEvaluation>> newSelection in newSelections)
            {
                dictionary.Add(newSelection.Key, newSelection.Value.Select((IEvaluation e) => e.Moniker).ToArray());
            }
            return dictionary;
        }

        /// <summary>
        /// Merges the other selections' definitions into this one, and clears every cached survivor
        /// list when the merge reports a change.
        /// </summary>
        public bool MergeSelections(ICollection<IStoredSelection> otherSelections)
        {
            bool result = Definition.MergeSelections(otherSelections.Select((IStoredSelection e) => e.Definition).ToArray());
            if (result)
            {
                survivors.Clear();
            }
            return result;
        }

        /// <summary>
        /// CheckUpdateSurvivors runs first, so a cached list is never returned across a change in
        /// the global update state. The cached list itself is returned, not a copy.
        /// </summary>
        public ICollection<IEvaluation> GetSelectionSurvivors(SelectionBucket bucket)
        {
            CheckUpdateSurvivors();
            if (!survivors.TryGetValue(bucket, out IList<IEvaluation> value))
            {
                value = MakeSurvivorList(Context, Definition.GetSelection(bucket));
                survivors[bucket] = value;
            }
            return value;
        }

        /// <summary>
        /// A lazy iterator over buckets in Definition.Buckets order. An evaluation that survives in
        /// two buckets is yielded twice.
        /// </summary>
        public IEnumerable<IEvaluation> AllSelectionSurvivors
        {
            get
            {
                foreach (SelectionBucket bucket in Definition.Buckets)
                {
                    foreach (IEvaluation item in GetSelectionSurvivors(bucket))
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty input gives the shared EmptyList default. Otherwise each moniker can
        /// resolve to several survivors or to none, and a null result is skipped, so the count is
        /// only a capacity hint.
        /// </summary>
        private static IList<IEvaluation> MakeSurvivorList(IEvalContext context, ICollection<IMoniker<IEvaluation>> selectionMonikers)
        {
            if (selectionMonikers == null)
            {
                return EmptyList<IEvaluation>.Default;
            }
            int count = selectionMonikers.Count;
            if (count < 1)
            {
                return EmptyList<IEvaluation>.Default;
            }
            List<IEvaluation> list = new List<IEvaluation>(count);
            foreach (IMoniker<IEvaluation> selectionMoniker in selectionMonikers)
            {
                ICollection<IEvaluation> collection = selectionMoniker.ResolveSurvivors(context);
                if (collection != null)
                {
                    list.AddRange(collection);
                }
            }
            return list;
        }

        public ICollection<IEvaluation> PrimarySelectionSurvivors
        {
            get
            {
                return GetSelectionSurvivors(SelectionBucket.Primary);
            }
        }

        public ICollection<IEvaluation> SecondarySelectionSurvivors
        {
            get
            {
                return GetSelectionSurvivors(SelectionBucket.Secondary);
            }
        }

        /// <summary>
        /// Any change in the all-documents update state empties the cache for every bucket, and the
        /// new state is then recorded for the next check.
        /// </summary>
        private void CheckUpdateSurvivors()
        {
            ObjectId updateStateOfAllDocuments = Document.UpdateStateOfAllDocuments;
            if (updateStateOfAllDocuments != lastWorldUpdateState)
            {
                survivors.Clear();
            }
            lastWorldUpdateState = updateStateOfAllDocuments;
        }

        /// <summary>
        /// The bucket list is copied because SetSelection inside the loop may change
        /// Definition.Buckets. Buckets are read through GetSelection in Context for a
        /// NamedFilletSelection or when caching is off, and through the definition's
        /// GetSelectionOfEvals otherwise.
        /// </summary>
        public void ApplyReplacements(TryGetReplacement tryGetReplacements)
        {
            IStoredSelectionDef definition = Definition;
            foreach (SelectionBucket bucket in CollectionHelper.Copy(definition.Buckets))
            {
                ICollection<IEvaluation> evaluations;
                bool fix = this is NamedFilletSelection || !cacheEnabled;
                if (fix)
                {
                    evaluations = GetSelection(bucket);
                }
                else
                {
                    evaluations = GetSelectionOfEvals(bucket, Context);
                }
                List<IEvaluation> list = new List<IEvaluation>(evaluations.Count);
                bool changed = false;
                foreach (IEvaluation evaluation in evaluations)
                {
                    if (evaluation == null)
                    {
                        continue;
                    }

                    IEnumerable<IEvaluation> value;
                    bool replaced = false;
                    EdgePoint edgePoint = evaluation as EdgePoint;
                    // A callback that returns true with an empty sequence leaves replaced false,
                    // so the original evaluation is kept.
                    if (tryGetReplacements(evaluation, out value))
                    {
                        foreach (IEvaluation replacement in value)
                        {
                            list.Add(replacement);
                            replaced = true;
                        }
                    }
                    else if (edgePoint != null && !((ImplicitEvaluation<IEdgePoint>)edgePoint).IsDeleted)
                    {
                        IEvaluation parent = edgePoint.Parent;
                        if (tryGetReplacements(parent, out value))
                        {
                            foreach (IEvaluation replacementEdge in value)
                            {
                                IEvaluation edgePointForEdge = edgePoint.GetEdgePointForEdge(replacementEdge as IDesignEdge);
                                if (edgePointForEdge != null)
                                {
                                    list.Add(edgePointForEdge);
                                    replaced = true;
                                }
                            }
                        }
                    }
                    if (replaced)
                    {
                        changed = true;
                    }
                    else
                    {
                        list.Add(evaluation);
                    }
                }
                // Writes back when anything was replaced, or when dropped nulls changed the count.
                // For example, [A, null, B] with no replacements becomes [A, B], and 2 differs
                // from 3. A list left empty is not written. The write-back goes through the
                // CheckMoniker-filtering overload and clears only this bucket's survivors.
                if (changed || (list.Count > 0 && list.Count != evaluations.Count))
                {
                    definition.SetSelection(bucket, GetSelectionMonikers(list));
                    survivors.Remove(bucket);
                }
            }
        }
    }
}
