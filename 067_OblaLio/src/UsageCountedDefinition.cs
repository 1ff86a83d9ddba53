/*
 * Keeps a count of users on a definition and makes Update report false once that count is below
 * one, unless DeleteWhenUnused is turned off. The count is not serialized: GetObjectData tags the
 * saved data with the UsageCountedDefinition_v1 proxy type, and SetObjectData resets the count to
 * zero on load. Increment and Decrement call Backup before each change, and a Decrement leaving
 * the count below one requeues the definition for update.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio
{
    [Serializable]
    [System.Xml.Serialization.XmlType(IncludeInSchema = false)]
    public abstract class UsageCountedDefinition : DefinitionWithUpdate, ISerializable, IUsageCounted, IUsageCount
    {
        [NonSerialized]
        private int usageCount;

        protected internal UsageCountedDefinition(Serialization.IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.UsageCountedDefinition_v1));
        }

        internal void SetObjectData(Serialization.UsageCountedDefinition_v1 data)
        {
            usageCount = 0;
        }

        public IUsageCount UsageCount
        {
            get { return this; }
        }

        #region IUsageCount Members

        int IUsageCount.Count
        {
            get
            {
                return this.usageCount;
            }
        }

        void IUsageCount.Increment()
        {
            this.Backup();
            this.usageCount++;
        }

        void IUsageCount.Decrement()
        {
            this.Backup();
            this.usageCount--;
            if (this.usageCount < 1 && this.DeleteWhenUnused)
                this.Document.RequeueForUpdate(this);
        }
        #endregion IUsageCount Members

        /// <summary>
        /// Overrides that return false keep the definition at any count, both on Decrement and in
        /// Update.
        /// </summary>
        protected virtual bool DeleteWhenUnused
        {
            get { return true; }
        }

        #region Constructors / Destructors

        protected UsageCountedDefinition(IDefinition parent)
            : base(parent)
        { }

        /// <summary>
        /// Copies carry the same count as the source.
        /// </summary>
        protected UsageCountedDefinition(UsageCountedDefinition other)
            : base(other)
        {
            this.usageCount = other.usageCount;
        }

        #endregion Constructors / Destructors

        public override OblaLio.DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override OblaLio.DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public override bool Update()
        {
            if (!base.Update())
                return false;

            // A count below one fails the update only when DeleteWhenUnused holds and the document
            // does not report this id as saved from a future release version.
            if (usageCount < 1 && !this.Document.ObjectIdWasSavedFromFutureReleaseVersion(this.Id) && DeleteWhenUnused)
                return false;

            return true;
        }
    }
}
