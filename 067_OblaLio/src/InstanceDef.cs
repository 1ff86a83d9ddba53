using System;
using System.Runtime.Serialization;
using OblaLio.Configurations;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition of an instance: it places the evaluation its source moniker names. A new
    /// definition counts a usage of its source; a clone or a loaded one does not until its usages
    /// are counted again.
    /// </summary>
    [Serializable]
    public class InstanceDef : DefinitionWithUpdate, IInstanceDef, IInterDocRelationshipDefiningDef, ISerializable, IDeserializationCallback
    {
        private IMoniker<IEvaluation> source;

        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public InstanceDef(IDefinition parent, IMoniker<IEvaluation> source) : base(parent)
        {
            this.source = source;
            this.IncrementUsages();
        }

        public InstanceDef(IDefinition parent, IMoniker<IEvaluation> source, ObjectId? instanceObjectId) : base(parent, instanceObjectId)
        {
            this.source = source;
            this.IncrementUsages();
        }

        /// <summary>
        /// Cloning copies the source but does not increment usages.
        /// </summary>
        protected InstanceDef(InstanceDef other) : base(other)
        {
            this.source = other.source;
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Instance(context, this);
        }

        public override IDefinition Clone()
        {
            return new InstanceDef(this);
        }

        public new IInstance GetEvaluation(IEvalContext context)
        {
            return (IInstance)base.GetEvaluation(context);
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public IMoniker<IEvaluation> RelationshipSource
        {
            get { return this.source; }
        }

        /// <summary>
        /// A plain instance belongs to the document of its parent and links no other document;
        /// instances of other documents' content name their relationship.
        /// </summary>
        public virtual string RelationshipType
        {
            get { return null; }
        }

        public IMoniker<IEvalSpace> Source
        {
            get { return ((IMoniker)this.source).ConvertToTypedMoniker<IEvalSpace>(); }
            set { SetSource(((IMoniker)value).ConvertToTypedMoniker<IEvaluation>()); }
        }

        /// <summary>
        /// Setting the same moniker again does nothing. Otherwise the backup is taken first, and the
        /// old source's usage is released before the new one is counted.
        /// </summary>
        protected virtual void SetSource(IMoniker<IEvaluation> value)
        {
            if ((object)this.source == (object)value)
                return;

            Backup();
            DecrementUsages();
            this.source = value;
            IncrementUsages();
        }

        public ObjectId SourceChangeUpdateState
        {
            get { return ((IDefinition)this).UpdateState; }
        }

        /// <summary>
        /// Only external configuration monikers carry a usage count; any other moniker kind, or a
        /// null source, does nothing here.
        /// </summary>
        protected virtual void IncrementUsages()
        {
            if (this.source is ExternalConfigurationMoniker<IEvaluation> externalConfigurationMoniker)
                Definition.IncrementUsage(Document, externalConfigurationMoniker.ConfigurationMoniker);
        }

        protected virtual void DecrementUsages()
        {
            if (this.source is ExternalConfigurationMoniker<IEvaluation> externalConfigurationMoniker)
                Definition.DecrementUsage(Document, externalConfigurationMoniker.ConfigurationMoniker);
        }

        void IUsageCountUser.IncrementUsages()
        {
            IncrementUsages();
        }

        void IUsageCountUser.DecrementUsages()
        {
            DecrementUsages();
        }

        #region Global Update State

        /// <summary>
        /// The key of the document-wide update state of instances: adding, deleting, id changes
        /// and backups of instances move it.
        /// </summary>
        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            get { return GlobalUpdateStateTracker.Instance.Key; }
        }

        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        protected internal override void DeleteUnmanagedData()
        {
            // The document is read before the base call, which may detach this definition.
            var doc = Document;
            base.DeleteUnmanagedData();
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void BackedUp()
        {
            base.BackedUp();
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<IInstanceDef>
        {
            private GlobalUpdateStateTracker() { }

            public static GlobalUpdateStateTracker Instance { get { return Singleton<GlobalUpdateStateTracker>.Instance; } }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Used when rebuilding from serialized data; the source is filled in by SetObjectData.
        /// </summary>
        protected internal InstanceDef(IDeserializationProxy proxy) : base(proxy) { }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("source", (object)this.source);
            DeserializationProxy.SetType(info, typeof(InstanceDef_v1));
        }

        internal void SetObjectData(InstanceDef_v1 data)
        {
            this.source = data.source;
        }

        /// <summary>
        /// Usage counts are not stored, so a loaded instance counts the usage of its source again.
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            IncrementUsages();
        }

        #endregion

        /// <summary>
        /// Keeps a separate update state for source changes: an increment moves it only while a
        /// source change is in progress (between OnSourceModifying and OnSourceModified).
        /// </summary>
        protected abstract class InstanceDefGlobalUpdateStateTracker<TDefinition> : DefinitionGlobalUpdateStateTracker<TDefinition>
            where TDefinition : IDefinition
        {
            private volatile int sourceChangeUpdateState;
            private volatile bool isFullyBackedUp;
            private volatile int sourceModificationLevel;

            protected InstanceDefGlobalUpdateStateTracker()
            {
                DocumentRelatedUndoableTable.Instance.CurrentMarkSet += OnCurrentMarkSet;
            }

            protected override void OnConstructed(int updateState)
            {
                base.OnConstructed(updateState);
                sourceChangeUpdateState = updateState;
            }

            public DefinitionGlobalUpdateState SourceChangeUpdateState
            {
                get { return new DefinitionGlobalUpdateState(sourceChangeUpdateState); }
            }

            internal void OnSourceModifying()
            {
                System.Threading.Interlocked.Increment(ref sourceModificationLevel);
            }

            internal void OnSourceModified()
            {
                System.Threading.Interlocked.Decrement(ref sourceModificationLevel);
            }

            protected override void OnUpdateStateIncremented(int newUpdateState, DefinitionGlobalUpdateStateIncrement flags)
            {
                base.OnUpdateStateIncremented(newUpdateState, flags);
                if (newUpdateState == sourceChangeUpdateState)
                    return;
                if (sourceModificationLevel > 0)
                {
                    // At most one backup per undo mark; OnCurrentMarkSet resets the flag.
                    if (!isFullyBackedUp)
                        ((BasicUndoable)DocumentRelatedUndoableTable.Instance).AddUndoAction(new BackupSourceChangeUpdateState(this));
                    isFullyBackedUp = true;
                    sourceChangeUpdateState = newUpdateState;
                }
            }

            private void OnCurrentMarkSet(object sender, EventArgs e)
            {
                isFullyBackedUp = false;
            }

            private class BackupSourceChangeUpdateState : IUndoAction
            {
                private readonly InstanceDefGlobalUpdateStateTracker<TDefinition> tracker;
                private readonly int sourceChangeUpdateState;

                public BackupSourceChangeUpdateState(InstanceDefGlobalUpdateStateTracker<TDefinition> tracker)
                {
                    this.tracker = tracker;
                    sourceChangeUpdateState = tracker.sourceChangeUpdateState;
                }

                public IUndoAction GetRedoAction()
                {
                    return new BackupSourceChangeUpdateState(tracker);
                }

                public void Apply()
                {
                    tracker.sourceChangeUpdateState = sourceChangeUpdateState;
                }

                public override string ToString()
                {
                    return string.Format("{0}: sourceChangeUpdateState={1}, {2}", base.ToString(), sourceChangeUpdateState.ToString(), tracker);
                }
            }
        }
    }
}
