namespace OblaLio.Api.V23 {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using OblaLio;
    using OblaLio.Api.V23;
    using Geometry = OblaLio.Api.V23.Geometry;
    using OblaLio.Collections;
    
    /// <summary>
    /// Base class for lightweight custom object wrapper.
    /// </summary>
    public abstract class LightweightCustomWrapper : IDeletable {
        
        /// <summary>
        /// Both fields are NonSerialized. On a deserialized copy subject is null and state is its
        /// default value.
        /// </summary>
        [NonSerialized()]
        private readonly OblaLio.Api.V23.LightweightCustomObject subject;
        
        [NonSerialized()]
        private UpdateState state;
        
        /// <summary>
        /// <para>Returns ICollection&lt;FieldInfo&gt; of the fields that need to be serialized for this object.</para>
        /// </summary>
        protected abstract System.Collections.Generic.ICollection<System.Reflection.FieldInfo> SerializableFields {
            get;
        }
        
        /// <summary>
        /// Keeps the subject alive for as long as this wrapper exists.
        /// </summary>
        protected LightweightCustomWrapper(LightweightCustomObject subject) {
            OblaLio.Api.V23.Api.KeepAlive(subject, true);
            this.subject = subject;
            // Starts as Empty so that the first GetData loads the stored fields, unless the
            // subject's state also equals Empty.
            this.state = UpdateState.Empty;
        }
        
        public LightweightCustomObject Subject {
            get {
                return this.subject;
            }
        }
        
        /// <summary>
        /// <para>Returns or sets rendering.</para>
        /// </summary>
        protected OblaLio.Api.V23.Display.Graphic Rendering {
            get {
                return subject.Rendering;
            }
            set {
                subject.Rendering = value;
            }
        }
        
        /// <summary>
        /// <para>Saves the data into internal storage. This method may be
        /// safely called multiple times.</para>
        /// </summary>
        protected void Commit() {
            // SetData overwrites every serializable field, so calling it again just stores the
            // current values again.
            SetData();
        }
        
        /// <summary>
        /// <para>Refresh the transform of this instance (if it is a segment instance)
        /// to make it match the shape of the document path that it follows.</para>
        /// </summary>
        public void RefreshTransform() {
            ApplicationManager.Application.RefreshLightweightObjectTransform(OblaLio.Api.V23.LightweightCustomObject.Unwrap("lightweightCustomObject", this.Subject));
        }
        
        /// <summary>
        /// <para>Returns Boolean value. True if this custom object allows the conversion of the lightweight
        /// object coordinates to window coordinates.</para>
        /// </summary>
        public virtual bool AdjustTransformToWindow {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// <para>Returns true if the transform of this object defines a unique frame of reference.</para>
        /// </summary>
        public virtual bool TryGetTransformFrame(
                    out OblaLio.Api.V23.Geometry.Frame frame, 
                    out OblaLio.Api.V23.Geometry.Transformations transformations) {
            // By default there is no transform frame. The out values are whatever
            // TryGetHelper.Failed sets.
            return TryGetHelper.Failed(out frame, out transformations);
        }

        /// <summary>
        /// <para>Notifies that a new transformation is going to be performed.</para>
        /// </summary>
        public virtual void BeginTransform() {
        }

        /// <summary>
        /// <para>Inform object about the transformation.</para>
        /// </summary>
        /// <param name="trans">Transformation.</param>
        /// <param name="final">Is it final transformation.</param>
        public virtual void Transform(OblaLio.Api.V23.Geometry.Matrix trans, Boolean final) {
        }

        /// <summary>
        /// <para>Return parameter curve of path for this object.</para>
        /// </summary>
        /// <param name="trimmedCurve">Output. Path which object moves along.</param>    
        public virtual bool TryGetTransformPath(out OblaLio.Api.V23.Geometry.ITrimmedCurve trimmedCurve) {
            return TryGetHelper.Failed(out trimmedCurve);
        }
        
        /// <summary>
        /// <para>Returns target point for object if transform is 3-dimensional.</para>
        /// </summary>
        /// <param name="point">Output.</param>
        public virtual bool TryGetTransformTargetPoint(
                    out OblaLio.Api.V23.Geometry.Point point) {
            return TryGetHelper.Failed(out point);
        }

        /// <summary>
        /// <para>Specifies a reference geometry if a reference is necessary to set a transformation.</para>
        /// </summary>
        /// <param name="trimmedCurve">Output. Reference geometry.</param>
        /// <returns>True if reference is necessary.</returns>
        public virtual bool TryGetMeasurementReference(
                    out OblaLio.Api.V23.Geometry.ITrimmedCurve trimmedCurve) {
            return TryGetHelper.Failed(out trimmedCurve);
        }

        protected SelectionOrder SelectionOrder {
            get {
                return subject.SelectionOrder;
            }
            set {
                subject.SelectionOrder = value;
            }
        }

        /// <summary>
        /// Internal access to the protected virtual IsAlive, for callers outside the class
        /// hierarchy.
        /// </summary>
        internal bool CallIsAlive() {
            return this.IsAlive;
        }
        
        /// <summary>
        /// <para>Indicates whether lightweight object is alive or not.</para>
        /// </summary>
        protected virtual bool IsAlive {
            get {
                return true;
            }
        }
        
        internal void GetData() {
            var updateState = subject.UpdateState;
            // Skips reloading when the subject has not changed since the last sync, so field edits
            // that are not yet committed are kept.
            if (updateState == state)
                return;
            subject.GetFields(string.Empty, this, SerializableFields);
            state = updateState;
        }
        
        internal void SetData() {
            subject.SetFields(string.Empty, this, SerializableFields);
            // Records the subject's state after saving, so that the next GetData does not read
            // back the data it just wrote.
            this.state = this.subject.UpdateState;
        }
        
        /// <summary>
        /// <para>Deletes the object.</para>
        /// </summary>
        public void Delete() {
            subject.Delete();
        }
        
        /// <summary>
        /// <para>Returns true if the object has been deleted.</para>
        /// </summary>
        public bool IsDeleted {
            get {
                return subject.IsDeleted;
            }
        }
        
        /// <summary>
        /// <para>Restores object from the deleted state.</para>
        /// </summary>
        public void Restore() {
            subject.Restore();
        }
    }
}
