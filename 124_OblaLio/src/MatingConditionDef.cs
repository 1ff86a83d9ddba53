/*
 * Holds the stored description of a mating condition: its kind, the two components or two
 * geometries it links, its offset, its direction flags, its enabled state and the geometry
 * recorded at the last evaluation. Values come in through one of the public constructors, through
 * the copy constructor used by Clone, or through SetObjectData when stored data is loaded;
 * SetObjectData reads back the same fields GetObjectData writes. The setters for offset and the
 * flags skip unchanged values and call Backup before a real change. CreateEvaluation builds
 * evaluation objects from this definition, and Update reports whether the referenced components or
 * geometries still resolve in the owning document.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio {
    [System.Serializable()]
    public class MatingConditionDef : VersionedDefinitionWithUpdate, System.Runtime.Serialization.ISerializable, IDefinitionWithUpdate, IDefinition, System.ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>, IMatingConditionDef, IVersionedDefinition {

        // 拘束条件の記述子
        private ExtensibleEnum<MatingConditionType> type;
        /// <summary>
        /// Which pair of monikers is filled depends on the public constructor used: the geometry
        /// constructor sets these two and leaves the component monikers null, and the component
        /// constructor does the reverse.
        /// </summary>
        private IMoniker<IGeometric> geomA;
        private IMoniker<IGeometric> geomB;

        /// <summary>
        /// ComponentB is null for an Anchor condition built from a single component.
        /// </summary>
        private IMoniker<IComponent> componentA;
        private IMoniker<IComponent> componentB;
        /// <summary>
        /// These two fields are set from outside through the LastEvaluatedGeometry properties,
        /// which assign without calling Backup, unlike the other mutable fields.
        /// </summary>
        private MatingGeometry lastEvaluatedGeomA;
        private MatingGeometry lastEvaluatedGeomB;
        private bool isReversed = false;
        private bool isRotationDirectionReversed = false;
        private double offset;

        private bool isEnabled = true;

        /// <summary>
        /// Used on the load path; the fields keep their initializers here and are filled by
        /// SetObjectData.
        /// </summary>
        protected internal MatingConditionDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy) {
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
            // ComponentA is written under the key "component", and SetObjectData reads it back
            // from the component member, so both sides must keep the same name for stored data to
            // load.
            info.AddValue("component", this.componentA);
            info.AddValue("componentB", this.componentB);
            info.AddValue("type", this.type);
            info.AddValue("geomA", this.geomA);
            info.AddValue("geomB", this.geomB);
            info.AddValue("offset", this.offset);
            info.AddValue("isReversed", this.isReversed);
            info.AddValue("isRotationDirectionReversed", this.isRotationDirectionReversed);
            info.AddValue("isEnabled", this.isEnabled);
            info.AddValue("lastEvaluatedGeomA", this.lastEvaluatedGeomA);
            info.AddValue("lastEvaluatedGeomB", this.lastEvaluatedGeomB);
            
            // Records MatingConditionDef_v1 as the type to load into; its members are the ones
            // SetObjectData copies back.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.MatingConditionDef_v1));
        }

        /// <summary>
        /// Copies every stored field straight into this instance without calling Backup, unlike the
        /// property setters.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.MatingConditionDef_v1 data) {
            this.componentA = data.component;
            this.componentB = data.componentB;
            this.type = data.type;
            this.geomA = data.geomA;
            this.geomB = data.geomB;
            this.offset = data.offset;
            this.isReversed = data.isReversed;
            this.isRotationDirectionReversed = data.isRotationDirectionReversed;
            this.isEnabled = data.isEnabled;
            this.lastEvaluatedGeomA = data.lastEvaluatedGeomA;
            this.lastEvaluatedGeomB = data.lastEvaluatedGeomB;
        }

        public ExtensibleEnum<MatingConditionType> Type {
            get {
                return this.type;
            }
        }

        public IMoniker<IGeometric> GeometricA {
            get {
                return this.geomA;
            }
        }

        public IMoniker<IGeometric> GeometricB {
            get {
                return this.geomB;
            }
        }

        public IMoniker<IComponent> ComponentA {
            get {
                return this.componentA;
            }
        }

        public IMoniker<IComponent> ComponentB {
            get {
                return this.componentB;
            }
        }

        public MatingGeometry LastEvaluatedGeometryA
        {
            get
            {
                return this.lastEvaluatedGeomA;
            }
            set
            {
                this.lastEvaluatedGeomA = value;
            }
        }
        public MatingGeometry LastEvaluatedGeometryB
        {
            get
            {
                return this.lastEvaluatedGeomB;
            }
            set
            {
                this.lastEvaluatedGeomB = value;
            }
        }

        public double Offset {
            get {
                return this.offset;
            }
            set {
                // The no-change check depends on the kind: Orientation offsets are compared as
                // angles and Coaxial or Alignment offsets as lengths, both through Accuracy. For
                // an unknown kind, or any other kind such as Rigid, there is no check, so setting
                // the current value again still calls Backup.
                if (!this.type.HasUnknownValue) {
                    switch (this.type.Value) {
                        case MatingConditionType.Orientation: {
                                if (OblaLio.Geometry.Accuracy.EqualAngles(value, this.offset)) {
                                    return;
                                }
                                break;
                            }
                        case MatingConditionType.Coaxial:
                        case MatingConditionType.Alignment: {
                                if (OblaLio.Geometry.Accuracy.EqualLengths(value, this.offset)) {
                                    return;
                                }
                                break;
                            }
                    }
                }
                this.Backup();
                this.offset = value;
            }
        }

        public bool IsReversed {
            get {
                return this.isReversed;
            }
            set {
                if (value == this.isReversed) {
                    return;
                }
                this.Backup();
                this.isReversed = value;
            }
        }

        public bool IsRotationDirectionReversed {
            get {
                return this.isRotationDirectionReversed;
            }
            set {
                if (value == this.isRotationDirectionReversed) {
                    return;
                }
                this.Backup();
                this.isRotationDirectionReversed = value;
            }
        }

        public bool IsEnabled {
            get {
                return this.isEnabled;
            }
            set {
                if (value == this.isEnabled) {
                    return;
                }
                base.Backup();
                this.isEnabled = value;
            }
        }

        /// <param name="disable">Disable the MatingCondition</param>
        public void UpgradeNoBackup(bool disable) {
            // Sets the enabled state and the creation version directly, without Backup; passing
            // true disables the condition, so UpgradeNoBackup(true) leaves IsEnabled false.
            this.isEnabled = !disable;
            this.CreatedInVersionNoBackup = BuildVersion.MajorReleaseVersions.R221;
        }

        /// <summary>
        /// Builds a component-based condition: a null componentB gives an Anchor and a non-null one
        /// gives a Rigid condition. The geometry monikers stay null and the offset stays 0.
        /// </summary>
        public MatingConditionDef(IPartDef parent, IMoniker<IComponent> componentA, IMoniker<IComponent> componentB) : 
                base(parent) {
            this.componentA = componentA;
            this.componentB = componentB;
            if (componentB == null) {
                this.type = MatingConditionType.Anchor;
            }
            else {
                this.type = MatingConditionType.Rigid;
            }
        }

        /// <summary>
        /// Builds a geometry-based condition of the given kind; the component monikers stay null,
        /// so Update checks the geometries instead.
        /// </summary>
        public MatingConditionDef(IPartDef parent, MatingConditionType type, IMoniker<IGeometric> geomA, IMoniker<IGeometric> geomB) : 
                base(parent) {
            this.type = type;
            this.geomA = geomA;
            this.geomB = geomB;
        }

        /// <summary>
        /// Field-by-field copy used by Clone, so the clone keeps the same kind, monikers, offset,
        /// flags, enabled state and last evaluated geometry.
        /// </summary>
        protected MatingConditionDef(MatingConditionDef other) : 
                base(other) {
            this.type = other.type;
            this.componentA = other.componentA;
            this.componentB = other.componentB;
            this.geomA = other.geomA;
            this.geomB = other.geomB;
            this.offset = other.offset;
            this.isEnabled = other.isEnabled;
            this.isReversed = other.isReversed;
            this.isRotationDirectionReversed = other.isRotationDirectionReversed;
            this.lastEvaluatedGeomA = other.lastEvaluatedGeomA;
            this.lastEvaluatedGeomB = other.lastEvaluatedGeomB;
        }

        /// <summary>
        /// Narrows the evaluation returned by the base lookup to IMatingCondition; CreateEvaluation
        /// below is what builds MatingCondition instances for this definition.
        /// </summary>
        public IMatingCondition GetEvaluation(IEvalContext context) {
            return ((IMatingCondition)(base.GetEvaluation(context)));
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
            return new MatingCondition(context, this);
        }

        public sealed override IDefinition Clone() {
            return new MatingConditionDef(this);
        }

        /// <summary>
        /// Key of the default update worker that has no post-update step. UpdateWorkerKey returns
        /// this key and CreateDefinitionUpdateWorker builds the matching worker, so both must keep
        /// naming the same worker type.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        static MatingConditionDef() {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey {
            get {
                return MatingConditionDef.definitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// Returns false as soon as the base update fails. A non-null componentA selects the
        /// component check: componentA must resolve, and componentB must too unless it is null, as
        /// it is for an Anchor. Otherwise both geometry monikers must resolve in the document.
        /// </summary>
        public override bool Update() {
            if (!base.Update()) {
                return false;
            }
            IDocument document = this.Document;
            if (this.componentA != null) {
                return this.componentA.IsResolvable(document, this) && (this.componentB == null || this.componentB.IsResolvable(document, this));
            }
            return this.geomA.IsResolvable(document, this) && this.geomB.IsResolvable(document, this);
        }
    }
}
