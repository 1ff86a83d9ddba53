using System;
using OblaLio.Serialization;

namespace OblaLio
{
    #region NominalEdgeDef

    /// <summary>
    /// Definition class for NominalEdge.
    /// </summary>
    [Serializable]
    public class NominalEdgeDef : Definition, INominalEdgeDef
    {
        /// <summary>
        /// The deserialization constructor leaves isReversed false. SetObjectData fills it in
        /// afterwards.
        /// </summary>
        protected internal NominalEdgeDef(IDeserializationProxy proxy) : base(proxy) { }
        private bool isReversed;

        public bool IsReversed
        {
            get
            {
                return isReversed;
            }
            set
            {
                // An unchanged value returns early, so no undo entry is recorded.
                if (isReversed == value)
                    return;

                // BackupEdgeIsReversed copies isReversed in its constructor, so it is created
                // before the field is assigned below.
                BackupIncremental<NominalEdgeDef>(() => new BackupEdgeIsReversed(this.Document, this));

                this.isReversed = value;
            }
        }

        /// <summary>
        /// Edges of a lightweight body are saved only when SaveTemplateWithBody is set or the edge
        /// is reversed. For example, an unreversed edge on a lightweight body without that setting
        /// is not saved.
        /// </summary>
        public bool IsSerialized
        {
            get
            {
                if (!Parent.IsLightweight)
                    return true;

                if (NominalBodyDef.SaveTemplateWithBody)
                    return true;

                if (!isReversed)
                    return false;

                return true;
            }
        }


        public NominalEdgeDef(INominalBodyDef parent, ObjectId edgeObjectId, ObjectId edgeUpdateState) : base(parent, edgeObjectId, edgeUpdateState)
        {

        }

        /// <summary>
        /// Serialization method.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("isReversed", isReversed);
            // The data is tagged as NominalEdgeDef_v2, and SetObjectData reads isReversed back
            // from that type under the same key.
            DeserializationProxy.SetType(info, typeof(NominalEdgeDef_v2));
        }

        // Serialization method.
        internal void SetObjectData(NominalEdgeDef_v2 data)
        {
            isReversed = data.isReversed;
        }

        /// <summary>
        /// Creates a new nominal edge definition.
        /// </summary>
        /// <param name="parent">The parent body of this edge.</param>
        /// <returns>A new edge definition.</returns>
        public static INominalEdgeDef Create(INominalBodyDef parent)
        {
            Argument.IsNotNull("parent", parent);

            return new NominalEdgeDef(parent);
        }

        /// <summary>
        /// Creates a new nominal edge definition with a specific object id.
        /// </summary>
        /// <param name="parent">The parent body of this edge.</param>
        /// <param name="edgeObjectId">The object ID to use for this edge.</param>
        /// <returns>A new edge definition.</returns>
        public static INominalEdgeDef CreateWithObjectId(INominalBodyDef parent, ObjectId edgeObjectId)
        {
            Argument.IsNotNull("parent", parent);

            return new NominalEdgeDef(parent, edgeObjectId);
        }

        public NominalEdgeDef(INominalBodyDef parent) : base(parent)
        {
        }

        public NominalEdgeDef(INominalBodyDef parent, ObjectId edgeObjectId) : base(parent, edgeObjectId)
        {
        }

        /// <summary>
        /// Clone uses this constructor, so isReversed must be copied here along with any new field.
        /// </summary>
        protected NominalEdgeDef(NominalEdgeDef other) : base(other)
        {
            isReversed = other.isReversed;
        }

        /// <summary>
        /// Evaluate this definition in a specified context.
        /// </summary>
        /// <param name="context">The context to evaluate within.</param>
        /// <returns>The evaluated nominal edge.</returns>
        public new INominalEdge GetEvaluation(IEvalContext context)
        {
            return (INominalEdge)base.GetEvaluation(context);
        }

        /// <summary>
        /// The body that this edge belongs to.
        /// </summary>
        public new INominalBodyDef Parent
        {
            get { return (INominalBodyDef) base.Parent;}
            set { base.IDefinition.Parent = value; }
        }

        /// <summary>
        /// Create an evaluation of this definition for a specified context.
        /// </summary>
        /// <param name="context">Context to evaluate within.</param>
        /// <returns>The evaluated NominalEdge.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalEdge(context, this);
        }

        /// <summary>
        /// Create a copy of this NominalEdgeDef.
        /// </summary>
        /// <returns>A clone.</returns>
        public sealed override IDefinition Clone()
        {
            return new NominalEdgeDef(this);
        }

        class BackupEdgeIsReversed : BackupDefinition<NominalEdgeDef>
        {
            private readonly bool isReversed;
            public BackupEdgeIsReversed(IDocument doc, NominalEdgeDef def) : base(doc, def)
            {
                isReversed = def.isReversed;
            }

            /// <summary>
            /// The redo action snapshots the definition's flag as it stands when this method is
            /// called.
            /// </summary>
            public override IUndoAction GetRedoAction()
            {
                return new BackupEdgeIsReversed(Document, Definition);
            }

            public override void Apply()
            {
                base.Apply();
                // The saved flag is written straight to the field, so restoring it records no new
                // backup.
                Definition.isReversed = isReversed;
            }
        }
    }

    #endregion
}
