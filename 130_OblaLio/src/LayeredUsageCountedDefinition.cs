using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An <see cref="UsageCountedDefinition"/> with a <see cref="Layer"/>. This type is normally not visible to add-ins.
    /// </summary>
    /// <seealso cref="DesignBodyDefinition"/>
    /// <seealso cref="HasLayerDefinition"/>
    public abstract class LayeredUsageCountedDefinition
        : UsageCountedDefinition, ISerializable, IHasDefinitionId
    {
        #region Construction

        /// <summary>
        /// Constructs a new instance of <see cref="LayeredUsageCountedDefinition"/>.
        /// </summary>
        /// <param name="parent">The parent document or definition.</param>
        public LayeredUsageCountedDefinition(IDefinition parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Constructs a new instance of <see cref="LayeredUsageCountedDefinition"/> with
        /// the specified layer.
        /// </summary>
        /// <param name="parent">The parent document or definition.</param>
        /// <param name="layerId">The layer the new definition should use.</param>
        public LayeredUsageCountedDefinition(IDefinition parent, ObjectId layerId)
            : this(parent)
        {
            // ObjectId.Empty means the default layer.
            this.layerId = layerId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LayeredUsageCountedDefinition"/> class
        /// from the specified <paramref name="other"/> parameter.
        /// </summary>
        /// <param name="other">The <see cref="LayeredUsageCountedDefinition"/> from which to initialize.</param>
        protected LayeredUsageCountedDefinition(LayeredUsageCountedDefinition other)
            : base(other)
        {
            this.layerId = other.layerId;
        }

        #endregion

        #region Serialization

        ObjectId layerId;

        protected internal LayeredUsageCountedDefinition(IDeserializationProxy proxy)
            : base(proxy)
        { }

        #endregion

        #region IDefinition Members

        /// <summary>
        /// Walks all object ids within this definition.
        /// </summary>
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);
            action(layerId);
        }

        /// <summary>
        /// Adjusts all referenced ids within this definition.
        /// </summary>
        /// <param name="convertOldIdToNewId"></param>
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            layerId = convertOldIdToNewId(layerId);
        }

        /// <summary>
        /// Performs any preparation before merging this definition into another document.
        /// </summary>
        /// <param name="newDoc"></param>
        protected internal override void PrepareForMerge(IDocument newDoc)
        {
            // Base merge preparation runs first, then the layer id is mapped into newDoc.
            base.PrepareForMerge(newDoc);
            layerId = LayeredDefinitionHelper.PrepareForMerge(Document, layerId, newDoc);
        }

        #endregion

        #region LayerId

        /// <summary>
        /// Backs up the id of the layer to which this feature belongs.
        /// </summary>
        protected virtual void BackupLayerId()
        {
            Backup();
        }

        /// <summary>
        /// Gets or sets the Layer id for this feature.
        /// </summary>
        /// <value>
        /// The id of the layer to which this feature belongs.
        /// </value>
        /// <remarks>
        /// <see cref="ObjectId.Empty"/> indicates the default layer.
        /// </remarks>
        public ObjectId LayerId
        {
            get { return layerId; }
            set
            {
                if (value == layerId)
                    return;
                // The backup must be taken before the field changes so the previous layer can be
                // restored. Setting an equal id returns without a backup.
                BackupLayerId();
                layerId = value;
            }
        }

        #endregion // LayerId

        #region IObjectIdRemapper Members

        public Action RemapContents(DefinitionIdMapping mapping)
        {
            var action = base.RemapContents(mapping);
            // The layer id is remapped in place after the base contents have been remapped.
            mapping.RemapId(ref layerId);
            return action;
        }

        #endregion // IObjectIdRemapper Members

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("layerId", layerId);
            // The serialized type is recorded as LayeredUsageCountedDefinition_v1, which restores
            // layerId through SetObjectData.
            DeserializationProxy.SetType(info, typeof(LayeredUsageCountedDefinition_v1));
        }

        internal void SetObjectData(LayeredUsageCountedDefinition_v1 data)
        {
            layerId = data.layerId;
        }

        #endregion // ISerializable Members
    }
}
