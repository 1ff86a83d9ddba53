using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// </summary>
    /// <remarks>
    /// <para>
    /// This is an implementation of a special result which is not intended for public use.  It
    /// may be changed or removed by the OblaLio API at any time.
    /// </para>
    /// </remarks>
    [Serializable]
    public class SpecialResultsFaceTableDef : DefinitionWithUpdate, ISpecialResultsFaceTableDef
    {
        /// <summary>
        /// Every instance shares this one key, and it has to name the same worker type that
        /// CreateDefinitionUpdateWorker builds.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Stays false until InitializeRuntimeTable has rebuilt runTimeFaceTable from the moniker
        /// table for a live context. FaceTable reads it to decide whether to run UpdateTable first.
        /// </summary>
        private bool runtimeTableInitialized;

        /// <summary>
        /// Holds the UpdateState last seen for each design master. If the state is unchanged,
        /// UpdateTable reuses the stored face ids instead of recomputing them.
        /// </summary>
        private IDictionary<IEvaluation, ObjectId> trackedUpdateStates = new Dictionary<IEvaluation, ObjectId>();

        /// <summary>
        /// Must be implemented in order to get the correct updat worker for evaluating the SpecialResultsFaceTable.
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an implementation of a special result which is not intended for public use.  It
        /// may be changed or removed by the OblaLio API at any time.
        /// </para>
        /// </remarks>
        public SpecialResultsFaceTableDef(IPartDef parent) : base(parent)
        {
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an implementation of a special result which is not intended for public use.  It
        /// may be changed or removed by the OblaLio API at any time.
        /// </para>
        /// </remarks>
        protected SpecialResultsFaceTableDef(SpecialResultsFaceTableDef other) : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            // The runtime table may still be null on the source when it was never initialized. In
            // that case the clone keeps it null as well.
            if (other.runTimeFaceTable != null)
            {
                if (runTimeFaceTable == null)
                    runTimeFaceTable = new Dictionary<IEvaluation, IDictionary<IEvaluation, uint>>();

                // The per-body inner dictionaries are shared with the source, not copied, so an
                // edit made through one definition is seen by the other.
                foreach(KeyValuePair<IEvaluation, IDictionary<IEvaluation, uint>> kvp in other.runTimeFaceTable)
                    runTimeFaceTable.Add(kvp.Key, kvp.Value);
            }
            runtimeTableInitialized = other.runtimeTableInitialized;

            foreach(KeyValuePair<IMoniker<IEvaluation>, uint> kvp in other.faceTable)
                this.faceTable.Add(kvp.Key, kvp.Value);

            // lastIds and trackedUpdateStates are copied into new dictionaries, so that id
            // allocation and change tracking on the clone do not touch the source.
            this.lastIds = new Dictionary<IEvaluation, uint>();
            foreach (var lastId in other.lastIds)
            {
                lastIds.Add(lastId.Key, lastId.Value);
            }

            this.trackedUpdateStates = new Dictionary<IEvaluation, ObjectId>();
            foreach (var kvp in other.trackedUpdateStates)
            {
                trackedUpdateStates.Add(kvp.Key, kvp.Value);
            }
        }

        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            return false;
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an implementation of a special result which is not intended for public use.  It
        /// may be changed or removed by the OblaLio API at any time.
        /// </para>
        /// </remarks>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an implementation of a special result which is not intended for public use.  It
        /// may be changed or removed by the OblaLio API at any time.
        /// </para>
        /// </remarks>
        public override bool Update()
        {
            // When special results are turned off, the update reports success and does no work at
            // all.
            if (!ApplicationHelperBase.Instance.SpecialResultsActive)
                return true;

            if (!base.Update())
                return false;

            // no need to update in Stride, STE or PELRAVEX when running in the SC kernel
            if (ApplicationHelperBase.Instance.IsEmbedded)
                return true;

            // if document arrives in an embedded application but was generated by Melmedex(e.g. CFDPost), we need to update
            if (!Walk.Filter<ISpecialResultsSolutionBaseDef>(Document.Definitions).Any())
                return false;

            return true;
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an implementation of a special result which is not intended for public use.  It
        /// may be changed or removed by the OblaLio API at any time.
        /// </para>
        /// </remarks>
        public new ISpecialResultsFaceTable GetEvaluation(IEvalContext context)
        {
            return (ISpecialResultsFaceTable)base.GetEvaluation(context);
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an implementation of a special result which is not intended for public use.  It
        /// may be changed or removed by the OblaLio API at any time.
        /// </para>
        /// </remarks>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SpecialResultsFaceTable(context, this);
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an implementation of a special result which is not intended for public use.  It
        /// may be changed or removed by the OblaLio API at any time.
        /// </para>
        /// </remarks>
        public sealed override IDefinition Clone()
        {
            return new SpecialResultsFaceTableDef(this);
        }

        #region serialization
        /// <summary>
        /// For internal use.
        /// </summary>
        protected internal SpecialResultsFaceTableDef(Serialization.IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// For internal use.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This flattens the runtime table back into the moniker-keyed table before writing. A
            // face that appears under more than one body keeps the id from the last body visited.
            base.GetObjectData(info, context);
            Dictionary<IMoniker<IEvaluation>, uint> serializableFaceTable = new Dictionary<IMoniker<IEvaluation>, uint>();

            foreach (var bodyFacePair in this.FaceTable ?? Enumerable.Empty<KeyValuePair<IEvaluation, IDictionary<IEvaluation, uint>>>())
            {
                foreach (var facePair in bodyFacePair.Value)
                {
                    IMoniker<IEvaluation> faceMoniker = facePair.Key.Moniker;
                    uint faceId;
                    if (!serializableFaceTable.TryGetValue(faceMoniker, out faceId))
                        serializableFaceTable.Add(faceMoniker, facePair.Value);
                    else
                        serializableFaceTable[faceMoniker] = facePair.Value;
                }
            }

            // Serializing overwrites the stored faceTable field as a side effect. The runtime
            // table is left as it is.
            if (this.runTimeFaceTable != null)
                this.faceTable = serializableFaceTable;
            info.AddValue("faceTable", this.faceTable.ToArray<KeyValuePair<IMoniker<IEvaluation>, uint>>());
            // The type is set to the v1 proxy, which means deserialization goes through
            // SetObjectData with this same array of moniker and id pairs.
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.SpecialResultsFaceTableDef_v1));
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal void SetObjectData(Serialization.SpecialResultsFaceTableDef_v1 data)
        {
            // Only the moniker table is restored. The runtime table is rebuilt later, the first
            // time FaceTable or UpdateTable calls InitializeRuntimeTable.
            this.faceTable = new Dictionary<IMoniker<IEvaluation>, uint>();
            foreach (var kvp in data.faceTable)
                this.faceTable.Add(kvp.Key, kvp.Value);
        }
        #endregion

        #region serialization
        /// <summary>
        /// For internal use.
        /// </summary>
        public bool UpdateTable(bool backup = false)
        {
            // Sets up or refreshes the face and node id table for every live body and mesh. This
            // covers the document's own context and each distinct master context reached through
            // its components.
            double curSecond = SwissClock.SecondsTick;

            IDocument doc = this.Document;
            IEvalContext evalContext = DocManager.Instance.GetContext(doc);
            var masterContext2Bodies = new Dictionary<IEvalContext, ICollection<IDefinition>>();

            // This has to run before the merge below, because runTimeFaceTable stays null until a
            // context exists. Without a context the method does nothing and returns true.
            InitializeRuntimeTable();

            if (evalContext != null)
            {
                IDictionary<IEvaluation, IDictionary<IEvaluation, uint>> tempTable = new Dictionary<IEvaluation, IDictionary<IEvaluation, uint>>();
                // The document's own context comes first, together with its undeleted nominal
                // bodies and meshes.
                masterContext2Bodies.Add(evalContext, doc.Definitions.Filter(d => !d.IsDeleted && (d is INominalBodyDef || d is IMeshDef)).ToList());

                foreach ( var defBOM in doc.Definitions.Filter(d => d is IComponentDef && !d.IsDeleted)) 
                {
                    var component = defBOM as IComponentDef;
                    if(component == null || component.IsDeleted)
                        continue;
                    var evalComponent = component.GetEvaluation(evalContext);
                    if (!NominalHelper.IsAlive(evalComponent) || evalComponent.Source == null)
                        continue;
                    IEvalContext occContext = evalComponent.Source.Context;
                    // A component whose source sits in the document's own context is skipped,
                    // because those bodies were already gathered above.
                    if (occContext == null || occContext == evalContext)
                        continue;

                    // this component part is an occurrence context so need to process it's definitions

                    // if we don't have an evaluation context for this master design yet then create one
                    ICollection<IDefinition> masterBodies;
                    // Several components can share one master design. Their bodies are merged into
                    // a single entry, so each master is processed only once.
                    if(masterContext2Bodies.TryGetValue(occContext, out masterBodies))
                    {
                        // add all of the design masters under this parent
                        foreach(var nb in evalComponent.Source.WalkChildren<IEvaluation>().Where(e => NominalHelper.IsAlive(e) && (e is INominalBody || e is IMesh)))
                        {
                            IEvaluation designMaster = Occurrence.GetMaster(nb);
                            if (NominalHelper.IsAlive(designMaster))
                                masterBodies.AddUnique(designMaster.Definition);
                        }
                    }
                    else
                    {
                        // haven't see this design before
                        ICollection<IDefinition> masters = new HashSet<IDefinition>();
                        // add all of the design masters under this parent
                        foreach(var nb in evalComponent.Source.WalkChildren<IEvaluation>().Where(e => NominalHelper.IsAlive(e) && (e is INominalBody || e is IMesh)))
                        {
                            IEvaluation designMaster = Occurrence.GetMaster(nb);
                            if (NominalHelper.IsAlive(designMaster))
                                masters.AddUnique(designMaster.Definition);
                        }
                        masterContext2Bodies.Add(occContext, masters);
                    }
                }

                // for each body we want an IBodyFaceTable
                foreach (var kvp in masterContext2Bodies)
                {
                    foreach (var bodyDef in kvp.Value)
                    {
                        if (bodyDef.IsDeleted)
                            continue;
                        // Get both the evaluation of the design master and the occurrence
                        // If that body isn't alive then something is wrong, skip it
                        IEvaluation bodyEvaluation = bodyDef.GetEvaluation(kvp.Key);
                        if (!NominalHelper.IsAlive(bodyEvaluation))
                            continue;
                        IEvaluation designMaster = Occurrence.GetMaster(bodyEvaluation);
                        // The same master is fetched again here. Its definition's UpdateState is
                        // how this code detects whether the body's faces may have changed since
                        // the last pass.
                        ObjectId updateState = Occurrence.GetMaster(bodyEvaluation).Definition.UpdateState;
                        ObjectId trackedUpdateState;
                        bool needToComputeFaceData = true;

                        if(trackedUpdateStates.TryGetValue(designMaster, out trackedUpdateState))
                        {
                            if(updateState == trackedUpdateState)
                                needToComputeFaceData = false;
                            else
                                trackedUpdateStates[designMaster] = updateState;
                        }
                        else
                            trackedUpdateStates.Add(designMaster, updateState);

                        // if we move an occurrence inside a component the kvp.Key may change
                        // We don't want to treat each occurrence as if they are completely different so any FaceIds will be used for each one
                        // However, we need a unique entry for each occurrence
                        IDictionary<IEvaluation, uint> faceIds;
                        // A master reached through more than one occurrence context gets just one
                        // entry. Its first occurrence decides which face ids it keeps.
                        if (!tempTable.TryGetValue(designMaster, out faceIds))
                        {
                            // this could take some time, to walk through all the runtime values
                            IDictionary<IEvaluation, uint> runTimeFaces;
                            if (runTimeFaceTable.TryGetValue(designMaster, out runTimeFaces))
                            {
                                // we only need to process the entry, otherwise we can just add it to the existing table
                                if (needToComputeFaceData)
                                {
                                    // figure out which faces are missing in the runtime table
                                    /*we need to figure out if the composition of faces on the body has changed (and only update those of course)*/
                                    Dictionary<IEvaluation, uint> newFaces = new Dictionary<IEvaluation, uint>();

                                    INominalBody nb = designMaster as INominalBody;
                                    IMesh mesh = designMaster as IMesh;

                                    if (nb != null)
                                    {
                                        foreach (INominalFace face in nb.Faces)
                                        {
                                            if (NominalHelper.IsAlive(face))
                                            {
                                                uint faceId;
                                                if (!runTimeFaces.TryGetValue(face, out faceId))
                                                    newFaces.Add(face, GetNewUniqueId(designMaster, runTimeFaces, newFaces));
                                                else
                                                    newFaces.Add(face, faceId);
                                            }
                                        }
                                        tempTable.Add(designMaster, newFaces);
                                    }
                                    else if (mesh != null)
                                    {
                                        foreach (IPersistentMeshPoint node in mesh.GetChildren<IPersistentMeshPoint>())
                                        {
                                            if (NominalHelper.IsAlive(node))
                                            {
                                                uint faceId;
                                                if (!runTimeFaces.TryGetValue(node, out faceId))
                                                    newFaces.Add(node, GetNewUniqueId(designMaster, runTimeFaces, newFaces));
                                                else
                                                    newFaces.Add(node, faceId);
                                            }
                                        }
                                        tempTable.Add(designMaster, newFaces);
                                    }
                                }
                                else
                                {
                                    // When the body is unchanged, the same dictionary instance is
                                    // put back into the table, not a copy of it.
                                    tempTable.Add(designMaster, runTimeFaces);
                                }
                            }
                            else
                            {
                                // add the body
                                Dictionary<IEvaluation, uint> newFaces = new Dictionary<IEvaluation, uint>();

                                INominalBody nb = designMaster as INominalBody;
                                IMesh mesh = designMaster as IMesh;
                                // A body seen for the first time gets ids numbered from zero in
                                // the order of its faces. For example, three live faces get 0, 1
                                // and 2.
                                uint index = 0;

                                if (nb != null)
                                {
                                    foreach (INominalFace face in nb.Faces)
                                    {
                                        if (NominalHelper.IsAlive(face))
                                            newFaces.Add(face, index++);
                                    }
                                    tempTable.Add(designMaster, newFaces);
                                }
                                else if (mesh != null)
                                {
                                    foreach (IPersistentMeshPoint node in mesh.GetChildren<IPersistentMeshPoint>())
                                    {
                                        if (NominalHelper.IsAlive(node))
                                            newFaces.Add(node, index++);
                                    }
                                    tempTable.Add(designMaster, newFaces);
                                }
                            }
                        }
                    }
                }

                // back up the current state of the table before we update it
                if (backup)
                    this.Backup();
                // update the table
                runTimeFaceTable.Clear();
                foreach (var entry in tempTable)
                    this.runTimeFaceTable.Add(entry.Key, entry.Value);
            }
            return true;
        }

        private uint GetNewUniqueId(IEvaluation nomBody, IDictionary<IEvaluation, uint> existingFaceIdTable, 
            IDictionary<IEvaluation, uint> newFaceIdTable)
        {
            uint nextId;
            uint maxId;
            if (!lastIds.TryGetValue(nomBody, out nextId))
            {
                // The first time this runs for a body, the search starts at the highest id already
                // in use. With stored ids 0, 1 and 2 it picks 3, and on later calls it resumes
                // from the last id it handed out.
                uint stored = existingFaceIdTable.Any() ? existingFaceIdTable.Values.Max() : 0;
                uint newer = newFaceIdTable.Any() ? newFaceIdTable.Values.Max() : 0;
                maxId = Math.Max(stored, newer);
                lastIds.Add(nomBody, maxId);
            }
            else
            {
                maxId = nextId;
            }

            // This loop only ends once it finds an id that neither table uses yet. Each check
            // scans every value in both tables, so it runs in linear time.
            while (existingFaceIdTable.Values.Contains(maxId) || newFaceIdTable.Values.Contains(maxId))
            {
                // If the search reaches uint.MaxValue, it wraps around to 1. Zero is never handed
                // out after a wrap.
                if(maxId == uint.MaxValue)
                    maxId = 0;
                maxId += 1;
            }

            lastIds[nomBody] = maxId;

            return maxId;
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        public void InitializeRuntimeTable()
        {
            if (runtimeTableInitialized)
                return;

            IEvalContext evalContext = DocManager.Instance.GetContext(this.Document);

            if (evalContext == null)
                return;

            runTimeFaceTable = new Dictionary<IEvaluation, IDictionary<IEvaluation, uint>>();

            // load tempTable from faceTable
            foreach (var kvp in faceTable)
            {
                // An entry whose moniker no longer resolves to a live evaluation in the current
                // context is quietly dropped.
                IEvaluation evaluation = kvp.Key.Resolve(evalContext);

                if(NominalHelper.IsAlive(evaluation))
                {
                    IEvaluation occurrence = Occurrence.GetMaster(evaluation);
                    // Entries are grouped under the parent of each face's master, which is its
                    // body. When two monikers resolve to the same face, the first one keeps its
                    // id.
                    IEvaluation master = occurrence.Parent;
                    IDictionary<IEvaluation, uint> existingList;
                    if (runTimeFaceTable.TryGetValue(master, out existingList))
                    {
                        uint tempId;
                        if (!existingList.TryGetValue(occurrence, out tempId))
                        {
                            runTimeFaceTable[master].Add(occurrence, kvp.Value);
                        }
                    }
                    else
                    {
                        runTimeFaceTable.Add(master, new Dictionary<IEvaluation, uint>() { { occurrence, kvp.Value } });
                    }
                }
            }
            // The flag is set only once a context has been found. Without a context, the next call
            // tries again.
            runtimeTableInitialized = true;
        }

        private IDictionary<IEvaluation, IDictionary<IEvaluation, uint>> runTimeFaceTable;

        private IDictionary<IEvaluation, uint> lastIds = new Dictionary<IEvaluation, uint>();

        private IDictionary<IMoniker<IEvaluation>, uint> faceTable = new Dictionary<IMoniker<IEvaluation>, uint>();

        /// <summary>
        /// For internal use.
        /// </summary>
        public IDictionary<IEvaluation, IDictionary<IEvaluation, uint>> FaceTable
        {
            get 
            {
                // The first time this is read, it runs a full UpdateTable and not just the
                // initialization. It can return null if the document has no evaluation context.
                if(!runtimeTableInitialized)
                    UpdateTable();
                return runTimeFaceTable; 
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        public IDictionary<IMoniker<IEvaluation>, uint> SerializedFaceTable
        {
            get { return faceTable; }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        public void UpdateTableEntry(IEvaluation orig, IEvaluation replacement)
        {
            uint val;
            // The replacement is filed under the original's parent. If that parent has no entry,
            // or the original has no id, nothing is changed.
            IEvaluation master = orig.Parent;
            IDictionary<IEvaluation, uint> evalInfo;

            if (!FaceTable.TryGetValue(master, out evalInfo))
                return;

            if(evalInfo.TryGetValue(orig, out val))
            {
                // Backup runs only when there is actually an id to pass on. After this, orig and
                // replacement share that id, and orig is not removed.
                this.Backup();
                uint tempId;
                if (!evalInfo.TryGetValue(replacement, out tempId))
                {
                    evalInfo.Add(replacement, val);
                }
                else
                {
                    evalInfo[replacement] = val;
                }
            }
        }
        #endregion
    }
}
