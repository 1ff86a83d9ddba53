/*
 * Definition behind a tool proxy that holds an anchor and an end, each as a moniker or a point,
 * plus an optional derived value. Setters and remapping call Backup before changing a field, and
 * most skip the change when the value is already set. GetObjectData writes all five fields and
 * names ToolProxyDef_v1 as the type to read back with, and SetObjectData restores them from it.
 * Update reports failure when a derived value is present but invalid for the document.
 * CreateEvaluation produces a ToolProxy.
 */
namespace OblaLio
{
    using System;
    using System.Runtime.Serialization;
    using OblaLio.Geometry;
    using OblaLio.Serialization;

    /// <summary>
    /// Provides a base definition for the computed dimension building.
    /// </summary>
    [Serializable]
    public class ToolProxyDef : DefinitionWithUpdate, IToolProxyDef
    {
        /// <summary>
        /// Moniker of the evaluation the tool is anchored to; it may be null.
        /// </summary>
        private IMoniker<IEvaluation> anchor;
        /// <summary>
        /// Fixed anchor position; it has no setter here and is changed only by construction,
        /// copying or deserialization.
        /// </summary>
        private Point3D? anchorPoint;
        private IMoniker<IEvaluation> endMoniker;
        /// <summary>
        /// Fixed end position, which may be null when the end is tracked through endMoniker
        /// instead.
        /// </summary>
        private Point3D? endPoint;
        private IDerivedValue derivedValue;

        /// <summary>
        /// Any of the anchor and end arguments may be null; callers such as ToolProxy.Create pass
        /// only a derived value.
        /// </summary>
        public ToolProxyDef(IStoredSelectionDef parent, IMoniker<IEvaluation> anchor, Point3D? anchorPoint, IMoniker<IEvaluation> endMoniker, Point3D? endPoint, IDerivedValue derivedValue)
            : base(parent)
        {
            this.anchor = anchor;
            this.anchorPoint = anchorPoint;
            this.endMoniker = endMoniker;
            this.endPoint = endPoint;
            this.derivedValue = derivedValue;
        }

        protected ToolProxyDef(ToolProxyDef other)
            : base(other)
        {
            this.anchor = other.anchor;
            this.anchorPoint = other.anchorPoint;
            this.endMoniker = other.endMoniker;
            this.endPoint = other.endPoint;
            this.derivedValue = other.derivedValue;
        }

        /// <summary>
        /// Leaves every field unset; SetObjectData copies them in from the deserialized proxy.
        /// </summary>
        protected internal ToolProxyDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public IMoniker<IEvaluation> Anchor
        {
            get
            {
                return this.anchor;
            }
            set
            {
                // Reference comparison, so assigning the same moniker instance does nothing and
                // takes no backup.
                if (value == this.anchor)
                {
                    return;
                }
                // Backup runs before the field changes, so the state that is saved is the one
                // before the change.
                Backup();
                this.anchor = value;
            }
        }

        public Point3D? AnchorPoint
        {
            get
            {
                return this.anchorPoint;
            }
        }

        public Point3D? EndPoint
        {
            get
            {
                return this.endPoint;
            }
            set
            {
                // When both values are set, their points are compared. Otherwise the nullables are
                // compared, so null to null returns early, while null to a point, or a point to
                // null, goes on to back up and assign.
                if (this.endPoint != null && value != null ? this.endPoint.Value == value.Value : this.endPoint == value) return;
                Backup();
                this.endPoint = value;
            }
        }

        public IMoniker<IEvaluation> EndMoniker
        {
            get
            {
                return this.endMoniker;
            }
            set
            {
                if (value == this.endMoniker)
                {
                    return;
                }
                Backup();
                this.endMoniker = value;
            }
        }

        public IDerivedValue DerivedValue
        {
            get
            {
                return this.derivedValue;
            }
            set
            {
                // Unlike the other setters there is no equality check, so every assignment takes a
                // backup.
                Backup();
                this.derivedValue = value;
            }
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey; }
        }

        public bool TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation)
        {
            IDerivedObject newDerivedValueObject;
            // The current derived value must implement ICopyRemappable. If the remapped copy
            // cannot be made, the method returns false and nothing changes.
            if (!((ICopyRemappable<IDerivedObject>)derivedValue).TryCreateRemappedCopy(oldEvalContext, newEvalContext, remapDelegatEvaluation, out newDerivedValueObject))
            {
                return false;
            }
            // A remapped copy that is not an IDerivedValue is rejected, again leaving the stored
            // value and backup state untouched.
            IDerivedValue newDerivedValue = newDerivedValueObject as IDerivedValue;
            if (newDerivedValue == null)
            {
                return false;
            }
            // Backup is taken only once a usable replacement exists.
            Backup();
            this.derivedValue = newDerivedValue;
            return true;
        }

        /// <summary>
        /// No null or equality check here; ToolProxy.ReplaceDerivedValue filters out null before
        /// calling.
        /// </summary>
        public void ReplaceDerivedValue(IDerivedValue newValue)
        {
            Backup();
            this.derivedValue = newValue;
        }

        public override IDefinition Clone()
        {
            // Cloning is not supported on this type and always throws, so a subclass that needs
            // cloning must override it.
            throw Error.AbstractMemberException(this);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ToolProxy(context, this);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("anchor", this.anchor);
            info.AddValue("anchorPoint", this.anchorPoint);
            info.AddValue("endMoniker", this.endMoniker);
            info.AddValue("endPoint", this.endPoint);
            info.AddValue("derivedValue", this.derivedValue);
            // Names the versioned proxy type that deserialization should use to read these five
            // values.
            DeserializationProxy.SetType(info, typeof(ToolProxyDef_v1));
        }

        internal void SetObjectData(ToolProxyDef_v1 data)
        {
            this.anchor = data.anchor;
            this.anchorPoint = data.anchorPoint;
            this.endMoniker = data.endMoniker;
            this.endPoint = data.endPoint;
            this.derivedValue = data.derivedValue;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// With no derived value, Update succeeds; with one, the result depends on its IsValid
        /// check against Document.
        /// </summary>
        public override bool Update()
        {
            if (derivedValue != null)
            {
                if (!((ICheckIsValid)derivedValue).IsValid(Document))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
