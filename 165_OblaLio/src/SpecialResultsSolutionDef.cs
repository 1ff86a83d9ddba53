namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using ApolloAdapter;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;

    /// <summary>
    /// PostProcessing based solution definition class.
    /// </summary>
    [Serializable]
    public class SpecialResultsSolutionDef : DefinitionWithUpdate, ISpecialResultsSolutionDef
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpecialResultsSolutionDef"/> class.
        /// </summary>
        /// <param name="parent">Containing part of the solution.</param>
        /// <param name="evals">The initial bodies of this solution.</param>
        /// <param name="solutionWrapper">The registered solution wrapper for this solution.</param>
        public SpecialResultsSolutionDef(IPartDef parent, ICollection<IEvaluation> evals, IApolloSolution solutionWrapper)
            : base(parent)
        {
            // The wrapper is required because its name seeds this definition and it is registered
            // in the per-document mapping table; evals is not checked and a null collection throws
            // from Select.
            if (solutionWrapper == null)
                throw new ArgumentNullException(nameof(solutionWrapper));

            // Keep the name locally as well, so that it can still be serialized or returned when
            // no wrapper is linked.
            this.name = solutionWrapper.Name;
            this.evalMonikers = evals.Select(e => e.Moniker).ToList();
            // Registering last means the mapping table is keyed by this definition's document id
            // and persistent id, both of which the base constructor has already set up.
            AddToMappingTable(solutionWrapper);
        }

        /// <summary>
        /// Do not merge doc in solution update flow
        /// </summary>
        /// <param name="newDoc">New document.</param>
        /// <returns>False.</returns>
        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            // Solution definitions are never merged into the new document during the update flow;
            // they are relinked through the static mapping table instead.
            return false;
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static SpecialResultsSolutionDef()
        {
            // These handlers are static and are attached once per application domain, so they
            // serve every instance and every document and are never detached.
            DocManager.DocumentRemoved += DocManager_DocumentRemoved;
            OblaLio.Document.DocumentCompleted += Document_DocumentCompleted;
        }

        /// <summary>
        /// Copy constructor for cloning.
        /// </summary>
        /// <param name="other">Definition to clone from.</param>
        protected SpecialResultsSolutionDef(SpecialResultsSolutionDef other)
            : base(other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));

            this.name = other.name;
            // Copy the moniker list so that later changes to the clone, such as through SetBodies,
            // do not change the source definition's list.
            this.evalMonikers = new List<IMoniker<IEvaluation>>(other.evalMonikers);
            // Settings is a struct, so this assignment copies the value.
            this.settings = other.settings;
            this.solutionId = other.solutionId;
            this.isActiveWhenSaved = other.isActiveWhenSaved;
            this.lastKnownType = other.lastKnownType;
            this.lastKnownTimeIntegrationType = other.lastKnownTimeIntegrationType;
        }

        /// <summary>
        /// Create the update worker of this solution definition.
        /// </summary>
        /// <returns>Definition update worker.</returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // The worker here carries no post-update step, and it must stay matched with the
            // static key returned by UpdateWorkerKey.
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// Gets definition update work key of this solution.
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return definitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to not call solution definition update.
        /// </summary>
        public bool IgnoreUpdate { get; set; }

        /// <summary>
        /// Check if this solution needs to be updated and check for a solution wrapper.
        /// </summary>
        public override bool Update()
        {
            // When updates are suppressed, report success without touching the wrapper or pruning
            // the monikers.
            if (IgnoreUpdate)
                return true;

            // Always want to check to see if the solution wrapper has been set.
            if (this.SolutionWrapper == null || IgnoreUpdate)
                return true;

            // If the base update fails, the linked solver solution is deleted, and a backup is
            // taken first so that undo can bring the name back.
            if (!base.Update())
            {
                if (this.SolutionWrapper != null)
                {
                    base.Backup();
                    this.SolutionWrapper.Delete();
                }

                return false;
            }

            // Prune monikers whose evaluation, or whose evaluation's parent, is no longer alive in
            // this document. When there is no context, the list is left as it is.
            var context = DocManager.Instance.GetContext(this.Document);
            if (context != null)
            {
                var newMonikers = new Collection<IMoniker<IEvaluation>>();
                foreach (var mon in this.evalMonikers)
                {
                    var eval = mon.Resolve(context);
                    if (NominalHelper.IsAlive(eval) && NominalHelper.IsAlive(eval.Parent))
                        newMonikers.Add(mon);
                }

                // Backup must be taken before the list is replaced, so that undo restores the
                // earlier set of bodies.
                base.Backup();
                this.evalMonikers = newMonikers;
            }

            return true;
        }

        /// <summary>
        /// Retrieves the solution for this solution definition in the given context.
        /// </summary>
        /// <param name="context">Context to evaluate.</param>
        /// <returns>Solution.</returns>
        public ISpecialResultsSolution GetEvaluation(IEvalContext context)
        {
            return (ISpecialResultsSolution)base.GetEvaluation(context);
        }

        /// <summary>
        /// Create an evaluation for this solution.
        /// </summary>
        /// <param name="context">Context for which this solution should be created.</param>
        /// <returns>Solution.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SpecialResultsSolution(context, this);
        }

        /// <summary>
        /// Clone this solution definition.
        /// </summary>
        /// <returns>A copy of this solution definition.</returns>
        public sealed override IDefinition Clone()
        {
            return new SpecialResultsSolutionDef(this);
        }

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="proxy">Serialization proxy.</param>
        [SerializationConstructorAttribute(IgnoreVersion = true)]
        protected internal SpecialResultsSolutionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Serializes the solution definition.
        /// </summary>
        /// <param name="info">Serialization info container.</param>
        /// <param name="context">Serialization context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Values are taken from the live wrapper when one is linked; otherwise the cached
            // values from the last load are written back unchanged.
            base.GetObjectData(info, context);

            info.AddValue("name", this.SolutionWrapper == null ? this.name : this.SolutionWrapper.Name);
            info.AddValue("solutionId", this.SolutionWrapper == null ? this.solutionId : SpecialResultsSolution.GetSolutionId(this, true));
            info.AddValue("evalMonikers", this.evalMonikers.ToArray());
            info.AddValue("isActiveWhenSaved", this.SolutionWrapper == null ? this.isActiveWhenSaved : this.IsActive);
            info.AddValue("settings", this.settings);
            info.AddValue("lastKnownType", this.SolutionWrapper == null ? this.lastKnownType : (ExtensibleEnum<SrSolutionType>)this.SolutionWrapper.SolutionType);
            info.AddValue("lastKnownTimeIntegrationType", this.SolutionWrapper == null ? this.lastKnownTimeIntegrationType : (ExtensibleEnum<SrTimeIntegrationType>)this.SolutionWrapper.SolutionBehavior);
            // Loading goes through the _v1 proxy type, which feeds SetObjectData, so any field
            // added here must also be added there.
            DeserializationProxy.SetType(info, typeof(SpecialResultsSolutionDef_v1));
        }

        /// <summary>
        /// Used to recreate evaluation from serialization data.
        /// </summary>
        /// <param name="data">Serialization data.</param>
        internal void SetObjectData(SpecialResultsSolutionDef_v1 data)
        {
            this.name = data.name;
            this.solutionId = data.solutionId;
            this.evalMonikers = new List<IMoniker<IEvaluation>>();

            for (int i = 0; i < data.evalMonikers.Length; ++i)
                this.evalMonikers.Add(data.evalMonikers[i]);

            this.isActiveWhenSaved = data.isActiveWhenSaved;

            // A zero end time or fidelity means the value was never set, and it is replaced by the
            // default. For example, a saved Fidelity of 0 loads as 0.25 and a saved SolverEndTime
            // of 0 loads as double.MaxValue.
            var tempSettings = SrSolutionSettings.Default;
            var tempSettleTime = tempSettings.SolverEndTime;
            var tempFidelity = tempSettings.Fidelity;

            if (data.settings.SolverEndTime != 0)
                tempSettleTime = data.settings.SolverEndTime; 
            
            if (data.settings.Fidelity != 0)
                tempFidelity = data.settings.Fidelity;

            // TimeAveragedResult has no default to fall back to, so the saved value is always
            // taken as is, including false.
            tempSettings = new SrSolutionSettings()
            {
                SolverEndTime = tempSettleTime,
                Fidelity = tempFidelity,
                TimeAveragedResult = data.settings.TimeAveragedResult
            };

            this.settings = tempSettings;
            this.lastKnownType = data.lastKnownType;
            this.lastKnownTimeIntegrationType = data.lastKnownTimeIntegrationType;
        }

        /// <summary>
        /// Delete any solutions for a document that has been removed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event param.</param>
        static void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            // Remove can fire while another document with the same id is still open; in that case
            // its wrappers must stay mapped.
            var ids = DocManager.Instance.Documents.Select(d => d.Id);
            if (ids.Contains(e.Subject.Id))
                return;

            IDictionary<PersistentId, IApolloSolution> idToWrapperMap;
            if (idToSolutionWrapperPerDoc.TryGetValue(e.Subject.Id, out idToWrapperMap))
            {
                idToWrapperMap.Clear();
                idToSolutionWrapperPerDoc.Remove(e.Subject.Id);
            }
        }

        /// <summary>
        /// After the document is done loading/init, then attempt to resolve pending updates.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        static void Document_DocumentCompleted(object sender, SubjectEventArgs<IDocument> e)
        {
            // Not needed, move on.
            if (convertedSolutionNames == null || !convertedSolutionNames.Any())
                return;

            var eval_context = DocManager.GetEvalContext(e.Subject);
            if (eval_context == null)
                return;

            foreach (var mon in convertedSolutionNames)
            {
                // add the duplicated loadcase solution's name to the actual loadcase solution result object
                var solution = mon.Key.Resolve(eval_context);
                if (NominalHelper.IsAlive(solution))
                {
                    var solutionDef = solution.Definition as SpecialResultsSolutionDef;
                    // The suffix is appended to both the wrapper and the local name. For example,
                    // "Solution" and "Load 2" give "Solution (Load 2)". This assumes the
                    // definition is a SpecialResultsSolutionDef with a linked wrapper.
                    solutionDef.SolutionWrapper.Name = solutionDef.name = solution.Name + " (" + mon.Value + ")";
                }
            }

            convertedSolutionNames.Clear();
            convertedSolutionNames = null;
        }


        /// <summary>
        /// After converting a solution, record the name of the duplicated solution that was previously a loadcase.
        /// </summary>
        /// <param name="solutionMoniker">The loadcase solution moniker.</param>
        /// <param name="name">The duplicated solution name.</param>
        public static void AddConvertedLoadCaseSolution(IMoniker<ISpecialResultsSolution> solutionMoniker, string name)
        {
            if (convertedSolutionNames == null)
                convertedSolutionNames = new Dictionary<IMoniker<ISpecialResultsSolution>, string>();

            // Dictionary.Add throws if the same moniker is recorded twice before the dictionary is
            // drained.
            convertedSolutionNames.Add(solutionMoniker, name);
        }

        /// <summary>
        /// Gets or sets the name of this solution.
        /// </summary>
        public string Name
        {
            get
            {
                return SolutionWrapper != null ? SolutionWrapper.Name : name;
            }

            set
            {
                // Renaming needs a wrapper; without one the value is silently ignored, even though
                // the getter still returns the local name.
                if (SolutionWrapper == null)
                    return;

                if (SolutionWrapper.Name == value)
                    return;

                // Backup runs only when the name actually changes, so setting the same name
                // creates no undo step.
                base.Backup();
                SolutionWrapper.Name = value;
            }
        }

        /// <summary>
        /// Gets the last known solution type.
        /// </summary>
        public SrSolutionType LastKnownType
        {
            get
            {
                return (SrSolutionType)lastKnownType;
            }
        }

        /// <summary>
        /// Gets the last known time integration type.
        /// </summary>
        public SrTimeIntegrationType LastKnownTimeIntegrationType
        {
            get
            {
                return (SrTimeIntegrationType)lastKnownTimeIntegrationType;
            }
        }

        /// <summary>
        /// Gets the reference to the corresponding apollo solution.
        /// </summary>
        public IApolloSolution SolutionWrapper
        {
            get
            {
                // The wrapper is relinked lazily from the per-document table. After a reload or
                // undo, the field is empty while the table still holds the wrapper under the same
                // persistent id.
                if (solutionWrapper == null && idToSolutionWrapperPerDoc.TryGetValue(this.Document.Id, out var idToWrapperMap)
                    && idToWrapperMap.TryGetValue(PersistentId, out var wrapper))
                    solutionWrapper = wrapper;

                return solutionWrapper;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the solution wrapper is set.
        /// </summary>
        public bool IsSolutionWrapperSet { get { return SolutionWrapper != null; } }

        /// <summary>
        /// Gets the cached solution id of the corresponding apollo solution.
        /// </summary>
        public uint CachedSolutionId { get { return this.solutionId; } }

        #region ISpecialResultsSolutionDef Implementation

        /// <summary>
        /// Gets the initial bodies of this solution.
        /// </summary>
        public ICollection<IMoniker<IEvaluation>> EvalMonikers
        {
            // Callers get a read-only view; changes must go through SetBodies so that a backup is
            // taken.
            get { return evalMonikers.AsReadOnly(); }
        }

        /// <summary>
        /// Set the evaluations of the solution.
        /// </summary>
        /// <param name="evals">Array of evaluations</param>
        public void SetBodies(ICollection<IEvaluation> evals)
        {
            // Backup runs before clearing, so that undo covers the change. A null collection
            // leaves the definition with no bodies.
            base.Backup();

            evalMonikers.Clear();

            if (evals == null)
                return;

            foreach (var eval in evals)
            {
                evalMonikers.Add(eval.Moniker);
            }
        }

        /// <summary>
        /// Deletes the solution wrapper for this definition and does any other
        /// special handling that has to do with deleting.
        /// </summary>
        public void DeleteSolutionWrapper()
        {
            if (this.SolutionWrapper != null)
            {
                base.Backup();
                this.SolutionWrapper.Delete();
            }
        }

        /// <summary>
        /// Adds an Apollo Solution to the mapping table.
        /// </summary>
        /// <param name="solutionWrapper"> The Apollo Solution to add.</param>
        public void AddToMappingTable(IApolloSolution solutionWrapper)
        {
            // The entry is added if missing and replaced if present, so registering again with a
            // new wrapper overwrites the old one instead of throwing.
            this.solutionWrapper = solutionWrapper;

            if (!idToSolutionWrapperPerDoc.TryGetValue(this.Document.Id, out var idToWrapperMap))
            {
                idToSolutionWrapperPerDoc.Add(this.Document.Id,
                    new Dictionary<PersistentId, IApolloSolution>() { { PersistentId, solutionWrapper } });
            }
            else if (!idToWrapperMap.TryGetValue(PersistentId, out _))
            {
                idToWrapperMap.Add(PersistentId, solutionWrapper);
            }
            else
            {
                idToWrapperMap[PersistentId] = solutionWrapper;
            }
        }

        /// <summary>
        /// Removes Apollo Solution from master dictionary.
        /// </summary>
        public void RemoveFromMappingTable()
        {
            // Only the table entry is removed. The cached field keeps the wrapper until the
            // definition is recreated.
            if (idToSolutionWrapperPerDoc.TryGetValue(this.Document.Id, out var idToWrapperMap))
                idToWrapperMap.Remove(PersistentId);
        }

        /// <summary>
        /// Get a value indicating whether or not the solution wrapper is active
        /// in the document.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.SolutionWrapper != null && this.SolutionWrapper.IsActive;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the solution wrapper is active
        /// in the document.
        /// </summary>
        public bool IsActiveWhenSaved
        {
            get
            {
                return isActiveWhenSaved;
            }
        }

        /// <summary>
        /// Gets or sets the settings for this solution definition.
        /// </summary>
        public SrSolutionSettings Settings
        {
            get
            {
                return settings;
            }

            set
            {
                settings = value;
            }
        }

        /// <summary>
        /// Creates a definition backup.
        /// </summary>
        /// <returns>Definition backup.</returns>
        protected internal override Definition CreateBackup()
        {
            // The name is captured before the base backup is made, so undo can restore the wrapper
            // name, which lives outside this definition.
            BackupApolloData();
            return base.CreateBackup();
        }

        /// <summary>
        /// IApolloUndoData.
        /// </summary>
        public IApolloUndoData BackedUpData
        {
            get { return backedUpApolloData; }
        }

        /// <summary>
        /// IApolloUndoData.
        /// </summary>
        /// <returns>Apollo undo data.</returns>
        protected virtual IApolloUndoData CreateUndoData()
        {
            return new ApolloSolutionUndoData();
        }

        /// <summary>
        /// IApolloUndoData.
        /// </summary>
        /// <returns>Apollo undo data.</returns>
        public IApolloUndoData GetUndoData()
        {
            // The cast is null if an override of CreateUndoData returns another type, and the next
            // line would then throw.
            ApolloSolutionUndoData undoData = CreateUndoData() as ApolloSolutionUndoData;
            undoData.Name = this.Name;

            return undoData;
        }

        /// <summary>
        /// IApolloUndoData.
        /// </summary>
        public void BackupApolloData()
        {
            this.backedUpApolloData = GetUndoData();
        }

        /// <summary>
        /// IApolloUndoData.
        /// </summary>
        /// <param name="backedUpData">Backed up undo data.</param>
        protected void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            _ = (ApolloSolutionUndoData)backedUpData;
        }

        /// <summary>
        /// IApolloUndoData.
        /// </summary>
        /// <param name="backedUpData">Restore from this data.</param>
        public void RestoreApolloData(IApolloUndoData backedUpData)
        {
            if (backedUpData == null)
                return;

            // The current state is captured first and becomes the new backup, so a following redo
            // can swap the names back.
            IApolloUndoData currentData = GetUndoData();

            // A wrapper must be linked here; restoring with none throws.
            SolutionWrapper.Name = backedUpData.Name;

            RestoreApolloDataImpl(backedUpData);

            this.backedUpApolloData = currentData;
        }

        #endregion // ISpecialResultsSolutionDef Implementation

        #region ApolloSolutionUndoData Class

        /// <summary>
        /// Apollo undo data class.
        /// </summary>
        protected class ApolloSolutionUndoData : IApolloUndoData
        {
            /// <summary>
            /// Gets or sets the solution wrapper name string.
            /// </summary>
            /// <value>The name.</value>
            public string Name { get; set; }
        }

        #endregion // ApolloSolutionUndoData Class Implementation

        /// <summary>
        /// Gets definition update work key of this solution.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        // Mapping from document id to the solution wrapper instance
        static IDictionary<Guid, IDictionary<PersistentId, IApolloSolution>> idToSolutionWrapperPerDoc =
            new Dictionary<Guid, IDictionary<PersistentId, IApolloSolution>>();

        // Names of duplicated solutions recorded while converting former loadcase solutions
        static IDictionary<IMoniker<ISpecialResultsSolution>, string> convertedSolutionNames;

        /// <summary>
        /// Name of this solution.
        /// </summary>
        string name;

        /// <summary>
        /// The Wrapper for the corresponding apollo solution.
        /// This reference will persist over document wipes and file imports
        /// where the solution def isn't recalculated.
        /// </summary>
        IApolloSolution solutionWrapper;

        /// <summary>
        /// Cache the corresponding apollo solution id for serialization.
        /// </summary>
        uint solutionId;

        /// <summary>
        /// Initial evaluations to calculate solution with.
        /// </summary>
        ICollection<IMoniker<IEvaluation>> evalMonikers = new Collection<IMoniker<IEvaluation>>();

        /// <summary>
        /// Holds onto whether the solution should still be active after
        /// coming out of a save or shutdown.
        /// </summary>
        bool isActiveWhenSaved;

        /// <summary>
        /// These values are cached from the wrapper at save time, so the type can still be reported
        /// while no wrapper is linked.
        /// </summary>
        ExtensibleEnum<SrSolutionType> lastKnownType;
        ExtensibleEnum<SrTimeIntegrationType> lastKnownTimeIntegrationType;

        /// <summary>
        /// The solution settings.
        /// </summary>
        SrSolutionSettings settings = SrSolutionSettings.Default;

        /// <summary>
        /// Used only for apollo tracking purposes.
        /// </summary>
        protected IApolloUndoData backedUpApolloData;
    }

    /// <summary>
    /// Structure for holding solution settings.
    /// </summary>
    [Serializable]
    public struct SrSolutionSettings
    {
        /// <summary>
        /// Gets or sets solver end time.
        /// </summary>
        public double SolverEndTime
        {
            get
            {
                return solverEndTime;
            }

            set
            {
                solverEndTime = value;
            }
        }

        /// <summary>
        /// Gets or sets fidelity.
        /// </summary>
        public float Fidelity
        {
            get
            {
                return fidelity;
            }

            set
            {
                fidelity = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the result is time averaged.
        /// </summary>
        public Boolean TimeAveragedResult
        {
            get
            {
                return timeAveragedResult;
            }

            set
            {
                timeAveragedResult = value;
            }
        }

        /// <summary>
        /// Gets the default settings for the solution.
        /// </summary>
        public static SrSolutionSettings Default
        {
            get
            {
                // TimeAveragedResult defaults to false. An end time of double.MaxValue sets no
                // limit on solver time.
                return new SrSolutionSettings
                {
                    SolverEndTime = double.MaxValue,
                    Fidelity = 0.25f
                };
            }
        }

        /// <summary>
        /// Solver end time.
        /// </summary>
        private double solverEndTime;

        /// <summary>
        /// Fidelity.
        /// </summary>
        private float fidelity;

        /// <summary>
        /// Result is time averaged.
        /// </summary>
        private bool timeAveragedResult;
    }

    /// <summary>
    /// Collection of static methods that are useful for resolving nominal operations.
    /// </summary>
    public static class SpecialResultsNominalHelper
    {
        /// <summary>
        /// Finds nominal volume body evaluation for a target eval.
        /// </summary>
        /// <param name="eval">Evaluation target.</param>
        /// <param name="volumeBodies">Nominal volume body infos to potentially look through.</param>
        /// <returns>The nominal volume body eval that references a result body that references the eval.</returns>
        public static IEvaluation GetVolumeEvaluation(IEvaluation eval, ICollection<INominalVolumeBodyInfo> volumeBodies)
        {
            // Only evaluations inside a nominal body can be matched; anything else returns null.
            var originalBody = eval.GetParentOrSelf<INominalBody>();
            if (originalBody == null)
                return null;

            // The master of each volume body info is compared, so an occurrence matches the body
            // its master was built from. Only the first match and its first volume evaluation are
            // used.
            var volumeBody = volumeBodies.Where(t => Occurrence.GetMaster<INominalVolumeBodyInfo>(t).IsSourceBody(originalBody)).FirstOrDefault();
            if (volumeBody != null)
                return volumeBody.GetVolumeEvalsForOriginalEval(eval).FirstOrDefault();

            return null;
        }
    }
}
