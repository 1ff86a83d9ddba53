/*
 * Holds vertex displacement data for a parent definition in one of three forms: displacement
 * vectors alone (flagged as mesh vertex displacement), vectors paired with location points, or a
 * connected mesh. Each constructor records the parent's UpdateState and ChangeState, and Update
 * compares the parent's current states against that record to decide whether the data still fits
 * or must be marked dirty. The IsDirty and IsMeshVertexDisplacement setters and Update call Backup
 * before changing fields, and the protected copy constructor builds that backup. Serialization
 * writes a fixed set of values and reads them back through VertexDisplacementAspectDef_v1, and a
 * post-read pass fills an empty BodyUpdateState from the parent for files saved at release version
 * 500 or earlier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using static OblaLio.BuildVersion;

namespace OblaLio {
    [Serializable]
    public class VertexDisplacementAspectDef : DefinitionWithUpdate, IVertexDisplacementAspectDef, ISerializable {
        /// <summary>
        /// Vector-only form; it is the only constructor that sets the mesh vertex displacement
        /// flag, and locations and mesh stay null.
        /// </summary>
        internal VertexDisplacementAspectDef(IDefinition parent, Vector[] vertexDisplacementData)
            : base(parent) {
            this.vertexDisplacementData = vertexDisplacementData;
            vertexDisplacementLocationData = null;
            connectedMeshData = null;
            bodyUpdateState = parent.UpdateState;
            bodyChangeState = parent.ChangeState;
            isDirty = false;
            isMeshVertexDisplacement = true;
        }


        /// <summary>
        /// Mesh form; the vectors are null, so DisplacementInfoExists is false.
        /// </summary>
        internal VertexDisplacementAspectDef(IDefinition parent, ConnectedMesh connectedMesh)
            : base(parent) {
            connectedMeshData = connectedMesh;
            vertexDisplacementData = null;
            vertexDisplacementLocationData = null;
            bodyUpdateState = parent.UpdateState;
            bodyChangeState = parent.ChangeState;
            isDirty = false;
            isMeshVertexDisplacement = false;
        }
        /// <summary>
        /// The arrays are stored as references, so later changes to the caller's arrays show
        /// through DisplacementArray and DisplacementLocationArray.
        /// </summary>
        internal VertexDisplacementAspectDef(IDefinition parent, Vector[] vertexDisplacementData, Point3D[] vertexDisplacementLocationData)
            : base(parent) {
            connectedMeshData = null;
            this.vertexDisplacementData = vertexDisplacementData;
            this.vertexDisplacementLocationData = vertexDisplacementLocationData;
            bodyUpdateState = parent.UpdateState;
            bodyChangeState = parent.ChangeState;
            isDirty = false;
            isMeshVertexDisplacement = false;
        }
        #region Evaluation
        /// <summary>
        /// Gets the vertex displacement aspect evaluation from the context
        /// </summary>
        /// <param name="context">The evaluation context</param>
        /// <returns>The vertex displacement aspect evaluated in this context</returns>
        public new IVertexDisplacementAspect GetEvaluation(IEvalContext context) {
            // The cast throws InvalidCastException if the base returns an evaluation that does not
            // implement IVertexDisplacementAspect.
            return (IVertexDisplacementAspect)base.GetEvaluation(context);
        }
        #endregion
        #region VertexDisplacementAspectDef
        /// <summary>
        /// Gets or sets whether the definition has been marked dirty.
        /// </summary>
        public bool IsDirty {
            get { return isDirty; }
            // Only a real change backs up, and clearing the flag records the parent's current
            // states so the next Update measures parent changes from this point.
            set {
                if (value != isDirty) {
                    this.Backup();
                    if (!value) {
                        IDefinition parent = this.IDefinition.Parent;
                        bodyUpdateState = parent.UpdateState;
                        bodyChangeState = parent.ChangeState;
                    }
                    this.isDirty = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets whether the displacement is a mesh vertex displacement.
        /// </summary>
        public bool IsMeshVertexDisplacement {
            get { return isMeshVertexDisplacement; }
            // Same pattern as IsDirty: setting false records the parent's states again, while
            // setting true leaves the recorded states as they are.
            set {
                if (value != isMeshVertexDisplacement) {
                    this.Backup();
                    if (!value) {
                        IDefinition parent = this.IDefinition.Parent;
                        bodyUpdateState = parent.UpdateState;
                        bodyChangeState = parent.ChangeState;
                    }
                    this.isMeshVertexDisplacement = value;
                }
            }
        }
        #endregion
        #region Evaluation and Definition API
        public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
            return new VertexDisplacementAspect(context, this);
        }
        public sealed override OblaLio.IDefinition Clone() {
            // The copy constructor ignores its bool, so a clone and a backup are the same field
            // copy, and both share the arrays and mesh with this instance.
            return new VertexDisplacementAspectDef(this, false);
        }
        #endregion
        #region Internals

        protected internal override OblaLio.Definition CreateBackup() {
            return new VertexDisplacementAspectDef(this, true);
        }
        protected VertexDisplacementAspectDef(VertexDisplacementAspectDef other, bool backup) : base(other) {
            vertexDisplacementData = other.vertexDisplacementData;
            vertexDisplacementLocationData = other.vertexDisplacementLocationData;
            connectedMeshData = other.connectedMeshData;
            bodyUpdateState = other.bodyUpdateState;
            bodyChangeState = other.bodyChangeState;
            isDirty = other.isDirty;
            isMeshVertexDisplacement = other.isMeshVertexDisplacement;
        }
        /// <summary>
        /// One key is shared by all instances and names the same worker kind that
        /// CreateDefinitionUpdateWorker builds.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }
        public override DefinitionUpdateWorkerKey UpdateWorkerKey {
            get { return definitionUpdateWorkerKey; }
        }
        /// <summary>
        /// Returns false only when the base update fails. Once dirty, the definition stays dirty
        /// until IsDirty is set to false.
        /// </summary>
        public override bool Update() {
            if (!base.Update()) return false;
            if (isDirty) return true;
            IDefinition parent = this.IDefinition.Parent;
            ObjectId updateState = parent.UpdateState;
            ChangeState changeState = parent.ChangeState;
            // An unchanged parent update state means the displacement data still applies.
            if (bodyUpdateState == updateState) return true;
            // bodyChangeState is not serialized and SetObjectData does not set it, so after
            // loading, the first parent change seen here marks the definition dirty.
            if (bodyChangeState == null) {
                this.Backup();
                isDirty = true;
                return true;
            }
            Matrix matrix;
            INominalBodyDef measureDef = parent as INominalBodyDef;
            // Example: if the parent moved but TryGetTransformChange reports an identity matrix,
            // the recorded states are updated and the data is kept. Any other transform, or a
            // failed lookup, falls to the dirty branch.
            if (bodyChangeState == changeState || (measureDef != null && measureDef.TryGetTransformChange(bodyChangeState, out matrix) && matrix.IsIdentity)) {
                this.Backup();
                this.bodyUpdateState = updateState;
                this.bodyChangeState = changeState;
            }
            else {
                this.Backup();
                this.isDirty = true;
            }
            return true;
        }
        #region Serialization
        /// <summary>
        /// Leaves every field at its default; SetObjectData fills them afterwards.
        /// </summary>
        protected internal VertexDisplacementAspectDef(IDeserializationProxy proxy) : base(proxy) { }
        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with
        /// the data necessary to serialize the target object
        /// </summary>
        /// <param name="info">The object to populate with data</param>
        /// <param name="context">The context for the serialization information</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            // The keys must match the fields read from VertexDisplacementAspectDef_v1. The
            // connected mesh and the change state are not written, and SetType makes reading
            // produce the _v1 type.
            base.GetObjectData(info, context);
            info.AddValue("isDirty", isDirty);
            info.AddValue("bodyUpdateState", BodyUpdateState);
            info.AddValue("displacementArray", DisplacementArray);
            info.AddValue("displacementLocationArray", DisplacementLocationArray);
            info.AddValue("isMeshVertexDisplacement", IsMeshVertexDisplacement);
            DeserializationProxy.SetType(info, typeof(VertexDisplacementAspectDef_v1));
        }
        /// <summary>
        /// connectedMeshData and bodyChangeState are not restored, so a loaded mesh-form definition
        /// has no mesh and no change state.
        /// </summary>
        internal void SetObjectData(VertexDisplacementAspectDef_v1 data) {
            isDirty = data.isDirty;
            bodyUpdateState = data.bodyUpdateState;
            vertexDisplacementData = data.displacementArray;
            vertexDisplacementLocationData = data.displacementLocationArray;
            isMeshVertexDisplacement = data.isMeshVertexDisplacement;
        }
        #endregion
        public static void PostReadCaptureParentUpdateStates(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, MajorReleaseVersions lastSavedVersion) {
            // Files saved after release version 500 are skipped because they already carry a saved
            // BodyUpdateState.
            if ((int)lastSavedVersion > 500) {
                return;
            }
            if (doc != null) {
                // Does nothing when doc is null.
                foreach (VertexDisplacementAspectDef aspectDef in Walk.Filter<VertexDisplacementAspectDef>(doc.Definitions)) {
                    // Only an empty state, the field's default, is filled from the parent; saved
                    // values are kept.
                    if (aspectDef.BodyUpdateState.IsEmpty) {
                        IDefinition parent = aspectDef.IDefinition.Parent;
                        aspectDef.BodyUpdateState = parent.UpdateState;
                    }
                }
            }
        }
        #endregion
        #region Properties
        public ObjectId BodyUpdateState {
            get { return bodyUpdateState; }
            private set { this.bodyUpdateState = value; }
        }
        /// <summary>
        /// Not serialized, so it is null after loading until IsDirty or IsMeshVertexDisplacement is
        /// set to false, which records it again.
        /// </summary>
        [NonSerialized]
        ChangeState bodyChangeState;
        public Vector[] DisplacementArray { get { return vertexDisplacementData; } }
        public Point3D[] DisplacementLocationArray { get { return vertexDisplacementLocationData; } }
        /// <summary>
        /// True for both vector forms, whether or not location points were given.
        /// </summary>
        public bool DisplacementInfoExists { get { return vertexDisplacementData != null; } }
        public ConnectedMesh ConnectedMeshData { get { return this.connectedMeshData; } private set { connectedMeshData = value; } }
        #endregion
        /// <summary>
        /// Starts as ObjectId.Empty, which is the value PostReadCaptureParentUpdateStates looks
        /// for.
        /// </summary>
        ObjectId bodyUpdateState = ObjectId.Empty;

        Vector[] vertexDisplacementData;
        Point3D[] vertexDisplacementLocationData;
        ConnectedMesh connectedMeshData;
        bool isDirty;
        bool isMeshVertexDisplacement;
    }
}
