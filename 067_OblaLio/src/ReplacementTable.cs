/*
 * Records which objects replaced which others in a document, in two forward maps: one from
 * original ObjectId to survivor ids and one from original moniker to survivor monikers. Public add
 * and change methods build one of the nested undo actions, register its inverse with the
 * document's undo list, then apply it, so each change can be undone. A moniker-keyed reverse
 * cache, built lazily from both forward maps, answers "what did this come from" queries; actions
 * update it in place while it exists, and other paths set it to null so it is rebuilt. Survivor
 * queries walk forward and recurse through survivors that are deleted. updateState counts changes
 * so that CleanupReplacementTable trims dead leaf entries only when something changed since its
 * last run.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using OblaLio;
using JetBrains.Annotations;
using OblaLio.Serialization;

namespace OblaLio
{
    internal sealed class ReplacementTable : IReplayReplacementTable
    {
        /// <summary>
        /// Change counter, raised by MergeIn, RestoreFromArrays, ForceUpdate and any add action
        /// that actually changes a list; remove actions leave it unchanged.
        /// </summary>
        int updateState = 0;
        /// <summary>
        /// The value updateState had when cleanup last ran; while the two are equal,
        /// CleanupReplacementTable returns at once.
        /// </summary>
        int lastCleanupState = 0;
        [CanBeNull]
        readonly IInternalDocument document;
        /// <summary>
        /// Original id to its survivor ids. Add and remove actions replace the whole array, but
        /// ChangeReplacement overwrites one element of the stored array in place.
        /// </summary>
        readonly Dictionary<ObjectId, ObjectId[]> originalToReplacements = new Dictionary<ObjectId, ObjectId[]>();
        /// <summary>
        /// Counterpart of originalToReplacements for replacements whose original or survivors are
        /// not stored as ids.
        /// </summary>
        readonly Dictionary<IMoniker, IMoniker[]> monikerOriginalToReplacements = new Dictionary<IMoniker, IMoniker[]>();
        /// <summary>
        /// Survivor id to original id, written only while document.IsFeatureTrackEnabled is true;
        /// ChangeReplacement uses it to find the array that holds a survivor.
        /// </summary>
        readonly Dictionary<ObjectId, ObjectId> replacementsToOriginals = new Dictionary<ObjectId, ObjectId>();
        /// <summary>
        /// Lazily built reverse cache, survivor moniker to original moniker, covering both forward
        /// maps; null means it must be rebuilt by InitializeReplacementToOriginalsTable before use.
        /// It is excluded from serialization.
        /// </summary>
        [NonSerialized]
        Dictionary<IMoniker, IMoniker> replacementToOriginals = null; 

        public ReplacementTable(IInternalDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// A copy of other's entries for the document; with copyUpdateState a cleanup other has
        /// pending stays pending in the copy. The reverse cache is rebuilt on demand.
        /// </summary>
        public ReplacementTable(IInternalDocument document, ReplacementTable other, bool copyUpdateState)
            : this(document)
        {
            foreach (var originalAndReplacements in other.originalToReplacements)
                originalToReplacements[originalAndReplacements.Key] = ArrayHelper.Copy(originalAndReplacements.Value);
            foreach (var originalAndReplacements in other.monikerOriginalToReplacements)
                monikerOriginalToReplacements[originalAndReplacements.Key] = ArrayHelper.Copy(originalAndReplacements.Value);
            foreach (var replacementAndOriginal in other.replacementsToOriginals)
                replacementsToOriginals[replacementAndOriginal.Key] = replacementAndOriginal.Value;
            // Without copyUpdateState both counters stay 0 and equal, so the copy skips cleanup
            // until its first recorded change.
            if (copyUpdateState)
            {
                updateState = other.updateState;
                lastCleanupState = other.lastCleanupState;
            }
        }

        /// <summary>
        /// updateState is not touched, so a cleanup that was pending stays pending. An existing
        /// cache is emptied rather than set to null, which matches the now-empty tables.
        /// </summary>
        public void Clear()
        {
            replacementsToOriginals?.Clear();
            monikerOriginalToReplacements?.Clear();
            replacementToOriginals?.Clear();
            originalToReplacements?.Clear();
        }

        /// <summary>
        /// Id keys and survivor ids pass through converter, and moniker entries are taken
        /// unchanged. An original already present here has its survivor list overwritten, not
        /// combined.
        /// </summary>
        public void MergeIn(ReplacementTable other, Converter<ObjectId, ObjectId> converter)
        {
            foreach (var originalAndReplacement in other.originalToReplacements)
            {
                var key = converter(originalAndReplacement.Key);
                originalToReplacements[key] = Array.ConvertAll(originalAndReplacement.Value, converter);
            }

            foreach (var originalMonikerAndReplacementMoniker in other.monikerOriginalToReplacements)
            {
                monikerOriginalToReplacements[originalMonikerAndReplacementMoniker.Key] =
                    ArrayHelper.Copy(originalMonikerAndReplacementMoniker.Value);
            }

            // The reverse cache is merged only when both sides have it built. Otherwise it is
            // dropped to be rebuilt on demand.
            if (replacementToOriginals != null && other.replacementToOriginals != null)
            {
                foreach (var replacementMonikerAndOriginalMoniker in other.replacementToOriginals)
                {
                    replacementToOriginals[replacementMonikerAndOriginalMoniker.Key] =
                        replacementMonikerAndOriginalMoniker.Value;
                }
            }
            else
            {
                replacementToOriginals = null;
            }

            // Ensures the next CleanupReplacementTable call does its work.
            updateState++;
        }

        /// <summary>
        /// A Dictionary's Keys and Values enumerate in matching order, so objectIdKeys[i] belongs
        /// with objectIdValues[i] and monikerKeys[i] with monikerValues[i]; RestoreFromArrays
        /// depends on this pairing. Neither reverse map is written out.
        /// </summary>
        public void GetArraysForSerialization(out ObjectId[] objectIdKeys, out ObjectId[][] objectIdValues,
            out IMoniker[] monikerKeys, out IMoniker[][] monikerValues)
        {
            objectIdKeys = originalToReplacements.Keys.ToArray();
            objectIdValues = originalToReplacements.Values.ToArray();
            monikerKeys = monikerOriginalToReplacements.Keys.ToArray();
            monikerValues = monikerOriginalToReplacements.Values.ToArray();
        }

        /// <summary>
        /// Pairs index i of each key array with index i of its value array, so each value array
        /// must be at least as long as its key array. The given survivor arrays are stored as they
        /// are, and existing entries with the same key are overwritten.
        /// </summary>
        public void RestoreFromArrays(
            ObjectId[] objectIdKeys,
            ObjectId[][] objectIdValues,
            IMoniker[] monikerKeys,
            IMoniker[][] monikerValues)
        {
            for (var i = 0; i < objectIdKeys.Length; i++)
            {
                originalToReplacements[objectIdKeys[i]] =
                    objectIdValues[i];
            }

            for (var i = 0; i < monikerKeys.Length; i++)
            {
                monikerOriginalToReplacements[monikerKeys[i]] =
                    monikerValues[i];
            }

            // Marks the table as changed so the next cleanup runs over the restored entries.
            updateState++;
        }
        
        /// <summary>
        /// Returns null for an empty id or for an id with no persistent id; callers that walk or
        /// cache entries skip such ids.
        /// </summary>
        IMoniker IdToBasicMoniker(ObjectId id)
        {
            if (id.IsEmpty)
                return null;
            var persistentId = document.GetPersistentId(id);
            if (persistentId == PersistentId.Empty)
                return null;
            return new BasicMoniker(persistentId);
        }

        /// <summary>
        /// Only a BasicMoniker maps back to an id; any other moniker gives ObjectId.Empty, which
        /// callers take to mean "handle as a moniker entry".
        /// </summary>
        ObjectId MonikerToId(IMoniker moniker)
        {
            var basic = moniker as BasicMoniker;
            if (basic != null)
            {
                return document.GetObjectId(basic.Id);
            }
            return ObjectId.Empty;
        }

        /// <summary>
        /// When one survivor has several originals, the pair walked last wins. Id entries are
        /// walked before moniker entries, so a moniker entry overrides an id entry for the same
        /// survivor moniker.
        /// </summary>
        void InitializeReplacementToOriginalsTable()
        {
            replacementToOriginals = new Dictionary<IMoniker, IMoniker>();
            foreach (var replacementAndOriginal in WalkReplacements())
            {
                replacementToOriginals[replacementAndOriginal.Value] =
                    replacementAndOriginal.Key;
            }
        }
        
        /// <summary>
        /// A lazy iterator that yields one pair per original and survivor. Id entries are turned
        /// into BasicMonikers, and any entry whose original or survivor has no persistent id is
        /// skipped; moniker entries are yielded as stored. Changing the maps while the result is
        /// being enumerated makes the Dictionary enumerator throw.
        /// </summary>
        public IEnumerable<KeyValuePair<IMoniker, IMoniker>> WalkReplacements()
        {
            foreach (var originalToReplacementId in originalToReplacements)
            {
                var originalMoniker = IdToBasicMoniker(originalToReplacementId.Key);
                if (originalMoniker == null)
                    continue;     
                foreach (var replacementId in originalToReplacementId.Value)
                {
                    var replacementMoniker = IdToBasicMoniker(replacementId);
                    if (replacementMoniker == null)
                        continue;
                    yield return new KeyValuePair<IMoniker, IMoniker>(originalMoniker, replacementMoniker);
                }
            }
            foreach (var originalToReplacementMoniker in monikerOriginalToReplacements)
            {
                foreach (var replacementMoniker in originalToReplacementMoniker.Value)
                {
                    yield return new KeyValuePair<IMoniker, IMoniker>(originalToReplacementMoniker.Key, replacementMoniker);
                }
            }
        }

        /// <summary>
        /// Splits the replacement between the two maps. For example, if original resolves to id 5
        /// and survivors are M1 (resolving to id 7) and a non-basic M2, the id map gets 5 =&gt; [7]
        /// through the ObjectId overload and the moniker map gets original =&gt; [M2]. If original
        /// itself does not resolve to an id, every survivor goes to the moniker map.
        /// </summary>
        public void LogReplacement(IMoniker original, ICollection<IMoniker> survivors)
        {
            var id = MonikerToId(original);
            ICollection<IMoniker> otherSurvivors;
            if (id.IsEmpty)
            {
                otherSurvivors = survivors;
            }
            else
            {
                otherSurvivors = new List<IMoniker>();
                var ids = new List<ObjectId>();
                foreach (var otherSurvivor in survivors)
                {
                    var survivorId = MonikerToId(otherSurvivor);
                    if (survivorId.IsEmpty)
                    {
                        otherSurvivors.Add(otherSurvivor);
                    }
                    else
                    {
                        ids.Add(survivorId);
                    }
                }
                if (ids.Count > 0)
                {
                    LogReplacement(id, ids);
                }

                // Every survivor went to the id map, so no empty moniker action is recorded.
                if (otherSurvivors.Count == 0)
                    return;
            }
            // The inverse is registered before Apply; undoing it removes exactly the survivors
            // listed in this action.
            var action = new UndoAddMonikerReplacementsAction(this, original, otherSurvivors.ToArray(), true);
            ((IDocument)document).AddUndoAction(action.GetRedoAction());
            action.Apply();
        }
        
        /// <summary>
        /// Same as the ObjectId overload of AddReplacements, including the copying of custom
        /// attributes.
        /// </summary>
        public void LogReplacement(ObjectId original, ICollection<ObjectId> survivors,
            Definition originalDef = null, ICollection<Definition> survivorDefs = null)
        {
            AddReplacements(original, survivors, originalDef, survivorDefs);
        }

        /// <summary>
        /// The reverse id entries are removed only under feature tracking, the only time they are
        /// written. Unlike the add paths, this registers no undo action and leaves updateState and
        /// the moniker cache as they are.
        /// </summary>
        void IReplayReplacementTable.RemoveReplacements(ObjectId id)
        {
            if (((IDocument)document).IsFeatureTrackEnabled && originalToReplacements.TryGetValue(id,
                    out var replacements))
            {
                foreach (var replacementId in replacements)
                {
                    replacementsToOriginals.Remove(replacementId);
                }
            }
            originalToReplacements?.Remove(id);
        }

        /// <summary>
        /// Uses the same split between id and moniker maps as the moniker overload of
        /// LogReplacement, but takes any enumerable of survivors.
        /// </summary>
        public void AddReplacements(IMoniker original, IEnumerable<IMoniker> survivors)
        {
            var id = MonikerToId(original);
            ICollection<IMoniker> otherSurvivors;
            if (id.IsEmpty)
            {
                otherSurvivors = survivors.Create();
            }
            else
            {
                otherSurvivors = new List<IMoniker>();
                var ids = new List<ObjectId>();
                foreach (var otherSurvivor in survivors)
                {
                    var survivorId = MonikerToId(otherSurvivor);
                    if (survivorId.IsEmpty)
                    {
                        otherSurvivors.Add(otherSurvivor);
                    }
                    else
                    {
                        ids.Add(survivorId);
                    }
                }
                if (ids.Count > 0)
                {
                    AddReplacements(id, ids);
                }

                if (otherSurvivors.Count == 0)
                    return;
            }

            var action = new UndoAddMonikerReplacementsAction(this, original, otherSurvivors.ToArray(), true);
            ((IDocument)document).AddUndoAction(action.GetRedoAction());
            action.Apply();
        }

        /// <summary>
        /// The id passed as original is treated as a survivor: Apply renames it to newId inside the
        /// survivor array of whatever original holds it. The registered inverse swaps the two ids,
        /// so undo renames it back.
        /// </summary>
        public void ChangeReplacement(ObjectId original, ObjectId newId)
        {
            var action = new UndoChangeIdReplacementAction(this, newId, original);
            ((IDocument)document).AddUndoAction(action.GetRedoAction());
            action.Apply();
        }
        
        /// <summary>
        /// One class serves both directions; swapping newId and original in GetRedoAction yields
        /// the inverse rename.
        /// </summary>
        private class UndoChangeIdReplacementAction : IUndoAction
        {
            private ObjectId original;
            private ObjectId newId;
            private ReplacementTable table;

            public UndoChangeIdReplacementAction(
                ReplacementTable table,
                ObjectId newId,
                ObjectId original)
            {
                this.table = table;
                this.newId = newId;
                this.original = original;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoChangeIdReplacementAction(table, original, newId);
            }

            public void Apply()
            {
                // Finds the owning original only through replacementsToOriginals, so the array is
                // edited only when feature tracking filled that map. Otherwise only the Remove
                // below runs.
                if (table.replacementsToOriginals.TryGetValue(original, out var originalkey) &&
                    table.originalToReplacements.TryGetValue(originalkey, out var arraybuild))
                {
                    var index = ArrayHelper.IndexOf(arraybuild, original);
                    if (index > -1)
                    {
                        // Overwrites the element in the stored array itself, without raising
                        // updateState or touching the moniker cache.
                        arraybuild[index] = newId;
                    }

                    // The new id inherits the old one's original, and the old mapping is dropped
                    // just below.
                    table.replacementsToOriginals[newId] = originalkey;
                }

                table.replacementsToOriginals.Remove(original);
            }
        }

        /// <summary>
        /// After the undoable add, every custom attribute child of the original's definition is
        /// copied onto each survivor's definition. For example, two attributes and three survivors
        /// make six Copy calls. A missing original definition gives an empty collection, so nothing
        /// is copied.
        /// </summary>
        public void AddReplacements(ObjectId original, IEnumerable<ObjectId> survivors, [CanBeNull] Definition originalDef = null, [CanBeNull] IEnumerable<Definition> survivorDefs = null)
        {
            var survivorsArray = survivors.ToArray();
            var action = new UndoAddIdReplacementsAction(this, original, survivorsArray, true);
            ((IDocument)document).AddUndoAction(action.GetRedoAction());
            action.Apply();
            // The object cast makes this a reference null test that bypasses any overloaded == on
            // Definition.
            if ((object)originalDef == null)
                originalDef = (Definition)((IDocument)document).GetDefinition(original);
            var origCustomAtts = (object)originalDef != null ?
                (ICollection<ICustomAttributeDef>)         originalDef.GetChildren<ICustomAttributeDef>() :
                EmptyCollection<ICustomAttributeDef>.Default;
            // A lazy Select, so the survivor definitions are looked up only while the loop below
            // enumerates them.
            if (survivorDefs == null)
                survivorDefs = survivorsArray.Select(id => (Definition)document.GetDefinition(id));
            foreach (var def in survivorDefs)
            {
                foreach (var customAtt in origCustomAtts)
                {
                    customAtt.Copy(def);
                }
            }
        }

        /// <summary>
        /// Follows the reverse cache backward, nearest original first. For example, with 1 =&gt;
        /// [2] and 2 =&gt; [3], id 3 gives [2, 1]. The walk stops at an id with no persistent id,
        /// at an id with no recorded original, or at an original that does not map back to an id.
        /// </summary>
        public IList<ObjectId> GetExplicitOriginalsOnly(ObjectId id)
        {
            if (replacementToOriginals == null)
                InitializeReplacementToOriginalsTable();
            var result = new LazyList<ObjectId>();
            while (IdToBasicMoniker(id) is IMoniker idMoniker &&
                   replacementToOriginals.TryGetValue(idMoniker, out var originalId))
            {
                var originalOrCurrentId = MonikerToId(originalId);
                if (originalOrCurrentId.IsEmpty)
                    break;
                result.Add(originalOrCurrentId);
                id = originalOrCurrentId;
            }
            return result.List;
        }

        /// <summary>
        /// Same backward walk as GetExplicitOriginalsOnly, but on monikers directly, so non-basic
        /// originals are included and no id translation happens.
        /// </summary>
        public IList<IMoniker> GetOriginals(IMoniker moniker)
        {
            if (replacementToOriginals == null)
                InitializeReplacementToOriginalsTable();
            var result = new LazyList<IMoniker>();
            while (replacementToOriginals.TryGetValue(moniker, out var original))
            {
                result.Add(original);
                moniker = original;
            }
            return result.List;
        }

        public bool IsOriginalOf(ObjectId possibleOriginal, ObjectId possibleDescendant)
        {
            //early returns. basis does not handle non-persisted ids or same id as ancestor
            if (possibleOriginal >= possibleDescendant)
                return false;
            else if (possibleDescendant.IsEmpty || possibleOriginal.IsEmpty)
                return false;

            // The cache is needed only after the cheap early returns have passed.
            if (replacementToOriginals == null)
                InitializeReplacementToOriginalsTable();

            IMoniker possibleOriginalMoniker = null;
            var descendant = IdToBasicMoniker(possibleDescendant);
            // Walks ancestors from the descendant. With 3 => [7] and 7 => [9], IsOriginalOf(3, 9)
            // reaches 7 and then 3 and returns true. IsOriginalOf(5, 9) reaches 7, then 3, and
            // returns false because 3 is below 5.
            while (replacementToOriginals.TryGetValue(descendant, out var ancestor))
            {
                //lazy create basic moniker
                if (null == possibleOriginalMoniker)
                    possibleOriginalMoniker = IdToBasicMoniker(possibleOriginal);

                if (possibleOriginalMoniker.Equals(ancestor))
                    return true;

                if (ancestor is BasicMoniker basicAnc && !basicAnc.HasInterDocRelationship 
                    && document.GetObjectId(basicAnc.Id) < possibleOriginal)
                {
                    //has own id. if less than possibleOriginal we don't need to search farther
                    return false;
                }

                descendant = ancestor;
            }
            return false;
        }


        /// <summary>
        /// For each item, gets a tuple of the survivor and its offset generation from the original
        /// </summary>
        public IList<Tuple<ObjectId, int>> GetExplicitSurvivorsAndGenerationsOnly(ObjectId id, int baseGeneration)
        {
            if (!originalToReplacements.TryGetValue(id, out var survivors))
            {
                return EmptyList<Tuple<ObjectId, int>>.Default;
            }
            var tupleSet = new HashSet<Tuple<ObjectId, int>>();
            for (var i = 0; i < survivors.Length; i++)
            {
                if (document.IdIsDeleted(survivors[i]))
                {
                    // A deleted survivor that has no entry of its own adds nothing, because the
                    // recursive call returns an empty list.
                    tupleSet.AddRange(GetExplicitSurvivorsAndGenerationsOnly(survivors[i], baseGeneration + 1));
                }
                else
                {
                    tupleSet.Add(new Tuple<ObjectId, int>(survivors[i], baseGeneration));
                }
            }

            return new List<Tuple<ObjectId, int>>(tupleSet);
        }

        /// <summary>
        /// Id-only version of the survivor walk: deleted survivors are expanded recursively,
        /// duplicates are merged by the set, and moniker entries are not consulted.
        /// </summary>
        public IList<ObjectId> GetExplicitSurvivorsOnly(ObjectId id)
        {
            if (!originalToReplacements.TryGetValue(id, out var survivors))
                return EmptyList<ObjectId>.Default;
            var lazyList = new Set<ObjectId>();
            for (var i = 0; i < survivors.Length; i++)
            {
                if (document.IdIsDeleted(survivors[i]))
                    lazyList.AddRange(GetExplicitSurvivorsOnly(survivors[i]));
                else
                    lazyList.Add(survivors[i]);
            }
            return new List<ObjectId>(lazyList);
        }

        public IList<IMoniker> GetSurvivors(ObjectId id)
        {
            return GetSurvivors(IdToBasicMoniker(id));
        }

        /// <summary>
        /// result[0] holds the survivors reached directly from this moniker, and each recursive
        /// call appends its own lists after it. For example, with 1 =&gt; [2, 3], 2 deleted, 2
        /// =&gt; [4], 4 deleted and 4 =&gt; [5], the result is [[3], [], [5]]; the empty list is
        /// from 2, which has no live direct survivor.
        /// </summary>
        IList<IList<IMoniker>> GetSurvivorsByGeneration(IMoniker moniker)
        {
            var result = new List<IList<IMoniker>> {new List<IMoniker>()};
            ObjectId[] survivors;
            IMoniker[] monikerArray;
            var originalId = MonikerToId(moniker);
            if (!originalId.IsEmpty && originalToReplacements.TryGetValue(originalId, out survivors))
            {
                foreach (var survivor in survivors)
                {
                    if (document.IdIsDeleted(survivor))
                    {
                        // A deleted id survivor recurses through its BasicMoniker, so both its id
                        // entries and its moniker entries are followed.
                        result.AddRange(GetSurvivorsByGeneration(IdToBasicMoniker(survivor)));
                    }
                    else
                    {
                        result[0].Add(IdToBasicMoniker(survivor));
                    }
                }
            }
            if (monikerOriginalToReplacements.TryGetValue(moniker, out monikerArray))
            {
                foreach (var monikerSurvivor in monikerArray)
                {
                    // Moniker survivors count as live when they resolve directly; otherwise their
                    // own replacements are searched.
                    if (monikerSurvivor.IsDirectlyResolvable(document, null))
                    {
                        result[0].Add(monikerSurvivor);
                    }
                    else
                    {
                        result.AddRange(GetSurvivorsByGeneration(monikerSurvivor));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// determines if any reference has survivors. includes itself.
        /// uses recursive approach to avoid the nested enumerables. should avoid closure allocation on enumeration
        /// it doesn't mattter if deleted references then gets survivors because this case will be handled
        /// on the enumeration. i.e., we let it do some extra work in this use case to avoid writing a while loop with goto
        /// </summary>
        public bool HasSurvivors(IMoniker moniker)
        {
            // A moniker that still resolves needs no replacement, so it counts as having no
            // survivors; GetSurvivors makes the same early return.
            if (moniker.IsDirectlyResolvable(document, null))
                return false;

            ObjectId[] survivors;
            IMoniker[] monikerArray;
            var originalId = MonikerToId(moniker);
            if (!originalId.IsEmpty && originalToReplacements.TryGetValue(originalId, out survivors))
            {
                foreach (var survivor in survivors)
                {
                    if (document.IdIsDeleted(survivor))
                    {
                        if (HasSurvivors(IdToBasicMoniker(survivor)))
                            return true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            if (monikerOriginalToReplacements.TryGetValue(moniker, out monikerArray))
            {
                foreach (var monikerSurvivor in monikerArray)
                {
                    if (monikerSurvivor.IsDirectlyResolvable(document, null))
                    {
                        return true;
                    }
                    if(HasSurvivors(monikerSurvivor))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Flattens the lists from GetSurvivorsByGeneration in order, so directly reached survivors
        /// come before those found through deleted ones.
        /// </summary>
        public IList<IMoniker> GetSurvivors(IMoniker moniker)
        {
            if (moniker.IsDirectlyResolvable(document, null))
            {
                return EmptyList<IMoniker>.Default;
            }
            var result = new LazyList<IMoniker>();
            foreach (var generation in GetSurvivorsByGeneration(moniker))
            {
                result.AddRange(generation);
            }
            return result.List;
        }

        public void ForceUpdate(bool addUndoAction)
        {
            // Raising the counter makes the cleanup below run even when no change was recorded.
            updateState++;
            CleanupReplacementTable(addUndoAction);
        }

        /// <summary>
        /// The replacement table actively trims itself. If you call undefine on a face and then on the body you get back,
        /// the face replacement table is cleaned up to remove the original face. This allows the book keeping to be
        /// maintained much more simply when there are multiple owners of an element referencing small parts of it.
        /// 
        /// For example, a face owned by both a body and a component. When replayMoves is called on the body
        /// the face gets a new id and is subsequently nuked when the body is deleted. The component still needs to know
        /// what happened to the face, though. Note that in this scenario, maintaining the replacement table entry is
        /// also necessary to make major versioning work because you need to be able to follow from a face to a plane
        /// when discarding from the body.
        /// 
        /// The initial trigger to clean up the replacement table is when an persisted element is irreversibly deleted
        /// (compressed away). A persisted element could, of course, result from an initial design move or a move
        /// while replaying and because most elements are actually undeleted, this would be very costly. So what we
        /// do instead is implement a delayed cleanup.
        ///
        /// The trigger keeps track of a state variable that is incremented every time the replacement table is updated.
        /// When cleanup is called, it is only performed if the updated state variable has changed since the last cleanup.
        /// </summary>
        public void CleanupReplacementTable(bool addUndoAction)
        {
            if (lastCleanupState == updateState)
                return;
            // Stored before the passes. Any re-add made by RemoveSurvivors raises updateState past
            // this value, so the next call runs again.
            lastCleanupState = updateState;

            bool changedUpdateState;
            do
            {
                //initialize the replacement cache only if needed
                if (replacementToOriginals == null)
                    InitializeReplacementToOriginalsTable();

                var allMonikersToRemove = new MultiValueDictionary<IMoniker, IMoniker>();
                var allObjectsToRemove = new MultiValueDictionary<ObjectId, ObjectId>();

                //look for replacements of the form A => M(B) => C, where either M(B) or A, or M(B) and C have been deleted. We remove these.
                var itemsToRemove = 0;
                // Only leaf survivors are considered: a survivor that has entries of its own is
                // skipped. For example, with 1 => [2], 2 => [3] and 3 deleted, the first pass
                // removes 3 from 2's list, which removes 2's entry. The next pass then sees 2 as a
                // leaf and removes it from 1's list if 2 is deleted too.
                foreach(var originalToMoniker in replacementToOriginals)
                {
                    var id = originalToMoniker.Key;
                    var original = originalToMoniker.Value;
                    var origId = MonikerToId(id);
                    if (monikerOriginalToReplacements.ContainsKey(id) || (!origId.IsEmpty && originalToReplacements.ContainsKey(origId)))
                        continue;
                    // An id survivor is dead when the document reports it deleted; a survivor that
                    // is only a moniker is dead when it no longer resolves.
                    if (origId.IsEmpty ? !id.IsDirectlyResolvable(document, null) : document.IdIsDeleted(origId))
                    {
                        if (!origId.IsEmpty)
                        {
                            var originalOriginalId = MonikerToId(original);
                            if (!originalOriginalId.IsEmpty)
                            {
                                allObjectsToRemove.Add(originalOriginalId, origId); //A => M(B) => C
                                itemsToRemove++;
                                continue;
                            }
                        }
                        // This branch also catches an id survivor whose original does not map back
                        // to an id, so that pair is removed from the moniker map.
                        allMonikersToRemove.Add(original, id); //M(B) => C
                        itemsToRemove++;
                    }
                }
                // Passes repeat until one removes nothing.
                changedUpdateState = itemsToRemove > 0;

                if (changedUpdateState)
                {
                    RemoveSurvivors(monikerOriginalToReplacements, allMonikersToRemove, 
                        (original, survivors, add) => new UndoAddMonikerReplacementsAction(this, original, survivors, add),
                        addUndoAction);
                    RemoveSurvivors(originalToReplacements, allObjectsToRemove, 
                        (original, survivors, add) => new UndoAddIdReplacementsAction(this, original, survivors, add), addUndoAction);
                    // Dropping the cache forces the next pass to rebuild it from the trimmed
                    // tables, so survivors that have just become leaves are seen.
                    replacementToOriginals = null;
                } 
            } while (changedUpdateState); //repeat in case there are multiple levels of replacements
        }

        /// <summary>
        /// Removes the listed survivors from each original's list. If fewer are listed than the
        /// original holds, the whole list is removed and the rest are re-added, as two actions. For
        /// example, [2, 3, 4] with {3} listed becomes remove [2, 3, 4], then add [2, 4]. The list
        /// named removedObjects holds those kept survivors.
        /// </summary>
        void RemoveSurvivors<T>(Dictionary<T, T[]> allObjects, MultiValueDictionary<T, T> allObjectsToRemove,
            Func<T,T[],bool,IUndoAction> getUndoAction, bool addUndoAction)
        {
            foreach (var objectAndSurvivors in allObjectsToRemove)
            {
                var allObjectsArray = objectAndSurvivors.Value.ToArray();
                ICollection<T> removedObjects = null;
                // An original that no longer has an entry is skipped.
                if (!allObjects.TryGetValue(objectAndSurvivors.Key, out var survivorObjects))
                    continue;
                if (survivorObjects.Length > objectAndSurvivors.Value.Count)
                {
                    allObjectsArray = survivorObjects;
                    removedObjects = new List<T>(survivorObjects);
                    foreach(var obj in objectAndSurvivors.Value)
                    {
                        removedObjects.Remove(obj);
                    }
                }
                var action = getUndoAction(objectAndSurvivors.Key, allObjectsArray, false);
                // The inverse is registered only when the caller asks for undo; the change is
                // applied either way.
                if (addUndoAction)
                    ((IDocument)document).AddUndoAction(action.GetRedoAction());
                action.Apply();

                if (removedObjects != null)
                {
                    action = getUndoAction(objectAndSurvivors.Key, removedObjects.ToArray(), true);
                    if (addUndoAction)
                        ((IDocument)document).AddUndoAction(action.GetRedoAction());
                    action.Apply();
                }
            }
        }

        /// <summary>
        /// The add flag selects whether Apply merges or removes the survivors. GetRedoAction flips
        /// only the flag, so the inverse removes what an add added or re-adds what a removal
        /// removed.
        /// </summary>
        private class UndoAddMonikerReplacementsAction : IUndoAction
        {
            readonly ReplacementTable table;
            readonly IMoniker original;
            readonly IMoniker[] survivors;
            readonly bool add;

            public UndoAddMonikerReplacementsAction(ReplacementTable table, IMoniker original, IMoniker[] survivors, bool add)
            {
                this.table = table;
                this.original = original;
                this.survivors = survivors;
                this.add = add;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoAddMonikerReplacementsAction(table, original, survivors, !add);
            }

            public void Apply()
            {
                if (add)
                {
                    var newSet = new Set<IMoniker>();
                    if (table.monikerOriginalToReplacements.TryGetValue(original, out var existingSurvivors))
                    {
                        newSet.AddRange(existingSurvivors);
                    }
                    var originalCount = newSet.Count;
                    newSet.AddRange(survivors);
                    // When nothing new was added, the stored array, updateState and the cache all
                    // stay unchanged.
                    if (originalCount == newSet.Count)
                        return; //no change - no need to notify
                    table.monikerOriginalToReplacements[original] = newSet.ToArray();
                    table.updateState++;
                    // An existing cache is patched in place; a null cache will include the new
                    // pairs when it is rebuilt.
                    if (table.replacementToOriginals != null)
                    {
                        foreach (var survivor in survivors)
                        {
                            table.replacementToOriginals[survivor] = original;
                        }
                    }
                }
                else
                {

                    if (table.monikerOriginalToReplacements.TryGetValue(original, out var allSurvivors))
                    {
                        var setOfSurvivors = new Set<IMoniker>(survivors);
                        var newSurvivors = new List<IMoniker>();
                        foreach (var currentSurvivor in allSurvivors)
                        {
                            if (!setOfSurvivors.Contains(currentSurvivor))
                            {
                                newSurvivors.Add(currentSurvivor);
                            }
                        }

                        // The key is removed once its list is empty; an empty array left under the
                        // key would make cleanup treat that key as still having replacements and
                        // skip it.
                        if (newSurvivors.Count == 0)
                        {
                            table.monikerOriginalToReplacements.Remove(original);
                        }
                        else
                        {
                            table.monikerOriginalToReplacements[original] = newSurvivors.ToArray();
                        }
                    }
                    // The removal path does not raise updateState.
                    if (table.replacementToOriginals != null)
                    {
                        foreach (var survivor in survivors)
                        {
                            table.replacementToOriginals.Remove(survivor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove behaviour as the moniker action, applied to the id map, and also
        /// kept in step with replacementsToOriginals while feature tracking is enabled.
        /// </summary>
        private class UndoAddIdReplacementsAction : IUndoAction
        {
            readonly ReplacementTable table;
            readonly ObjectId original;
            readonly ObjectId[] survivors;
            readonly bool add;

            public UndoAddIdReplacementsAction(ReplacementTable table, ObjectId original, ObjectId[] survivors, bool add)
            {
                this.table = table;
                this.original = original;
                this.survivors = survivors;
                this.add = add;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoAddIdReplacementsAction(table, original, survivors, !add);
            }

            public void Apply()
            {
                if (add)
                {
                    var newSet = new Set<ObjectId>();
                    if (table.originalToReplacements.TryGetValue(original, out var existingSurvivors))
                    {
                        newSet.AddRange(existingSurvivors);
                    }
                    var originalCount = newSet.Count;
                    newSet.AddRange(survivors);
                    if (originalCount == newSet.Count)
                        return; //no change - no need to notify

                    table.originalToReplacements[original] = newSet.ToArray();
                    if (table.document.IsFeatureTrackEnabled)
                    {
                        // Every survivor in the merged array is mapped back to this original, not
                        // only the ones just added.
                        foreach (var key in table.originalToReplacements[original])
                            table.replacementsToOriginals[key] = original;
                    }
                    table.updateState++;
                    if (table.replacementToOriginals != null)
                    {
                        var originalMoniker = table.IdToBasicMoniker(original);
                        foreach (var survivor in survivors)
                        {
                            table.replacementToOriginals[table.IdToBasicMoniker(survivor)] = originalMoniker;
                        }
                    }
                }
                else
                {
                    if (table.originalToReplacements.TryGetValue(original, out var allSurvivors))
                    {
                        var setOfSurvivors = new Set<ObjectId>(survivors);
                        var newSurvivors = new List<ObjectId>();
                        foreach (var currentSurvivor in allSurvivors)
                        {
                            if (!setOfSurvivors.Contains(currentSurvivor))
                            {
                                newSurvivors.Add(currentSurvivor);
                            }
                        }
                        // Clears the reverse id entries for every current survivor first; the kept
                        // ones are mapped back again below.
                        if (table.document.IsFeatureTrackEnabled && table.originalToReplacements.TryGetValue(original,
                                out var currentsurv))
                        {
                            foreach (var remove in currentsurv)
                                table.replacementsToOriginals.Remove(remove);
                        }
                        if (newSurvivors.Count == 0)
                        {
                            table.originalToReplacements.Remove(original);
                        }
                        else
                        {
                            table.originalToReplacements[original] = newSurvivors.ToArray();
                            if (table.document.IsFeatureTrackEnabled)
                            {
                                foreach (var key in newSurvivors)
                                    table.replacementsToOriginals[key] = original;
                            }
                        }
                    }
                    // Cache keys are BasicMonikers built from the survivor ids, matching how
                    // InitializeReplacementToOriginalsTable builds them.
                    if (table.replacementToOriginals != null)
                    {
                        foreach (var survivor in survivors)
                        {
                            table.replacementToOriginals.Remove(table.IdToBasicMoniker(survivor));
                        }
                    }
                }
            }
        }
    }
}
