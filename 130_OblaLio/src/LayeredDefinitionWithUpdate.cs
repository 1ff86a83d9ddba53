/*
 * Abstract base for layered definitions that can be updated and that also act as their own nodes
 * in a doubly linked list of IDefinitionWithUpdate. Subclasses supply the update worker key, the
 * worker factory and, if needed, a real Update; serialization writes the base data and then tags
 * it with a versioned proxy type.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    public abstract class LayeredDefinitionWithUpdate : OblaLio.LayeredDefinition, IDefinitionWithUpdate, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>
    {
        /// <summary>
        /// No constructor sets these links and both are left out of binary and XML serialization,
        /// so copies and deserialized instances start unlinked until a list assigns Next and
        /// Previous.
        /// </summary>
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate> next;
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate> previous;

        public abstract DefinitionUpdateWorkerKey UpdateWorkerKey { get; }
        public abstract DefinitionUpdateWorker CreateDefinitionUpdateWorker();

        public LayeredDefinitionWithUpdate(IDefinition parent)
          : base(parent)
        {
        }
        public LayeredDefinitionWithUpdate(IDefinition parent, ObjectId layerId)
          : base(parent, layerId)
        {
        }
        public LayeredDefinitionWithUpdate(IDefinition parent, ObjectId layerId, ObjectId defObjectId)
          : base(parent, layerId, defObjectId)
        {
        }

        protected LayeredDefinitionWithUpdate(LayeredDefinitionWithUpdate other) : base(other)
        {
        }

        protected internal LayeredDefinitionWithUpdate(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }
        /// <summary>
        /// Subclasses override this to do real work; the default reports success without changing
        /// anything.
        /// </summary>
        public virtual bool Update()
        {
            return true;// do nothing
        }

        #region ILinkedListNode Implementation
        public OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate> Next
        {
            get { return next; }
            set { next = value; }
        }

        public OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate> Previous
        {
            get { return previous; }
            set { previous = value; }
        }

        /// <summary>
        /// The node's payload is the definition itself, so no separate wrapper object is needed.
        /// </summary>
        public IDefinitionWithUpdate Data
        {
            get { return this; }
        }
        #endregion

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Runs after the base data is written, so the stored data is tagged to be read back
            // through the LayeredDefinitionWithUpdate_v1 proxy.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.LayeredDefinitionWithUpdate_v1));
        }
        internal void SetObjectData(Serialization.LayeredDefinitionWithUpdate_v1 data)
        {

        }

    }
}
