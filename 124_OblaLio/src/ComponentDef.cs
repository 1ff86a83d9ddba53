using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The stored definition of an assembly component: the transform that places its source part,
    /// the transform and accuracy the last solve of the assembly's mates gave.
    /// </summary>
    [Serializable]
    public class ComponentDef : PartComponentBaseDef, IPartComponentDef, ISerializable
    {
        private Matrix trans;
        private Matrix lastEvaluatedTrans;
        private double lastAccuracy;

        [NonSerialized]
        private bool isApiSticky;

        public ComponentDef(IDefinition parent, IMoniker<IEvaluation> source)
            : this(parent, source, null)
        {
        }

        public ComponentDef(IDefinition parent, IMoniker<IEvaluation> source, ObjectId? componentObjectId)
            : base(parent, source, componentObjectId)
        {
            trans = Matrix.Identity;
            lastEvaluatedTrans = trans;
        }

        protected ComponentDef(ComponentDef other)
            : base(other)
        {
            trans = other.trans;
            lastEvaluatedTrans = other.lastEvaluatedTrans;
            lastAccuracy = other.lastAccuracy;
            isApiSticky = other.isApiSticky;
        }

        protected internal ComponentDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        protected override string SourceRelationshipType
        {
            get { return DocumentRelationshipType.AssemblyComponent; }
        }

        /// <summary>
        /// The transform that places the source part in the parent part.
        /// </summary>
        public override Matrix Transform
        {
            get { return trans; }
        }

        /// <summary>
        /// Sets the transform that places the source part; an equal transform changes nothing.
        /// </summary>
        public void SetTransform(Matrix value)
        {
            Argument.IsNotNull("value", value);
            if (value == trans)
                return;
            Backup();
            trans = value;
        }

        /// <summary>
        /// The transform the last evaluation (solve of the mates) gave the component.
        /// </summary>
        public Matrix LastEvaluatedTransform
        {
            get { return lastEvaluatedTrans; }
            set
            {
                Argument.IsNotNull("value", value);
                if (value == lastEvaluatedTrans)
                    return;
                // Recorded as an internal undo action, as the other last evaluated data is: undo
                // restores it without a step of its own.
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluated(Document, this), UndoActionType.Internal);
                lastEvaluatedTrans = value;
            }
        }

        /// <summary>
        /// How well the last solve met the component's mates (the root of the summed squared residuals).
        /// </summary>
        public double LastAccuracy
        {
            get { return lastAccuracy; }
            set
            {
                if (value == lastAccuracy)
                    return;
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluated(Document, this), UndoActionType.Internal);
                lastAccuracy = value;
            }
        }

        /// <summary>
        /// Set through the API for the session only; it is not saved.
        /// </summary>
        public bool IsApiSticky
        {
            get { return isApiSticky; }
            set { isApiSticky = value; }
        }

        /// <summary>
        /// The transform the last evaluation gave the component's master, in its parent part (the
        /// component's own placement, without the occurrence path above it).
        /// </summary>
        public static Matrix GetLastIntrinsicEvaluatedTransform(IComponent component)
        {
            Argument.IsNotNull("component", component);
            IComponent master = Occurrence.GetMaster(component);
            ComponentDef def = master.Definition as ComponentDef;
            if (def != null)
                return def.LastEvaluatedTransform;
            return master.LastEvaluatedTransform;
        }

        public override IDefinition Clone()
        {
            return new ComponentDef(this);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("trans", trans);
            info.AddValue("lastEvaluatedTrans", lastEvaluatedTrans);
            info.AddValue("lastAccuracy", lastAccuracy);
            DeserializationProxy.SetType(info, typeof(ComponentDef_v1));
        }

        internal void SetObjectData(ComponentDef_v1 data)
        {
            trans = data.trans;
            lastEvaluatedTrans = data.lastEvaluatedTrans;
            lastAccuracy = data.lastAccuracy;
        }

        /// <summary>
        /// Captures the last evaluated transform and accuracy when built; the redo action captures
        /// them as they stand when the undo runs.
        /// </summary>
        private class UndoLastEvaluated : Definition.BackupDefinition<ComponentDef>
        {
            private readonly Matrix lastEvaluatedTrans;
            private readonly double lastAccuracy;

            public UndoLastEvaluated(IDocument doc, ComponentDef def)
                : base(doc, def)
            {
                lastEvaluatedTrans = def.lastEvaluatedTrans;
                lastAccuracy = def.lastAccuracy;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluated(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedTrans = lastEvaluatedTrans;
                Definition.lastAccuracy = lastAccuracy;
            }
        }
    }
}
