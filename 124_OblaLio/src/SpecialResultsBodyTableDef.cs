using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Runtime.Serialization;

namespace OblaLio
{
    // Keeps track of Nominal bodies and their Id's
    [Serializable]
    public class SpecialResultsBodyTableDef : DefinitionWithUpdate, ISpecialResultsBodyTableDef, ISerializable
    {
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        // run time replacement-table. Re-initialized after exiting history
        private uint? lastId;
        /// <summary>
        /// Built from the persisted bodyTable only once per instance, then rebuilt by UpdateTable.
        /// </summary>
        private Dictionary<IEvaluation, uint> runTimeBodyTable;
        private bool runtimeTableInitialized = false;
        /// <summary>
        /// Persisted form keyed by monikers, refreshed from the runtime table only when saving.
        /// </summary>
        private Dictionary<IMoniker<IEvaluation>, uint> bodyTable = new Dictionary<IMoniker<IEvaluation>, uint>();

        public SpecialResultsBodyTableDef(IPartDef parent) : base(parent)
        {
        }

        protected SpecialResultsBodyTableDef(SpecialResultsBodyTableDef other) : base(other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));

            lastId = other.lastId;
            DictionaryHelper.CopyDictionaryOnto<IEvaluation, uint>(other.runTimeBodyTable, ref runTimeBodyTable);
            runtimeTableInitialized = other.runtimeTableInitialized;
            foreach (var b in other.bodyTable)
            {
                bodyTable.Add(b.Key, b.Value);
            }
        }

        /// <summary>
        /// Never merged into another document.
        /// </summary>
        protected internal override bool ShouldMerge(IDocument newDoc) => false;

        static SpecialResultsBodyTableDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public override bool Update()
        {
            // With special results inactive, update succeeds without checking the solution
            // definitions.
            if (!ApplicationHelperBase.Instance.SpecialResultsActive)
                return true;
            if (!base.Update())
                return false;
            if (ApplicationHelperBase.Instance.IsEmbedded)
                return true;
            // Fails when the document has no special results solution definition, unless embedded.
            if (!Walk.Filter<ISpecialResultsSolutionBaseDef>(Document.Definitions).Any())
                return false;
            return true;
        }

        /// <summary>
        /// Updates the "overall" body table that is used during iterations. Bodies not alive anymore
        /// are forgotten and new ones are given a new unique ID.
        /// </summary>
        /// <returns>
        /// Success.
        /// </returns>
        public bool UpdateTable()
        {
            _ = SwissClock.SecondsTick;
            IDocument doc = this.Document;
            {
                IEvalContext docContext = DocManager.Instance.GetContext(doc);

                // This makes a best effort to bring in the persisted lookup table, but there's no guarantee
                // that it will not fail to resolve some bodies.
                InitializeRuntimeTable();

                if (docContext != null)
                {
                    // Create a new table of evaluations. As we go through wall
                    // old keys we can reassign them to identify which bodies/meshes are still alive
                    var tempTable = new Dictionary<IEvaluation, uint>();

                    // add all parts to the lookup table and their owning bodies
                    var allParts = Walk.Filter<IDefinition>(doc.Definitions,
                    d => (d is INominalBodyDef || d is IMeshDef || d is IComponentDef) && !d.IsDeleted);

                    foreach (var nomBodyDef in allParts)
                    {
                        IComponentDef compDef = nomBodyDef as IComponentDef;
                        if (compDef != null && !compDef.IsDeleted)
                        {
                            // For a component, the live bodies and meshes under its source
                            // occurrence get ids, not the component itself.
                            IComponent comp = compDef.GetEvaluation(docContext) as IComponent;
                            if (NominalHelper.IsAlive(comp) && comp.SourceOccurrence != null)
                            {
                                var ownedBodies = Walk.Filter<IEvaluation>(comp.SourceOccurrence.WalkChildren<IEvaluation>(null),
                                    ev => (ev is INominalBody || ev is IMesh) && NominalHelper.IsAlive(ev));

                                foreach (var ownedBody in ownedBodies)
                                {
                                    // The first id seen wins when a body is reached through more
                                    // than one definition.
                                    if (!tempTable.ContainsKey(ownedBody))
                                    {
                                        uint existingId;
                                        if (!this.BodyTable.TryGetValue(ownedBody, out existingId))
                                            tempTable.Add(ownedBody, GetNewUniqueId(tempTable));
                                        else
                                            tempTable.Add(ownedBody, existingId);
                                    }
                                }

                            }
                        }
                        else
                        {
                            IEvaluation nomBody = nomBodyDef.GetEvaluation(docContext);

                            if (NominalHelper.IsAlive(nomBody) && !tempTable.ContainsKey(nomBody))
                            {
                                uint existingId;
                                if (!this.BodyTable.TryGetValue(nomBody, out existingId))
                                    tempTable.Add(nomBody, GetNewUniqueId(tempTable));
                                else
                                    tempTable.Add(nomBody, existingId);
                            }
                        }
                    }

                    // Replace the original table with the new one
                    this.BodyTable.Clear();
                    foreach (var item in tempTable)
                        BodyTable.Add(item.Key, item.Value);
                }
            }

            return true;
        }

        // Works out the first unused ID in our collection.
        private uint GetNewUniqueId(IDictionary<IEvaluation, uint> newIdTable)
        {
            uint nextValue;
            // The first call seeds from the highest id in either table; later calls continue from
            // the last id handed out.
            if (!this.lastId.HasValue)
            {
                uint maxValue1 = this.BodyTable.Any() ? this.BodyTable.Values.Max() : 0;
                uint maxValue2 = newIdTable.Any() ? newIdTable.Values.Max() : 0;
                this.lastId = new uint?(nextValue = Math.Max(maxValue2, maxValue1));
            }
            else
                nextValue = this.lastId.Value;
            // Starts at the current value, so with tables {1,2,3} and no lastId the result is 4.
            // At uint.MaxValue it wraps and resumes at 1, never giving 0 after a wrap.
            while (newIdTable.Values.Contains(nextValue) || this.BodyTable.Values.Contains(nextValue))
            {
                if (nextValue == uint.MaxValue)
                    nextValue = 0U;
                ++nextValue;
            }
            this.lastId = new uint?(nextValue);
            return nextValue;
        }

        public ISpecialResultsBodyTable GetEvaluation(IEvalContext context) => (ISpecialResultsBodyTable)base.GetEvaluation(context);

        public sealed override IEvaluation CreateEvaluation(IEvalContext context) => new SpecialResultsBodyTable(context, this);

        public sealed override IDefinition Clone() => new SpecialResultsBodyTableDef(this);

        #region Serializable members

        // used for deserialization
        protected internal SpecialResultsBodyTableDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Prior to writing out we convert the Design->Nominal bodies to monikers.
            // It is expected to be a lot more efficient to write these out only once
            // rather than on each update, since the latter has the problem of keeping track of changes, as
            // particular bodies may go in and out of existence during the update.
            var tempTable = new Dictionary<IMoniker<IEvaluation>, uint>();
            foreach (var item in BodyTable)
            {
                // Two bodies with the same moniker collapse to one entry, and the later id wins.
                if (!tempTable.TryGetValue(item.Key.Moniker, out uint _))
                    tempTable.Add(item.Key.Moniker, item.Value);
                else
                    tempTable[item.Key.Moniker] = item.Value;
            }
            // Stored in the field as well, so the persisted table matches what was written.
            bodyTable = tempTable;

            info.AddValue(nameof(bodyTable), bodyTable.ToArray());

            // Saved data is read back through SpecialResultsBodyTableDef_v2, which passes the
            // table to SetObjectData.
            DeserializationProxy.SetType(info, typeof(SpecialResultsBodyTableDef_v2));
        }

        internal void SetObjectData(SpecialResultsBodyTableDef_v2 data)
        {
            DictionaryHelper.CopyDictionaryOnto<IMoniker<IEvaluation>, uint>(data.bodyTable, ref bodyTable);
        }

        // Continued update should refer to the persisted lookup data. For example if it's a transient body, the (Velcro) Evaluation will fail to resolve.
        public void InitializeRuntimeTable()
        {
            // Runs once; later runs would discard ids that UpdateTable already assigned.
            if (this.runtimeTableInitialized)
                return;

            IEvalContext context = DocManager.Instance.GetContext(Document);
            // Left uninitialized when there is no context, so a later call retries.
            if (context == null)
                return;

            this.runTimeBodyTable = new Dictionary<IEvaluation, uint>();

            foreach (KeyValuePair<IMoniker<IEvaluation>, uint> item in bodyTable)
            {
                IEvaluation body = item.Key.Resolve(context);

                // Monikers that fail to resolve or resolve to dead bodies are skipped, and the
                // first id wins for duplicates.
                if (NominalHelper.IsAlive(body) && !runTimeBodyTable.ContainsKey(body))
                {
                    runTimeBodyTable.Add(body, item.Value);
                }
            }

            this.runtimeTableInitialized = true;
        }

        #endregion
        #region ISpecialResultsBodyTable

        public IDictionary<IEvaluation, uint> BodyTable
        {
            get
            {
                // The first read triggers UpdateTable, which initializes the runtime table, so the
                // field is not null afterwards when a context exists.
                if (!runtimeTableInitialized)
                    UpdateTable();
                return this.runTimeBodyTable;
            }
        }

        /// <summary>
        /// This is expected to be called when we replace one evaluation instance(body) for another. 
        /// (For example on creating an occurrence). Whenever that happens we need to update the TableDef
        /// to identify the correct one. Since we may be updating the table at this stage, we should
        /// not make changes to the runntimeTable during the call, but instead rely on this call refreshing it.
        /// </summary>
        /// <param name="orig">Original body (key) being replaced</param>
        /// <param name="replacement">New body to take over as key value.</param>
        public void UpdateTableEntry(IEvaluation orig, IEvaluation replacement)
        {
            uint id;
            if (this.BodyTable.TryGetValue(orig, out id))
            {
                // Backup runs only when orig has an id; otherwise nothing changes.
                Backup();
                uint newId;
                // The replacement takes orig's id and orig keeps its entry until the next
                // UpdateTable drops it.
                if (!this.BodyTable.TryGetValue(replacement, out newId))
                    BodyTable.Add(replacement, id);
                else
                    BodyTable[replacement] = id;
            }
        }

        #endregion
    }
}
