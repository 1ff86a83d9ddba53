using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A <see cref="Definition"/> with a <see cref="Layer"/>. This type is normally not visible to add-ins.
    /// </summary>
    /// <seealso cref="PartDefinition"/>
    /// <seealso cref="BodyDefinition"/>
    /// <seealso cref="HasLayerDefinition"/>
    public abstract class LayeredDefinition
        : Definition, ISerializable, IHasDefinitionId
    {
        #region Construction

        /// <summary>
        /// Constructs a new instance of <see cref="LayeredDefinition"/>.
        /// </summary>
        /// <param name="parent">The parent document or definition.</param>
        public LayeredDefinition(IDefinition parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Constructs a new instance of <see cref="LayeredDefinition"/> with
        /// the specified layer.
        /// </summary>
        /// <param name="parent">The parent document or definition.</param>
        /// <param name="layerId">The layer the new definition should use.</param>
        public LayeredDefinition(IDefinition parent, ObjectId layerId)
            : this(parent)
        {
            // Assigned after the base constructor has run; a layer of ObjectId.Empty means the
            // default layer.
            this.layerId = layerId;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="LayeredDefinition"/> with
        /// the specified layer and definition object id.
        /// </summary>
        /// <param name="parent">The parent document or definition.</param>
        /// <param name="layerId">The layer the new definition should use.</param>
        /// <param name="defObjectId">The definition's object id.</param>
        public LayeredDefinition(IDefinition parent, ObjectId layerId, ObjectId defObjectId)
            : base(parent, defObjectId)
        {
            // An empty id is skipped, which leaves the field at its default value.
            if (layerId != ObjectId.Empty)
                this.layerId = layerId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LayeredDefinition"/> class
        /// from the specified <paramref name="other"/> parameter.
        /// </summary>
        /// <param name="other">The <see cref="LayeredDefinition"/> from which to initialize.</param>
        protected LayeredDefinition(LayeredDefinition other)
            : base(other)
        {
            // Only the id is copied; the layer itself is shared.
            this.layerId = other.layerId;
        }
        #endregion

        #region Serialization

        ObjectId layerId;

        /// <summary>
        /// layerId is filled in later by SetObjectData, not by this constructor.
        /// </summary>
        protected internal LayeredDefinition(IDeserializationProxy proxy)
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
            // Every referenced id must be reported, or the layer reference is missed when ids are
            // walked.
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
            // This override does not call base.PrepareForMerge, unlike
            // LayeredUsageCountedDefinition.
            layerId = LayeredDefinitionHelper.PrepareForMerge(Document, layerId, newDoc);
        }

        #endregion

        #region Backup
        /// <summary>
        /// Backs up the LayerId.
        /// </summary>
        protected virtual void BackupLayerId()
        {
            Backup();
        }
        #endregion

        #region LayerId Property
        /// <summary>
        /// Gets or sets the layer id for this feature.
        /// </summary>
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
                // restored. Setting the same id is a no-op and takes no backup.
                BackupLayerId();
                layerId = value;
            }
        }
        #endregion

        #region IObjectIdRemapper Members

        public Action RemapContents(DefinitionIdMapping mapping)
        {
            var action = base.RemapContents(mapping);
            // Base contents are remapped first, then the layer id is rewritten in place through
            // the ref.
            mapping.RemapId(ref layerId);
            return action;
        }

        #endregion // IObjectIdRemapper Members

        #region ISerializable Members
        public void GetObjectData(SerializationInfo info, StreamingContext context)

        {
            base.GetObjectData(info, context);
            info.AddValue("layerId", layerId);
            // The serialized type is recorded as LayeredDefinition_v1, so deserialization goes
            // through that type, which then calls SetObjectData.
            DeserializationProxy.SetType(info, typeof(LayeredDefinition_v1));
        }

        internal void SetObjectData(LayeredDefinition_v1 data)
        {
            layerId = data.layerId;
        }
        #endregion
    }
}
