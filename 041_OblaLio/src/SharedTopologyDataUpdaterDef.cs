/*
 * Holds three sets (shared face groups, shared edge groups and shared beam vertex connections) for
 * a parent definition, and creates a SharedTopologyDataUpdater as its evaluation. The sets live
 * only in memory. They are marked non-serialized, GetObjectData writes just the base data plus a
 * proxy type, and SetObjectData restores nothing, so a loaded or cloned instance starts with empty
 * sets. Update does no work and reports no change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class SharedTopologyDataUpdaterDef : DefinitionWithUpdate, ISharedTopologyDataUpdaterDef, IDefinition, ICloneable, IReplayCached, ISerializable
    {
        /// <summary>
        /// Each set comes from its field initializer, which runs in every constructor. The copy
        /// constructor copies nothing here, so a clone always starts with empty sets.
        /// </summary>
        [NonSerialized]
        private Set<ISharedTopologyFaceGroupDef> sharedFaces = new Set<ISharedTopologyFaceGroupDef>();
        [NonSerialized]
        private Set<ISharedTopologyEdgeGroupDef> sharedEdges = new Set<ISharedTopologyEdgeGroupDef>();
        [NonSerialized]
        private Set<ISharedBeamVertexConnectionDef> sharedVertices = new Set<ISharedBeamVertexConnectionDef>();
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;


        public SharedTopologyDataUpdaterDef(IDefinition parent) : base(parent)
        {
        }
        
        protected SharedTopologyDataUpdaterDef(SharedTopologyDataUpdaterDef other) : base((DefinitionWithUpdate)other)
        {
        }
        
        public ISharedTopologyDataUpdater GetEvaluation(IEvalContext context)
        {
            return (ISharedTopologyDataUpdater)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SharedTopologyDataUpdater(context, this);
        }
        
        public override sealed IDefinition Clone()
        {
            return new SharedTopologyDataUpdaterDef(this);
        }
        
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }
        
        public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

        /// <summary>
        /// Always returns false and changes nothing, so an update pass sees this definition as
        /// unchanged.
        /// </summary>
        public override bool Update()
        {
            return false;
        }
        
        // Protected constructor for deserialization
        protected internal SharedTopologyDataUpdaterDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }
        
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Records the v1 proxy type for the stored data; because SetObjectData is empty, only
            // base state survives a save and load.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof (OblaLio.Serialization.SharedTopologyDataUpdaterDef_v1));
        }
        
        internal void SetObjectData(OblaLio.Serialization.SharedTopologyDataUpdaterDef_v1 data)
        {
        }

        /// <summary>
        /// These getters return the live sets, so callers fill and clear them directly, with no
        /// copy and no Backup call.
        /// </summary>
        public ICollection<ISharedTopologyFaceGroupDef> SharedFaces => (ICollection<ISharedTopologyFaceGroupDef>) this.sharedFaces;

        public ICollection<ISharedTopologyEdgeGroupDef> SharedEdges => (ICollection<ISharedTopologyEdgeGroupDef>) this.sharedEdges;

        public ICollection<ISharedBeamVertexConnectionDef> SharedVertices => (ICollection<ISharedBeamVertexConnectionDef>) this.sharedVertices;

        public void ClearCache()
        {
        }
    }
}
