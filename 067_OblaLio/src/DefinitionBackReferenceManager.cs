/*
 * Keeps, for each tracked reference type, a two-way index between definitions and the definitions
 * they reference, so callers can ask which definitions point at a given one. A definition's
 * current references are grouped by reference type, and each group goes to a per-type table
 * created on first use. That table stores a forward map from each dependent to its sorted
 * determinant array and a reverse map from each determinant to the set of its dependents. Queries
 * with a sealed type read one table, while unsealed types union every table whose type derives
 * from them. Results can be turned back into definitions through the document manager, and every
 * recorded change bumps a shared static counter that undo restores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// A compressed data structure that tracks the relationship between
    /// one definition and the ones that reference it.  For examples,
    /// it can tell you which curves and pcurves reference a particular surface.
    /// A definition can only be tracked as a back reference if the definition
    /// itself implements <see cref="IDefinitionWithTrackedReferences"/>.
    /// Finally, a type of back reference is specified by a <b>sealed</b>
    /// class derived from the abstract class <see cref="TrackedReferenceType"/>.
    /// Each unique sealed class (e.g. StableReferences, ProductionMap, etc.)
    /// will be tracked in its own table but you can retrieve back references over
    /// a wider search range by using an unsealed type that represents the type
    /// of back reference you want to retrieve.
    /// 
    /// For example:
    ///
    /// DefinitionBackReferenceManager.GetBackReferenceDefinitions&lt;TopoEdge,StableReference&gt;(surface);
    /// will return you all the TopoEdges that reference surface
    /// </summary>
    public sealed class DefinitionBackReferenceManager
    {
        /// <summary>
        /// Private so the class is used only through its static members; all state lives in the
        /// static table dictionary and the static counter.
        /// </summary>
        private DefinitionBackReferenceManager()
        {
        }
        /// <summary>
        /// Holds the back references of one reference type. Both maps are keyed first by document
        /// runtime key, then by object id, and they mirror each other: each determinant in a
        /// dependent's forward array has that dependent in its reverse set. Changes run inside the
        /// base's Lock() and add undo actions unless an undo is rolling.
        /// </summary>
        private sealed class DefinitionTypedBackReferenceTable : DocumentRelatedUndoable, ISupportEmpty
        {
            /// <summary>
            /// The reference type this table was created for; the manager tests it against query
            /// types with IsAssignableFrom to decide which tables an unsealed query reads.
            /// </summary>
            private readonly Type referenceType;
            /// <summary>
            /// Read once from the type's attribute; decides whether lookups also include references
            /// made to the original names the queried id survives from.
            /// </summary>
            private readonly TrackedReferenceSurvivorRule trackedReferenceSurvivorRule;
            /// <summary>
            /// Forward map: dependent document, then dependent id, then the array of (document, id)
            /// pairs it references. The stored array is the one passed to TrackReferences and is
            /// compared with the next array for the same dependent.
            /// </summary>
            private Dictionary<RuntimeDocumentKey, Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]>> dependentsToDeterminants = new Dictionary<RuntimeDocumentKey, Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]>>();
            /// <summary>
            /// Reverse map: determinant document, then determinant id, then the set of (document,
            /// id) dependents. StopTrackingReferences removes inner entries once they become empty.
            /// </summary>
            private Dictionary<RuntimeDocumentKey, Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>>> determinantsToDependents = new Dictionary<RuntimeDocumentKey, Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>>>();

            internal DefinitionTypedBackReferenceTable(Type referenceType)
                : base(ActiveTarget)
            {
                this.referenceType = referenceType;
                // Example: a reference type without TrackedReferenceRulesAttribute falls to the
                // first branch and gets TrackPrimarySurvivor.
                TrackedReferenceRulesAttribute attr =
                    (TrackedReferenceRulesAttribute)Attribute.GetCustomAttribute(referenceType, typeof(TrackedReferenceRulesAttribute));
                if (attr == null)
                    this.trackedReferenceSurvivorRule = TrackedReferenceSurvivorRule.TrackPrimarySurvivor;
                else
                    this.trackedReferenceSurvivorRule = attr.TrackedReferenceSurvivorRule;
            }
            private TrackedReferenceSurvivorRule TrackedReferenceSurvivorRule {
                get { return trackedReferenceSurvivorRule; }
            }
            internal Type ReferenceType
            {
                get { return referenceType; }
            }
            /// <summary>
            /// Replaces the references recorded for one dependent. Order matters: old entries are
            /// removed first so no reverse set keeps a dependent that no longer points there. Then
            /// the forward entry is written and the dependent is added to each new determinant's
            /// reverse set. The undo actions pass addUndoAction false so replaying them records
            /// nothing.
            /// </summary>
            internal void TrackReferences(RuntimeDocumentKey docKey,
                                          ObjectId id,
                                          Pair<RuntimeDocumentKey, ObjectId>[] newRefs,
                                          bool addUndoAction = true)
            {
                using (Lock())
                {
                    // Gives an empty array, never null, when the document or id has no forward
                    // entry yet.
                    Pair<RuntimeDocumentKey, ObjectId>[] oldRefs = GetSavedReferences(docKey, id);

                    // Avoid re-entrant calls that accept to the same set
                    if (ArrayHelper.Equals(oldRefs, newRefs))
                        return;

                    // If we're already tracking something, then we're re-tracking and we need to kill the old ones
                    if (oldRefs.Length > 0)
                        StopTrackingReferences(docKey, id, true);

                    // Track New References
                    Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]> d;
                    // Inner dictionaries are created on first use per document and compare id keys
                    // with ObjectIdComparer.
                    if (!this.dependentsToDeterminants.TryGetValue(docKey, out d))
                        this.dependentsToDeterminants[docKey] = d = new Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]>(ObjectIdComparer.Instance);
                    d[id] = newRefs;
                    // Example: dependent (D1, e7) with newRefs [(D1, s3), (D2, s9)] is added to
                    // the reverse set of s3 under D1 and of s9 under D2.
                    foreach (Pair<RuntimeDocumentKey, ObjectId> newRef in newRefs)
                    {
                        Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>> d2;
                        if (!this.determinantsToDependents.TryGetValue(newRef.First, out d2))
                            this.determinantsToDependents[newRef.First] = d2 = new Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>>(ObjectIdComparer.Instance);
                        Set<Pair<RuntimeDocumentKey, ObjectId>> set;
                        if (!d2.TryGetValue(newRef.Second, out set))
                            d2[newRef.Second] = set = new Set<Pair<RuntimeDocumentKey, ObjectId>>(1);
                        // Because this is a set, adding the same dependent twice to one
                        // determinant leaves a single entry.
                        set.Add(new Pair<RuntimeDocumentKey, ObjectId>(docKey, id));
                    }
                    // While undo is rolling, or when the caller opts out, neither an undo action
                    // nor a counter bump happens.
                    if (!UndoManagerBase.Instance.IsRolling && addUndoAction)
                    {
                        // UpdateState is read here, before CreateUpdateState increments it, so the
                        // action keeps the value from before this change: with the counter at 5,
                        // the action stores 5, the counter becomes 6, and undoing sets it back to
                        // 5.
                        AddUndoAction(new UndoAddBackReferences(this, docKey, id, newRefs, UpdateState));
                        CreateUpdateState();
                    }
                }
            }
            /// <summary>
            /// Same lookup as GetBackReferencesOrNull, but a miss yields the shared empty
            /// collection, so callers can enumerate without a null check.
            /// </summary>
            internal ICollection<Pair<RuntimeDocumentKey, ObjectId>> GetBackReferences(IDocument doc, ObjectId id)
            {
                ICollection<Pair<RuntimeDocumentKey, ObjectId>> references = GetBackReferencesOrNull(doc, id);
                return references ?? EmptyCollection<Pair<RuntimeDocumentKey, ObjectId>>.Default;
            }
            /// <summary>
            /// Finds the dependents of id in doc's reverse map, applying this table's survivor
            /// rule; null means nothing was found.
            /// </summary>
            internal ICollection<Pair<RuntimeDocumentKey, ObjectId>> GetBackReferencesOrNull(IDocument doc, ObjectId id)
            {
                Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>> docTable;
                // A document with no reverse entry has no dependents recorded in this table.
                if (!this.determinantsToDependents.TryGetValue(doc.RuntimeKey, out docTable))
                    return null;
                // TrackNoSurvivors looks up only the exact id. The other two rules also collect
                // references made to the original names this id survives from.
                switch (TrackedReferenceSurvivorRule)
                {
                    case TrackedReferenceSurvivorRule.TrackNoSurvivors:
                        // If you have ever seen this document, you should have an entry in the doc references, but it might be empty
                        Set<Pair<RuntimeDocumentKey, ObjectId>> existing;
                        if (docTable.TryGetValue(id, out existing))
                            return existing.AsReadOnly();

                        return null;
                    // Example: if original name A now survives as B (primary) and C, a query for B
                    // collects references made to A under both rules, while a query for C does so
                    // only under TrackAllSurvivors.
                    case TrackedReferenceSurvivorRule.TrackAllSurvivors:
                    case TrackedReferenceSurvivorRule.TrackPrimarySurvivor:
                        Set<Pair<RuntimeDocumentKey, ObjectId>> set = null;
                        if (docTable.TryGetValue(id, out existing))
                        {
                            // Copy the stored set so the table entry is neither changed nor handed out
                            set = new Set<Pair<RuntimeDocumentKey, ObjectId>>(existing.Count);
                            set.AddRange(existing);
                            existing = null;
                        }
                        // Null means id has no explicit originals, and then only the direct entry,
                        // if any, is returned.
                        ICollection<ObjectId> explicitOriginalNames = doc.GetExplicitOriginalsOnly(id);
                        if (explicitOriginalNames != null)
                        {
                            foreach (ObjectId originalName in explicitOriginalNames)
                            {
                                // If this document doesn't track the survivor at all, then we can't be references
                                // anything. If there is a primary survivor and it is not us, then we don't
                                // track the original name because we aren't the primary.
                                if (this.TrackedReferenceSurvivorRule == TrackedReferenceSurvivorRule.TrackPrimarySurvivor)
                                {
                                    // Compares the primary survivor among the original's explicit
                                    // survivors with the queried id; any other survivor skips this
                                    // original.
                                    if (Moniker.GetPrimarySurvivor(doc.GetExplicitSurvivorsOnly(originalName)) != id)
                                        continue;
                                }
                                if (docTable.TryGetValue(originalName, out existing))
                                {
                                    // The set is created only when something is found, so a query
                                    // that finds nothing anywhere falls through to null.
                                    if (set == null)
                                        set = new Set<Pair<RuntimeDocumentKey, ObjectId>>(existing.Count);
                                    set.AddRange(existing);
                                }
                            }
                        }
                        if (set != null)
                            return set;
                        // Reached when neither the id nor any accepted original name had an entry.
                        break;
                }

                return null;
            }
            /// <summary>
            /// A null document is ignored; otherwise the call delegates with undo recording on.
            /// </summary>
            internal void StopTrackingReferences(IDocument doc, ObjectId id)
            {
                if (doc == null)
                    return;
                StopTrackingReferences(doc.RuntimeKey, id);
            }
            /// <summary>
            /// Removes the dependent's forward entry and removes the dependent from each of its
            /// determinants' reverse sets. Inner dictionaries that become empty are pruned, so
            /// IsEmpty and the document-level lookups see no leftover keys. A dependent with no
            /// stored references changes nothing.
            /// </summary>
            internal void StopTrackingReferences(RuntimeDocumentKey docKey, ObjectId id, bool addUndoAction = true)
            {
                using (Lock())
                {
                    Pair<RuntimeDocumentKey, ObjectId>[] oldRefs = GetSavedReferences(docKey, id);
                    if (oldRefs == null || oldRefs.Length < 1)
                        return;
                    Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]> firstSet;
                    if (this.dependentsToDeterminants.TryGetValue(docKey, out firstSet))
                    {
                        firstSet.Remove(id);
                        if (firstSet.Count < 1)
                            this.dependentsToDeterminants.Remove(docKey);
                    }
                    // Uses the array read before the forward entry was removed to know which
                    // reverse sets to visit.
                    foreach (Pair<RuntimeDocumentKey, ObjectId> pair in oldRefs)
                    {
                        Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>> d;
                        Set<Pair<RuntimeDocumentKey, ObjectId>> set;
                        if (this.determinantsToDependents.TryGetValue(pair.First, out d))
                        {
                            if (d.TryGetValue(pair.Second, out set))
                            {
                                set.Remove(new Pair<RuntimeDocumentKey, ObjectId>(docKey, id));
                                if (set.Count < 1)
                                    d.Remove(pair.Second);
                            }
                            if (d.Count < 1)
                                this.determinantsToDependents.Remove(pair.First);
                        }
                    }
                    if (!UndoManagerBase.Instance.IsRolling && addUndoAction)
                    {
                        // Keeps the removed array so undoing re-tracks exactly these references;
                        // as in TrackReferences, UpdateState is captured before the increment.
                        AddUndoAction(new UndoRemoveBackReference(this, docKey, id, oldRefs, UpdateState));
                        CreateUpdateState();
                    }
                }
            }
            /// <summary>
            /// Tests whether the reverse map lists the dependent under the determinant; used by the
            /// debug consistency check.
            /// </summary>
            private bool BackReferencesContain(RuntimeDocumentKey determinantDocKey,
                                               ObjectId determinantId,
                                               RuntimeDocumentKey dependentDocKey,
                                               ObjectId dependentId)
            {
                Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>> d;
                Set<Pair<RuntimeDocumentKey, ObjectId>> set;
                return this.determinantsToDependents.TryGetValue(determinantDocKey, out d) &&
                    d.TryGetValue(determinantId, out set) &&
                    (set.Contains(new Pair<RuntimeDocumentKey, ObjectId>(dependentDocKey, dependentId)));
            }

            // Not even in release form because it calls test-only methods
            [Conditional("DEBUG")]
            public void AssertValid()
            {
                // Runs the forward-to-reverse consistency check only while no undo is rolling.
                if (!UndoManagerBase.Instance.IsRolling)
                {
                    foreach (KeyValuePair<RuntimeDocumentKey, Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]>> docPair in this.dependentsToDeterminants)
                    {
                        this.AssertValid(docPair);
                    }
                }
            }

            /// <summary>
            /// For every dependent in one document, asserts that each determinant it lists has that
            /// dependent in its reverse set.
            /// </summary>
            [Conditional("DEBUG")]
            private void AssertValid(KeyValuePair<RuntimeDocumentKey, Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]>> docPair)
            {
                Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]> backRefDocPair = docPair.Value;
                if (backRefDocPair == null || backRefDocPair.Count < 1)
                    return;

                foreach (KeyValuePair<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]> pair in backRefDocPair)
                {
                    foreach (Pair<RuntimeDocumentKey, ObjectId> othersKeyAndId in pair.Value)
                    {
                        Debug.Assert(this.BackReferencesContain(othersKeyAndId.First, othersKeyAndId.Second, docPair.Key, pair.Key));
                    }
                }
            }

            [Conditional("DEBUG")]
            private void AssertValid(KeyValuePair<RuntimeDocumentKey, Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>>> backRefDocPair)
            {
                Dictionary<ObjectId, Set<Pair<RuntimeDocumentKey, ObjectId>>> backRefDocPair2 = backRefDocPair.Value;
                if (backRefDocPair2 != null && backRefDocPair2.Count > 0)
                {
                }
            }

            [Conditional("DEBUG")]
            private void AssertValid(Pair<RuntimeDocumentKey, ObjectId>[] array)
            {
                if (array == null)
                    return;
                if (array.Length < 1)
                    return;
                for (int i = 0; i < array.Length-1; i++)
                {
                }
            }

            /// <summary>
            /// Returns the forward array for (key, id), or the shared empty array when the document
            /// or the id has no entry.
            /// </summary>
            private Pair<RuntimeDocumentKey, ObjectId>[] GetSavedReferences(RuntimeDocumentKey key, ObjectId id)
            {
                Dictionary<ObjectId, Pair<RuntimeDocumentKey, ObjectId>[]> dic;
                if (!this.dependentsToDeterminants.TryGetValue(key, out dic))
                    return EmptyArray<Pair<RuntimeDocumentKey, ObjectId>>.Default;
                Pair<RuntimeDocumentKey, ObjectId>[] ret;
                if (!dic.TryGetValue(id, out ret))
                    return EmptyArray<Pair<RuntimeDocumentKey, ObjectId>>.Default;
                return ret;
            }

            /// <summary>
            /// True once StopTrackingReferences has pruned every forward document entry.
            /// </summary>
            public bool IsEmpty
            {
                get { return this.dependentsToDeterminants.Count == 0; }
            }

            /// <summary>
            /// Undo record for a removal: applying it re-tracks the stored references without
            /// adding another undo action and restores the counter value captured when the removal
            /// happened. Its redo is the matching addition record.
            /// </summary>
            [ContiguousUndoAction]
            private class UndoRemoveBackReference : IUndoAction
            {
                private readonly DefinitionTypedBackReferenceTable table;
                private readonly RuntimeDocumentKey key;
                private readonly ObjectId id;
                private readonly Pair<RuntimeDocumentKey, ObjectId>[] refs;
                private readonly long updateState;
                public UndoRemoveBackReference(DefinitionTypedBackReferenceTable table, RuntimeDocumentKey key, ObjectId id, Pair<RuntimeDocumentKey, ObjectId>[] refs, long updateState)
                {
                    this.table = table;
                    this.key = key;
                    this.id = id;
                    this.refs = refs;
                    this.updateState = updateState;
                }
                public IUndoAction GetRedoAction()
                {
                    return new UndoAddBackReferences(table, key, id, refs, updateState);
                }
                public void Apply()
                {
                    // Passing false keeps the replay from recording an undo action of its own.
                    table.TrackReferences(key, id, refs, false);
                    UpdateState = updateState;
                }
            }

            /// <summary>
            /// Undo record for an addition: applying it stops tracking the dependent without
            /// recording anything and restores the captured counter. Its redo is a removal record
            /// carrying the same references.
            /// </summary>
            [ContiguousUndoAction]
            private class UndoAddBackReferences : IUndoAction
            {
                private readonly DefinitionTypedBackReferenceTable table;
                private readonly RuntimeDocumentKey key;
                private readonly ObjectId id;
                private readonly Pair<RuntimeDocumentKey, ObjectId>[] refs;
                private readonly long updateState;

                public UndoAddBackReferences(DefinitionTypedBackReferenceTable table, RuntimeDocumentKey key, ObjectId id, Pair<RuntimeDocumentKey, ObjectId>[] refs, long updateState)
                {
                    this.table = table;
                    this.key = key;
                    this.id = id;
                    this.refs = refs;
                    this.updateState = updateState;
                }
                public IUndoAction GetRedoAction()
                {
                    return new UndoRemoveBackReference(table, key, id, refs, updateState);
                }
                public void Apply()
                {
                    table.StopTrackingReferences(key, id, false);
                    UpdateState = updateState;
                }
            }
        }

        /// <summary>
        /// One table per reference type, created on demand; the dictionary is also the lock object
        /// for creating tables and enumerating them.
        /// </summary>
        private static Dictionary<Type, DefinitionTypedBackReferenceTable> allDefinitionBackReferenceTables = new Dictionary<Type, DefinitionTypedBackReferenceTable>();

        /// <summary>
        /// Shared by all tables; it is incremented for each recorded change and read and written
        /// through Interlocked.
        /// </summary>
        private static long updateState;

        /// <summary>
        /// Returns the new value; the table methods do not use it.
        /// </summary>
        private static long CreateUpdateState()
        {
            return System.Threading.Interlocked.Increment(ref updateState);
        }

        /// <summary>
        /// A public value that increases with each recorded change to any table and is set back to
        /// earlier values when those changes are undone or redone.
        /// </summary>
        public static long UpdateState
        {
            get
            {
                return System.Threading.Interlocked.Read(ref updateState);
            }
            private set
            {
                System.Threading.Interlocked.Exchange(ref updateState, value);
            }
        }

        /// <summary>
        /// Returns the existing table for referenceType or creates one, inside the dictionary lock
        /// so two callers cannot create separate tables for the same type.
        /// </summary>
        private static DefinitionTypedBackReferenceTable DemandTable(Type referenceType)
        {
            lock (allDefinitionBackReferenceTables)
            {
                DefinitionTypedBackReferenceTable table;
                if (allDefinitionBackReferenceTables.TryGetValue(referenceType, out table))
                    return table;
                allDefinitionBackReferenceTables[referenceType] = table = new DefinitionTypedBackReferenceTable(referenceType);
                return table;
            }
        }

        /// <summary>
        /// Re-reads the definition's tracked references and replaces its entry in each table its
        /// reference types map to; null or deleted definitions are ignored.
        /// </summary>
        public static void TrackReferences(IDefinitionWithTrackedReferences def)
        {
            if ((null == def) || (def.IsDeleted)) return;
            TrackReferences(def.Document.RuntimeKey,
                            def.Id, GetCurrentReferences(def));
        }

        /// <summary>
        /// Each pair holds one reference type and its sorted determinant array. The dictionary lock
        /// is held only inside DemandTable, not while the table itself is updated.
        /// </summary>
        private static void TrackReferences(RuntimeDocumentKey docKey, ObjectId id,
                                      ICollection<KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>> newRefs)
        {
            if (newRefs == null) return;
            foreach (KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]> pair in newRefs)
            {
                DefinitionTypedBackReferenceTable table = DemandTable(pair.Key);
                table.TrackReferences(docKey, id, pair.Value);
            }
        }

        /// <summary>
        /// A null document is ignored.
        /// </summary>
        public static void StopTrackingReferences(IDocument doc, ObjectId id)
        {
            if (doc == null)
                return;

            DefinitionBackReferenceManager.StopTrackingReferences(doc.RuntimeKey, id);
        }
        /// <summary>
        /// Removes the dependent from every existing table while holding the dictionary lock, so no
        /// table is added during the loop; each table records its own undo action.
        /// </summary>
        public static void StopTrackingReferences(RuntimeDocumentKey docKey, ObjectId id)
        {
            lock (allDefinitionBackReferenceTables)
            {
                foreach (DefinitionTypedBackReferenceTable table in allDefinitionBackReferenceTables.Values)
                {
                    table.StopTrackingReferences(docKey, id);
                }
            }
        }

        //NOTE: searches for all refs to this definition
        public static ICollection<IDefinition> GetAllBackReferenceDefinitions(ObjectId id, IDocument doc)
        {
            // Collects dependents from every table whatever its reference type; a dependent
            // recorded in several tables is added once per table.
            List<IDefinition> list = new List<IDefinition>();
            lock (allDefinitionBackReferenceTables)
            {
                foreach (KeyValuePair<Type, DefinitionTypedBackReferenceTable> pair2 in DefinitionBackReferenceManager.allDefinitionBackReferenceTables)
                {
                    ICollection<Pair<RuntimeDocumentKey, ObjectId>> backReferences = pair2.Value.GetBackReferencesOrNull(doc, id);
                    if (backReferences != null)
                    {
                        foreach (Pair<RuntimeDocumentKey, ObjectId> pair in backReferences)
                        {
                            // Pairs whose document or definition cannot be resolved are skipped.
                            IDocument doc2 = DocManager.Instance.GetDocumentByRuntimeKey(pair.First);
                            if (doc2 != null)
                            {
                                IDefinition def = doc2.GetDefinition(pair.Second);
                                if (def != null)
                                {
                                    list.Add(def);
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Non-null form of GetBackReferenceDefinitionsOrNull; a miss yields the shared empty
        /// collection.
        /// </summary>
        public static ICollection<TDefinition> GetBackReferenceDefinitions<TDefinition, TTrackedReferenceType>(IDefinition def) where TDefinition : class, IDefinition
                                                                              where TTrackedReferenceType : TrackedReferenceType
        {
            ICollection<TDefinition> results = GetBackReferenceDefinitionsOrNull<TDefinition, TTrackedReferenceType>(def);
            return (results != null) ? results : EmptyCollection<TDefinition>.Default;
        }

        /// <summary>
        /// Resolves each back reference to a definition and keeps only those of type TDefinition.
        /// Example: if a surface is referenced by two edges and one pcurve, asking for edges
        /// returns the two edges, while asking for a type that matches none returns null rather
        /// than an empty list.
        /// </summary>
        public static ICollection<TDefinition> GetBackReferenceDefinitionsOrNull<TDefinition, TTrackedReferenceType>(IDefinition def)
            where TDefinition : class, IDefinition
            where TTrackedReferenceType : TrackedReferenceType
        {
            ICollection<Pair<RuntimeDocumentKey, ObjectId>> backRefs = GetBackReferencesOrNull<TTrackedReferenceType>(def);
            if (backRefs == null)
                return null;
            if (backRefs.Count <= 0)
                return null;
            List<TDefinition> defs = new List<TDefinition>(backRefs.Count);
            bool foundAny = false;
            foreach (Pair<RuntimeDocumentKey, ObjectId> backRefDocPair in backRefs)
            {
                IDocument backRefDoc = DocManager.Instance.GetDocumentByRuntimeKey(backRefDocPair.First);
                if (backRefDoc == null)
                    continue;
                TDefinition aDef = backRefDoc.GetDefinition(backRefDocPair.Second) as TDefinition;
                if (aDef == null)
                    continue;
                foundAny = true;
                defs.Add(aDef);
            }
            // foundAny is true exactly when defs holds at least one definition.
            return (foundAny) ? defs : null;
        }

        public static ICollection<Pair<RuntimeDocumentKey, ObjectId>> GetBackReferences<TTrackedReferenceType>(IDefinition def) where TTrackedReferenceType : TrackedReferenceType
        {
            ICollection<Pair<RuntimeDocumentKey, ObjectId>> references = GetBackReferencesOrNull<TTrackedReferenceType>(def);
            return (references != null) ? references : EmptyCollection<Pair<RuntimeDocumentKey, ObjectId>>.Default;
        }
        /// <summary>
        /// A null definition, or one with no document, yields null.
        /// </summary>
        public static ICollection<Pair<RuntimeDocumentKey, ObjectId>> GetBackReferencesOrNull<TTrackedReferenceType>(IDefinition def) where TTrackedReferenceType : TrackedReferenceType
        {
            if (def == null) return null;
            IDocument doc = def.Document;
            if (doc == null) return null;
            ObjectId id = def.Id;
            return GetBackReferencesOrNull<TTrackedReferenceType>(doc, id);
        }
        public static ICollection<Pair<RuntimeDocumentKey, ObjectId>> GetBackReferences<TTrackedReferenceType>(IDocument doc, ObjectId id)
            where TTrackedReferenceType : TrackedReferenceType
        {
            ICollection<Pair<RuntimeDocumentKey, ObjectId>> references = GetBackReferencesOrNull<TTrackedReferenceType>(doc, id);
            return (references != null) ? references : EmptyCollection<Pair<RuntimeDocumentKey, ObjectId>>.Default;
        }

        /// <summary>
        /// A sealed query type reads only the table registered for it. An unsealed one unions every
        /// table whose type is assignable to it, and the set merges pairs found in more than one
        /// table. Example: for an abstract base of two sealed reference types, both tables are
        /// read.
        /// </summary>
        public static ICollection<Pair<RuntimeDocumentKey, ObjectId>> GetBackReferencesOrNull<TTrackedReferenceType>(IDocument doc, ObjectId id)
            where TTrackedReferenceType : TrackedReferenceType
        {
            if (doc == null)
                return null;
            lock (allDefinitionBackReferenceTables)
            {
                // No table exists before the first TrackReferences call creates one.
                if (allDefinitionBackReferenceTables.Count < 1)
                    return null;
                // If it is not sealed, we have to search over all possibile names
                if (!typeof(TTrackedReferenceType).IsSealed)
                {
                    // GetBackReferences returns an empty collection rather than null, so AddRange
                    // needs no null check.
                    Set<Pair<RuntimeDocumentKey, ObjectId>> set = new Set<Pair<RuntimeDocumentKey, ObjectId>>();
                    foreach (DefinitionTypedBackReferenceTable table in allDefinitionBackReferenceTables.Values)
                    {
                        Type type = table.ReferenceType;
                        if (typeof(TTrackedReferenceType).IsAssignableFrom(type))
                            set.AddRange(table.GetBackReferences(doc, id));
                    }
                    // An empty union becomes null, matching the other OrNull lookups.
                    if (set.Count == 0)
                        return null;
                    return set;
                }
                else
                {
                    DefinitionTypedBackReferenceTable table;
                    // A sealed type with no table yet has no references recorded.
                    if (allDefinitionBackReferenceTables.TryGetValue(typeof(TTrackedReferenceType), out table))
                        return table.GetBackReferencesOrNull(doc, id);
                }
            }
            return null;
        }

        #region Private methods
        /// <summary>
        /// Builds one entry per reference type from the definition's tracked references, each
        /// holding a deduplicated, sorted array of (document, id) determinants. Example: references
        /// to S1 and S1 again under type T1 plus E under type T2 give [T1: [S1], T2: [E]].
        /// </summary>
        private static ICollection<KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>> GetCurrentReferences(IDefinitionWithTrackedReferences def)
        {
            if (def == null) return EmptyCollection<KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>>.Default;
            ICollection<TrackedReference> theRefs = def.GetTrackedReferences();
            if (theRefs == null || theRefs.Count < 1) return EmptyCollection<KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>>.Default;
            LittleDictionary<Type, Set<Pair<RuntimeDocumentKey, ObjectId>>> table = new LittleDictionary<Type, Set<Pair<RuntimeDocumentKey, ObjectId>>>();
            foreach (TrackedReference reference in theRefs)
            {
                BasicMoniker moniker = reference.Reference;
                // A moniker with an inter-document relationship points into that relationship's
                // target document; otherwise it points into the definition's own document.
                // References whose document is null are dropped.
                IDocument doc = (moniker.InterDocRelationship != null) ? moniker.InterDocRelationship.TargetDocument : def.Document;
                if (doc == null) continue;
                // The moniker's id is converted through the document's GetObjectId before being
                // stored.
                ObjectId id = doc.GetObjectId(moniker.Id);
                Type refType = reference.ReferenceType;
                Set<Pair<RuntimeDocumentKey, ObjectId>> set;
                if (!table.TryGetValue(refType, out set))
                    table[refType] = set = new Set<Pair<RuntimeDocumentKey, ObjectId>>();
                set.Add(new Pair<RuntimeDocumentKey, ObjectId>(doc.RuntimeKey, id));
            }
            if (table.Count < 1) return EmptyCollection<KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>>.Default;
            KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>[] cur = new KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>[table.Count];
            for (int i = 0, n = table.Count; i < n; i++)
            {
                Pair<RuntimeDocumentKey, ObjectId>[] array = table[i].Value.ToArray();
                // Sorting makes repeated calls with the same references produce arrays in the same
                // order for the table's comparison of old and new arrays.
                Array.Sort(array);
                cur[i] = new KeyValuePair<Type, Pair<RuntimeDocumentKey, ObjectId>[]>(table[i].Key, array);
            }
            return cur;
        }
        #endregion
    }
}
