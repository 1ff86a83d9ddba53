/*
 * Caches evaluations for one document, keyed by object id, and tracks an update state for each
 * evaluation. GetEvaluation checks the document, then under a lock takes a cached entry from a
 * weak table or has the definition create one, and rebuilds entries whose cached evaluation is
 * deleted. Update states are kept in two dictionaries: implicit evaluations are keyed by moniker
 * and explicit ones by id. Each entry is stamped with a context counter that Update advances
 * before it refreshes the back reference tables and raises the static Updated event. Compacting
 * the weak table also prunes both update state dictionaries, and a replay document set through
 * SetDocument replaces the context's own document in every lookup.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;

#pragma warning disable SA1649
#pragma warning disable SA1503

namespace OblaLio
{
    /// <summary>
    /// An EvalContext represents an immutable point-in-time snapshot of a <see cref="IDocument"/>.  An EvalContext
    /// is updated by calling <see cref="IEvalContext.Update"/>.
    /// </summary>
    /// <remarks>
    /// <para>A point-in-time snapshot means that the document's state will not change underneath an EvalContext.
    /// <see cref="UpdateState"/> and the <seealso cref="Updated"/> event can be used to discover when the current
    /// EvalContext is out of date with respect to the document.  If you need both persistence across notifications
    /// and up-to-date information, you can created temporary EvalContexts by using <see cref="IDocument.CreateEvalContext"/>.</para>
    /// <para>EvalContexts are NOT thread-safe.  They should be accessed only from the main thread.</para>
    /// </remarks>
    public sealed class EvalContext : OblaLio.Base, OblaLio.Collections.ICreateValueWorker<ObjectId, IEvaluation, IDefinition, IDocument>, OblaLio.IEvalContext, OblaLio.IReplayEvalContext
    {
        /// <summary>
        /// Weak evaluation table whose compaction also prunes this context's update state
        /// dictionaries, so their entries go away along with the evaluations.
        /// </summary>
        private class EvalTable : OblaLio.Collections.WeakDictionary<ObjectId, IEvaluation>
        {
            /// <summary>
            /// Owning context, used only by Compact to reach its update state dictionaries.
            /// </summary>
            private EvalContext context;

            public EvalTable(EvalContext context)
                : base(OblaLio.Collections.CompactionPolicy.IncrementalRandom, 100, ObjectIdComparer.Instance)
            {
                this.context = context;
            }

            public override void Compact()
            {
                // The base table is compacted first, then both update state dictionaries are
                // rebuilt to keep only entries whose UpdateData is still alive.
                base.Compact();
                context.CompactExplicitUpdateStateTable();
                context.CompactImplicitUpdateStateTable();
            }
        }

        /// <summary>
        /// EvaluationBackReferenceTable indexes.
        /// </summary>
        /// <remarks>
        /// Each EvaluationBackReferenceTable has an index that is managed by the EvalContext.
        /// TEvaluation type should always have a matching TTrackedReferenceType.
        /// </remarks>
        private static class EvaluationBackReferenceTableIndexProvider<TEvaluation, TTrackedReferenceType>
            where TEvaluation : class, IEvaluation
            where TTrackedReferenceType : TrackedReferenceType
        {
            /// <summary>
            /// Each closed generic pair (TEvaluation, TTrackedReferenceType) has its own copy of
            /// this static field, and so its own slot number.
            /// </summary>
            private static int index;

            static EvaluationBackReferenceTableIndexProvider()
            {
                // Runs once per closed type, on first use. Starting from -1, successive pairs get
                // 0, 1, 2 and so on, and the numbers are shared by all contexts, so a given pair
                // uses the same slot in every context's backReferenceTables.
                index = System.Threading.Interlocked.Increment(ref EvalContext.evaluationBackReferenceTableIndexProviderLastIndex);
            }

            public static int Index
            {
                get
                {
                    return index;
                }
            }
        }

        private EvalTable evalTable;
        /// <summary>
        /// Update data for non-implicit evaluations, keyed by their object id.
        /// </summary>
        private Dictionary<ObjectId, UpdateData> explicitUpdateStateTable;
        /// <summary>
        /// Update data for implicit evaluations, keyed by moniker because they are not looked up by
        /// their own id.
        /// </summary>
        private Dictionary<IMoniker<IEvaluation>, UpdateData> implicitUpdateStateTable;
        /// <summary>
        /// Holds a deleted evaluation under (id, definition type) when its id has been reused by a
        /// definition of a different type, so it can be put back if that type returns.
        /// </summary>
        private Collections.WeakDictionary<Collections.Pair<ObjectId, Type>, IEvaluation> secondaryPool;
        /// <summary>
        /// Lock for GetEvaluation, also exposed as SyncRoot.
        /// </summary>
        private readonly object access;
        /// <summary>
        /// When set, it replaces doc in the Document property.
        /// </summary>
        private IDocument _replaySwitchDoc;
        private readonly IDocument doc;
        /// <summary>
        /// Current stamp from the counter shared by all contexts; Update replaces it.
        /// </summary>
        private int contextUpdateState;
        /// <summary>
        /// Indexed by EvaluationBackReferenceTableIndexProvider.Index; slots that have not been
        /// used yet stay null.
        /// </summary>
        private readonly List<EvaluationBackReferenceTable> backReferenceTables;

        /// <summary>
        /// A context of the document with empty tables, at an update state of its own.
        /// </summary>
        public EvalContext(IDocument doc)
        {
            this.doc = doc;
            this.access = new object();
            this.evalTable = new EvalTable(this);
            this.explicitUpdateStateTable = new Dictionary<ObjectId, UpdateData>();
            this.implicitUpdateStateTable = new Dictionary<IMoniker<IEvaluation>, UpdateData>();
            this.secondaryPool = new Collections.WeakDictionary<Collections.Pair<ObjectId, Type>, IEvaluation>();
            this.backReferenceTables = new List<EvaluationBackReferenceTable>();
            // Takes a fresh value from the shared counter, so a new context's stamp is not the
            // current stamp of any other context.
            this.contextUpdateState = System.Threading.Interlocked.Increment(ref EvalContext.nextContextUpdateState);
        }

        public static System.Collections.Generic.ICollection<TEvaluation> GetEvaluations<TEvaluation>(OblaLio.IEvalContext context, System.Collections.Generic.ICollection<IMoniker<TEvaluation>> monikers)
            where TEvaluation : class, IEvaluation
        {
            // Returns a collection over the given monikers bound to this context; how they are
            // resolved is up to EvalCollectionFromMonikers.
            return new OblaLio.EvalCollectionFromMonikers<TEvaluation>(context, monikers);
        }

        public static System.Collections.Generic.ICollection<TEvaluation> GetEvaluations<TEvaluation>(OblaLio.IEvalContext context, System.Collections.Generic.ICollection<OblaLio.ObjectId> ids)
            where TEvaluation : class, IEvaluation
        {
            // Same as the moniker overload, but built over object ids through
            // EvalCollectionFromIds.
            return new OblaLio.EvalCollectionFromIds<TEvaluation>(context, ids);
        }

        public IEvaluation GetEvaluation(ObjectId id)
        {
            // An empty id returns null at once, without CheckUpdate or the lock.
            if (id == ObjectId.Empty)
            {
                return null;
            }

            // No definition is passed, so on a cache miss CreateValue loads it from Document.
            return GetEvaluation(id, null);
        }

        public IEvaluation GetParent(OblaLio.IDefinition def)
        {
            Argument.IsNotNull("def", def);

            ObjectId parentId = def.ParentId;
            // Root-level definitions have an empty ParentId and get null.
            if (parentId.IsEmpty)
            {
                return null;
            }
            else
            {
                // The parent definition is looked up in Document, which may be the replay
                // document, and then goes through GetEvaluation(IDefinition) and its argument
                // check.
                return this.GetEvaluation(this.Document.GetDefinition(parentId));
            }
        }

        void OblaLio.IReplayEvalContext.ForceUpdateEvaluation(IEvaluation eval, ObjectId id)
        {
            // Replay can clear an entry by passing a null evaluation.
            if (eval is null)
            {
                this.evalTable.Remove(id);
                return;
            }

            // Stored under the given id, which need not equal eval.Id.
            this.evalTable[id] = eval;
        }

        void OblaLio.IReplayEvalContext.UpdateEvaluation(IEvaluation eval, ObjectId old)
        {
            // Moves an evaluation whose id changed. When old equals eval.Id, the remove-then-set
            // still leaves one entry, under the new id.
            this.evalTable.Remove(old);
            this.evalTable[eval.Id] = eval;
        }

        public void UpdateEvaluation(IEvaluation eval)
        {
            // Overwrites the cached entry directly, without CheckUpdate or taking the lock.
            this.evalTable[eval.Id] = eval;
        }

        public IEvaluation GetEvaluation(IDefinition def)
        {
            Argument.IsNotNull("def", def);

            // Passing the definition lets a cache miss create the evaluation from it without a
            // document lookup.
            return GetEvaluation(def.Id, def);
        }

        //*****************************************************************
        // ICreateValueWorker implementation
        //*****************************************************************
        public IEvaluation CreateValue(ObjectId id, ref IDefinition def, IDocument doc)
        {
            // Called by evalTable.DemandValue on a cache miss. def is by ref so a definition
            // loaded here flows back to GetEvaluation, which reuses it in its deleted-evaluation
            // check.
            if (def is null)
            {
                def = doc.GetDefinition(id);
                if (def is null)
                {
                    // An id with no definition in the document yields no evaluation.
                    return null;
                }
            }

            // The definition builds its own evaluation, bound to this context.
            IEvaluation result = def.CreateEvaluation(this);
            return result;
        }

        public object SyncRoot
        {
            // Same object GetEvaluation locks, so callers can hold it across several lookups.
            get => this.access;
        }

        IEvaluation GetEvaluation(ObjectId id, IDefinition def)
        {
            // Document check runs before the lock is taken.
            this.Document.CheckUpdate();
            lock (this.access)
            {
                try
                {
                    _ = def; // use def for debugging purposes here
                    IEvaluation eval;
                    // Returns the cached evaluation, or one built by CreateValue; def may come
                    // back filled in.
                    eval = this.evalTable.DemandValue<IDefinition, IDocument>(id, this, ref def, this.Document);
                    if (eval is null)
                    {
                        return null;
                    }

                    // A cached evaluation can be deleted while its id still has a definition, so
                    // it must be replaced rather than returned.
                    if (eval.IsDeleted)
                    {
                        if (def is null)
                        {
                            def = this.Document.GetDefinition(id);
                            if (def is null)
                            {
                                return null;
                            }
                        }

                        // Only a concrete Evaluation exposes DefinitionEvenIfDeleted, which is
                        // needed to compare the old and current definition types.
                        if (eval is Evaluation evaluation)
                        {
                            Type deletedType = evaluation.DefinitionEvenIfDeleted.GetType();
                            // The id now belongs to a definition of another type. Example: id 7
                            // held a type A evaluation and now has a type B definition. If the
                            // pool has no (7, B), the old A evaluation is parked at (7, A) and a B
                            // evaluation is created. If the definition later becomes A again and
                            // the cached B evaluation is deleted, (7, A) is found and, if it is
                            // not deleted, restored.
                            if (!(deletedType == def.GetType()))
                            {
                                // it is possible to have a feature deleted and replaced by another one with the same id
                                // when that happens, the evaluation is deleted but is a valid type
                                if (!this.secondaryPool.TryGetValue(new Collections.Pair<ObjectId, Type>(id, def.GetType()), out eval))
                                {
                                    // only one value per secondary id
                                    this.secondaryPool.Add(new Collections.Pair<ObjectId, Type>(id, deletedType), evaluation);
                                }
                                else
                                {
                                    // A parked evaluation that is itself deleted is not reused and
                                    // falls through to be rebuilt.
                                    if (!eval.IsDeleted)
                                    {
                                        // it was found in the table and valid
                                        this.evalTable[id] = eval;
                                        return eval;
                                    }
                                }
                            }
                        }

                        // Same type, or no usable parked evaluation: a fresh evaluation from the
                        // current definition replaces the deleted one in the table.
                        this.evalTable[id] = eval = def.CreateEvaluation(this);
                    }

                    return eval;
                }
                catch (OutOfMemoryException e)
                {
                    try
                    {
                        // The report only exists in DEBUG builds, and any failure while gathering
                        // it is swallowed.
                        DebugReportOutOfMemoryException(e, "OutOfMemoryException when attempting to re-evaluate the document.\n\n");
                    }
                    catch (Exception)
                    {
                        // If we get an exception while gathering diagnostic info, just throw the original exception
                    }

                    // Rethrows the original exception with its stack trace intact.
                    throw;
                }
            }
        }

        /// <summary>
        /// With Conditional("DEBUG"), calls to this method, argument evaluation included, are
        /// dropped from other builds.
        /// </summary>
        [Conditional("DEBUG")]
        void DebugReportOutOfMemoryException(OutOfMemoryException e, string prefix)
        {
            try
            {
                // Unindent is in a finally block, so the trace indent is restored even if counting
                // throws.
                System.Diagnostics.Trace.Indent();
                try
                {
                    DebugPrintEvaluationCount();
                }
                finally
                {
                    System.Diagnostics.Trace.Unindent();
                }
            }
            catch (Exception)
            {
                // If we get an exception while gathering diagnostic info, just throw the original exception
            }
        }

        void DebugPrintEvaluationCount()
        {
            int nullEvaluations = 0;
            int deletedEvaluations = 0;
            int validEvaluations = 0;
            // Enumerates the weak table and sorts each entry into null, deleted or live.
            foreach (KeyValuePair<ObjectId, IEvaluation> pair in this.evalTable)
            {
                if (pair.Value is null)
                {
                    nullEvaluations++;
                }
                else if (pair.Value.IsDeleted)
                {
                    deletedEvaluations++;
                }
                else
                {
                    validEvaluations++;
                }
            }
        }

        [Conditional("DEBUG")]
        private static void AssertValidEvaluationReturned(ObjectId id, IDefinition def, IEvaluation obj)
        {
        }

        private static IDefinition GetDefinitionSafe(IEvaluation eval)
        {
            try
            {
                // Returns null for a null evaluation, or when reading its Definition throws.
                if (eval is null)
                {
                    return null;
                }
                return eval.Definition;
            }
            catch (Exception)
            {
                return null;
            }
        }

        //*****************************************************************
        // IEvalContext implementation
        //*****************************************************************

        public EvalContextUpdateState UpdateState
        {
            // Don't need to lock here as access to evaluations is sequential
            get
            {
                // Two snapshots compare equal only if no Update ran between them.
                this.Document.CheckUpdate();
                return new EvalContextUpdateState(this.contextUpdateState);
            }
        }

        void OblaLio.IEvalContext.Update(bool updateWorld)
        {
            // The new stamp is set first, so the tables' CheckUpdate and the Updated handlers
            // already see the new value through UpdateState.
            this.contextUpdateState = System.Threading.Interlocked.Increment(ref EvalContext.nextContextUpdateState);

            if (this.backReferenceTables != null)
            {
                foreach (var evaluationBackReferenceTable in this.backReferenceTables)
                {
                    // Skips null slots left by the padding in GetBackReferences.
                    if (evaluationBackReferenceTable != null)
                    {
                        evaluationBackReferenceTable.CheckUpdate();
                    }
                }
            }

            OnUpdated(this, updateWorld);
        }

        /// <summary>
        /// A static event shared by all contexts: the sender is typeof(EvalContext) and the updated
        /// context is carried in the event args.
        /// </summary>
        public static event System.EventHandler<EvalContextUpdatedEventArgs> Updated;
        private static void OnUpdated(OblaLio.IEvalContext subject, bool updateWorld)
        {
            if (Updated != null)
            {
                Updated(typeof(OblaLio.EvalContext), new OblaLio.EvalContextUpdatedEventArgs(subject, updateWorld));
            }
        }

        /// <summary>
        /// GetUpdateState(obj) runs before the shortcut check, so its cache refresh happens in
        /// either case. The out value is always the current context stamp, which the caller passes
        /// back as lastContextUpdateState on its next call.
        /// </summary>
        public IUpdateState GetUpdateState(IEvaluation obj, IUpdateState lastUpdateState, EvalContextUpdateState lastContextUpdateState, out EvalContextUpdateState contextUpdateState)
        {
            EvalContextUpdateState myContextUpdateState = this.UpdateState;
            IUpdateState result = this.GetUpdateState(obj);

            // Do a quick check - if the caller had an update state, and the context hasn't updated since
            // the caller got the update state, then the old update state is still valid (and no dirty bit
            // is going to be set since the context hasn't updated since that last computation).
            if (lastUpdateState != null && lastContextUpdateState == myContextUpdateState)
            {
                contextUpdateState = myContextUpdateState;
                return lastUpdateState;
            }

            contextUpdateState = myContextUpdateState;
            return result;
        }

        /// <summary>
        /// returns a UpdateState for the evaluation, returning a cached copy if available
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public IUpdateState GetUpdateState(IEvaluation obj)
        {
            // On a miss, a new state is created and stored with the current stamp while the
            // dictionary is locked. On a hit, control falls through to the dirty check after the
            // lock is released.
            UpdateData updateData;
            UpdateState updateState;
            if (obj.IsImplicit)
            {
                IMoniker<IEvaluation> moniker = obj.Moniker;
                // Without a moniker there is no key, so nothing is cached and null is returned.
                if (moniker is null)
                {
                    // can be null in some interop related uses - for instance SetImpliedObject in the apiwrappers.
                    return null;
                }

                System.Collections.Generic.Dictionary<IMoniker<IEvaluation>, UpdateData> updateDataDict = this.implicitUpdateStateTable;
                bool lockAndCheckTaken = false;
                try
                {
                    // The local holds the locked instance, so Exit releases that same object even
                    // if compaction replaces the field. The ref flag makes Exit run only if Enter
                    // actually took the lock.
                    System.Threading.Monitor.Enter(updateDataDict, ref lockAndCheckTaken);
                    if (!this.implicitUpdateStateTable.TryGetValue(moniker, out updateData))
                    {
                        UpdateState newUpdateState = CreateUpdateState(obj);
                        this.implicitUpdateStateTable[moniker] = new UpdateData(newUpdateState, this.contextUpdateState);
                        return newUpdateState;
                    }
                }
                finally
                {
                    if (lockAndCheckTaken)
                    {
                        System.Threading.Monitor.Exit(updateDataDict);
                    }
                }
            }
            else
            {
                ObjectId id = obj.Id;
                System.Collections.Generic.Dictionary<ObjectId, UpdateData> updateDataDict = this.explicitUpdateStateTable;
                bool lockAndCheckTaken = false;
                try
                {
                    // Same lock-and-lookup pattern as the implicit branch, keyed by the
                    // evaluation's id.
                    System.Threading.Monitor.Enter(updateDataDict, ref lockAndCheckTaken);
                    if (!this.explicitUpdateStateTable.TryGetValue(id, out updateData))
                    {
                        UpdateState newUpdateState = CreateUpdateState(obj);
                        this.explicitUpdateStateTable[id] = new UpdateData(newUpdateState, this.contextUpdateState);
                        return newUpdateState;
                    }
                }
                finally
                {
                    if (lockAndCheckTaken)
                    {
                        System.Threading.Monitor.Exit(updateDataDict);
                    }
                }
            }

            updateState = updateData.UpdateState;
            // A stored state that is not dirty for the current stamp is returned as is.
            if (updateState != null && !updateData.IsDirty(this.contextUpdateState))
            {
                return updateState;
            }

            // The entry is restamped before the recomputation, and a fresh state is then compared
            // with the old one.
            updateData.SetContextUpdateState(this.contextUpdateState);
            UpdateState newState = CreateUpdateState(obj);

            if (updateState is null || !updateState.Equals(newState))
            {
                updateData.SetUpdateState(newState, this.contextUpdateState);
                return newState;
            }
            else
            {
                // When the fresh state equals the old one, the old instance is kept, so callers
                // keep getting the same object back.
                updateData.SetUpdateState(updateState, this.contextUpdateState);
                return updateState;
            }
        }

        private static UpdateState CreateUpdateState(IEvaluation obj)
        {
            // Implicit evaluations get ObjectId.Empty, and explicit ones get their definition's
            // UpdateState. The evaluation records the new state before it is returned.
            UpdateState newUpdateState = new UpdateState(obj.IsImplicit ? ObjectId.Empty : obj.Definition.UpdateState);
            obj.RecordUpdateState(newUpdateState);
            return newUpdateState;
        }

        [Conditional("DEBUG_CHECK_UPDATE_STATE_RECURSION")]
        private static void DebugCreateUpdateStatePushEval(IEvaluation obj)
        {
        }

        [Conditional("DEBUG_CHECK_UPDATE_STATE_RECURSION")]
        private static void DebugCreateUpdateStatePopEval(IEvaluation obj)
        {
        }

        private void CompactExplicitUpdateStateTable()
        {
            // An empty table is left as it is, so no new dictionary is allocated.
            if (this.explicitUpdateStateTable.Count == 0)
            {
                return;
            }

            // The new table is sized to the old count and uses ObjectIdComparer.Instance.
            System.Collections.Generic.Dictionary<ObjectId, UpdateData> newTable = new System.Collections.Generic.Dictionary<ObjectId, UpdateData>(this.explicitUpdateStateTable.Count, ObjectIdComparer.Instance);
            foreach (var pair in this.explicitUpdateStateTable)
            {
                if (pair.Value.IsAlive)
                {
                    newTable[pair.Key] = pair.Value;
                }
            }

            this.explicitUpdateStateTable = newTable;
        }

        private void CompactImplicitUpdateStateTable()
        {
            if (this.implicitUpdateStateTable.Count == 0)
            {
                return;
            }

            // The moniker table is rebuilt the same way, with the default comparer.
            System.Collections.Generic.Dictionary<IMoniker<IEvaluation>, UpdateData> newTable = new System.Collections.Generic.Dictionary<IMoniker<IEvaluation>, UpdateData>(this.implicitUpdateStateTable.Count);
            foreach (var pair in this.implicitUpdateStateTable)
            {
                if (pair.Value.IsAlive)
                {
                    newTable[pair.Key] = pair.Value;
                }
            }

            this.implicitUpdateStateTable = newTable;
        }

        public void OnClose()
        {
            // Each concrete Evaluation is notified before the tables are cleared.
            foreach (var pair in this.evalTable)
            {
                if (pair.Value is Evaluation e)
                {
                    e.OnClose();
                }
            }

            this.evalTable.Clear();
            // Every table is replaced with a new, empty instance after being cleared.
            this.evalTable = new EvalTable(this);
            this.explicitUpdateStateTable.Clear();
            this.explicitUpdateStateTable = new Dictionary<ObjectId, UpdateData>();
            this.implicitUpdateStateTable.Clear();
            this.implicitUpdateStateTable = new Dictionary<IMoniker<IEvaluation>, UpdateData>();
            this.secondaryPool.Clear();
            this.secondaryPool = new Collections.WeakDictionary<Collections.Pair<ObjectId, Type>, IEvaluation>();
            // The emptied list makes GetBackReferences create new tables on demand.
            this.backReferenceTables.Clear();

            DocManager.Instance.EvalContexts.Contains(this);
        }

        /// <summary>
        /// All lookups go through this property, so a replay document takes precedence while it is
        /// set.
        /// </summary>
        public IDocument Document { get => this._replaySwitchDoc ?? doc; }

        public IEvaluation GetRoot(DocSection section)
        {
            // A section with no root definition gives null.
            IDefinition def = this.Document.GetRoot(section);
            if (def is null)
            {
                return null;
            }

            // The evaluation is reached through the definition, bound to this context.
            return def.GetEvaluation(this);
        }

        public IEnumerable<TEvaluation> WalkEvaluations<TEvaluation>()
            where TEvaluation : class, IEvaluation
        {
            // Maps the evaluation type to its definition type; a definition is selected when its
            // type is assignable to it.
            Type type = Evaluation.GetDefinitionType(typeof(TEvaluation));
            // The iterator is lazy, so it walks the document's definitions as they are at
            // enumeration time.
            foreach (IDefinition def in this.Document.Definitions)
            {
                if (type.IsAssignableFrom(def.GetType()))
                {
                    yield return (TEvaluation)this.GetEvaluation(def);
                }
            }
        }

        public ICollection<TEvaluation> GetBackReferences<TEvaluation, TTrackedReferenceType>(ObjectId id)
            where TEvaluation : class, IEvaluation
            where TTrackedReferenceType : TrackedReferenceType
        {
            EvaluationBackReferenceTable<TEvaluation, TTrackedReferenceType> result;
            // The slot for this type pair is the same in every context.
            int index = EvaluationBackReferenceTableIndexProvider<TEvaluation, TTrackedReferenceType>.Index;
            if (index >= this.backReferenceTables.Count)
            {
                // Pads the list with nulls up to the slot. Example: index 3 with Count 1 inserts 3
                // nulls at position 1, giving Count 4, and then slot 3 is filled.
                int newCapacity = index + 1;
                Collections.ListHelper.InsertMultiple(
                    this.backReferenceTables,
                    null,
                    this.backReferenceTables.Count,
                    newCapacity - this.backReferenceTables.Count);

                this.backReferenceTables[index] = result = new EvaluationBackReferenceTable<TEvaluation, TTrackedReferenceType>(this);
            }
            else
            {
                EvaluationBackReferenceTable backReferenceTable = this.backReferenceTables[index];
                if (backReferenceTable is null)
                {
                    // A null slot was padding for another pair, or was emptied by OnClose, so the
                    // table is created now.
                    this.backReferenceTables[index] = result = new EvaluationBackReferenceTable<TEvaluation, TTrackedReferenceType>(this);
                }
                else
                {
                    // The cast holds because each slot only ever receives the table for its own
                    // type pair.
                    result = (EvaluationBackReferenceTable<TEvaluation, TTrackedReferenceType>)backReferenceTable;
                }
            }

            return result.GetBackReferences(id);
        }

        //*****************************************************************
        // Object overrides
        //*****************************************************************

        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat result = base.StringFormat;
                try
                {
                    // Uses the context's own doc field, not a replay document.
                    if (this.doc != null)
                    {
                        result.AddProperty<IDocument>("doc", this.doc);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while formatting the document is recorded as a statement in the
                    // output rather than thrown.
                    result.AddStatement(ex.Message);
                }
                return result;
            }
        }

        //*****************************************************************
        // Configurations
        //*****************************************************************

        public object GetOverrideParameter(OblaLio.Configurations.IParameter parameter)
        {
            // Only configuration-derived documents carry override parameters; any other document
            // gives null.
            OblaLio.Configurations.ConfigurationDerivedDocument doc = this.Document as OblaLio.Configurations.ConfigurationDerivedDocument;
            if (doc != null)
            {
                // Returns the value of the first override whose key resolves to the parameter, or
                // null if none does.
                return (doc.OverrideParameters.Where((p) => p.Key.ResolvesTo(parameter)).Select((p) => p.Value)).FirstOrDefault();
            }
            return null;
        }

        public OblaLio.Configurations.IConfiguration SourceConfiguration
        {
            get
            {
                // Null unless the current document is derived from a configuration.
                OblaLio.Configurations.ConfigurationDerivedDocument doc = this.Document as OblaLio.Configurations.ConfigurationDerivedDocument;
                if (doc != null)
                {
                    return doc.SourceConfiguration;
                }
                return null;
            }
        }

        /// <summary>
        /// Counter shared by all contexts; starting at 1, the first context gets stamp 2.
        /// </summary>
        private static volatile int nextContextUpdateState = 1;

        /// <summary>
        /// Provides unique indexes to EvaluationBackReferenceTable instances.
        /// </summary>
        /// <remarks>
        /// Defines an order of back reference tables used in WalkEvaluations.
        /// </remarks>
        private static int evaluationBackReferenceTableIndexProviderLastIndex = -1;

        /// <summary>
        /// Internal method to be used during the replay
        /// </summary>
        public void SetDocument(IDocument document)
        {
            // Passing null restores the context's own document, and Switching then reports false.
            _replaySwitchDoc = document;
        }

        /// <summary>
        /// Internal method to be used during the replay
        /// </summary>
        public bool Switching => _replaySwitchDoc != null;
    }
}
