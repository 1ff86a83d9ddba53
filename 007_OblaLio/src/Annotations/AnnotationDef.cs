#pragma warning disable 1591

using System;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Definition of an annotation.
    /// </summary>
    [Serializable]
    public abstract class AnnotationDef : LayeredDefinitionWithUpdate, IAnnotationDef
    {
        #region Constructors

        /// <summary>
        /// Creates an annotation with an initial location.
        /// </summary>
        /// <param name="parent">Parent definition.</param>
        /// <param name="frame">Initial location and orientation.</param>
        /// <param name="cosmeticSpace">Whether the figure displays according to view scale (ViewSpace, default), or scales with any transform in the view (ModelSpace).</param>
        /// <param name="anchorPosition">How anchors align the drawing (LeftTop, default; RightTop; LeftBottom; RightBottom; or Center.</param>
        public AnnotationDef(IDefinition parent, IEvaluatedAnnotationFrame frame, CosmeticSpaceType? cosmeticSpace = null, AnchorPosition? anchorPosition = null) : base(parent)
        {
            ValidateEvaluatedFrame(frame);
            this.derivedFrame = frame;
            // Arguments left null keep the field defaults, ViewSpace and LeftTop.
            if (cosmeticSpace != null) this.cosmeticSpace = cosmeticSpace.Value;
            if (anchorPosition != null) this.anchorPosition = anchorPosition.Value;
        }

        /// <summary>
        /// Creates an annotation with an initial location.
        /// </summary>
        /// <param name="parent">Parent definition.</param>
        /// <param name="x">X coordinate of annotation anchor</param>
        /// <param name="y">Y coordinate of annotation anchor</param>
        public AnnotationDef(IDefinition parent, double x, double y) : base(parent)
        {
            // Builds a free frame on the XY plane at z = 0, with the X and Y axes as the frame
            // directions.
            derivedFrame = new FreeFrame(new Frame(new Point3D(x, y, 0), Direction.DirX, Direction.DirY));
        }

        #endregion Constructors

        #region Clone

        /// <summary>
        /// Reserved for internal use.
        /// </summary>
        /// <param name="other">Reserved for internal use.</param>
        protected AnnotationDef(AnnotationDef other) : base(other)
        {
            // The frame and master moniker are shared by reference with the source. The follower
            // list is copied, so attaching to or detaching from the clone leaves the source list
            // unchanged.
            this.derivedFrame = other.derivedFrame;
            this.width  = other.width;
            this.height = other.height;
            this.visible    = other.visible;
            this.color      = other.color;
            this.cosmeticSpace = other.cosmeticSpace;
            this.anchorPosition = other.anchorPosition;
            this.masterMoniker = other.masterMoniker;
            if (other.slavesMonikers == null)
                this.slavesMonikers = null;
            else
                this.slavesMonikers = new System.Collections.Generic.List<IMoniker<IAnnotation>>(other.slavesMonikers);
        }

        #endregion Clone

        /// <summary>
        /// Gets the evaluation context of this definition's document.
        /// </summary>
        internal IEvalContext Context => DocManager.Instance.GetContext(Document);

        /// <summary>
        /// Gets the evaluated version of this definition.
        /// </summary>
        /// <returns>The evaluated version if it exists.</returns>
        public new IAnnotation GetEvaluation(IEvalContext context)
        {
            return (IAnnotation)base.GetEvaluation(context);
        }

        #region Updating

        /// <summary>
        /// Every instance shares one update worker key, so all annotations match the same
        /// skip-false-update check.
        /// </summary>
        static AnnotationDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }
        private IEvaluatedAnnotationFrame derivedFrame;
        private double width;
        private double height;
        private Ternary visible;
        private Color? color;

        private IMoniker<IAnnotation> masterMoniker;
        private System.Collections.Generic.List<IMoniker<IAnnotation>> slavesMonikers;
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        /// <summary>
        /// Creates an update worker that detects when to rebuild the body.
        /// </summary>
        /// <returns></returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// Gets a key that must match for false updates to be skipped.
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

        /// <summary>
        /// Updates this definition's object graph.
        /// </summary>
        /// <returns>Whether any changes were made.</returns>
        public override bool Update()
        {
            // Any earlier stage that reports no change stops the update, so the frame is refreshed
            // only after the base update succeeds.
            if (!base.Update())
                return false;
            if (this.EvaluatedFrame != null && !this.EvaluatedFrame.Update(this))
                return false;
            // A master that can no longer be resolved in the document triggers a backup, but the
            // moniker itself is kept here.
            if (this.masterMoniker != null && !this.masterMoniker.IsResolvable(this.Document, null))
            {
                this.Backup();
            }
            return true;
        }

        /// <summary>
        /// Gets or sets the line weight override of this definition.
        /// </summary>
        public virtual LineWeight OverrideLineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set
            {
            }
        }

        /// <summary>
        /// Locking and line style are not overridable for annotations. Reads return null and writes
        /// are ignored.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        ObjectId IHasLayerDef.LayerId { get => base.LayerId; set => base.LayerId = value; }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// This is routed through the virtual OverrideLineWeight so that subclasses can supply a
        /// real weight. The base version always reports None and drops writes.
        /// </summary>
        LineWeight IHasLayerDef.LineWeight
        {
            get
            {
                return OverrideLineWeight;
            }

            set
            {
                OverrideLineWeight = value;
            }
        }

        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get
            {
                return color;
            }

            set
            {
                // Assigning the current value does nothing, so no backup is taken. Only a real
                // change is recorded.
                if (value == color)
                    return;
                this.Backup();
                color = value;
            }
        }

        /// <summary>
        /// Instance-specific visibility setting for this definition.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get
            {
                return visible.ToBoolean();
            }
            set
            {
                // A null value maps to the Ternary's undefined state, meaning no instance-specific
                // override.
                Ternary ternary = value.ToTernary();
                if (ternary == this.visible)
                    return;
                this.Backup();
                this.visible = ternary;
            }
        }

        bool? IHasLockingDef.OverrideLocking
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        #endregion Updating

        #region Serialization
        /// <summary>
        /// Reserved for internal use.
        /// </summary>
        /// <param name="proxy">Reserved for internal use.</param>
        protected internal AnnotationDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Fills the SerializationInfo object with the data from this object and assigns a bookmark to the StreamingContext.
        /// </summary>
        /// <param name="info">The object to be populated with the serialization information.</param>
        /// <param name="context">The destination context of the serialization.</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("derivedFrame", derivedFrame);
            info.AddValue("width", width);
            info.AddValue("height", height);
            // Visibility is stored as a nullable bool rather than a Ternary. SetObjectData
            // converts it back with ToTernary.
            info.AddValue("visible", visible.ToBoolean());
            info.AddValue("color", color);
            info.AddValue("cosmeticSpace", cosmeticSpace);
            info.AddValue("anchorPosition", anchorPosition);
            info.AddValue("masterMoniker", masterMoniker);
            if (this.slavesMonikers != null)
            {   // remove stale monikers 
                // Only followers that still resolve in this document are written. If none resolve,
                // the "slavesMonikers_Values" entry is left out.
                System.Collections.Generic.List<IMoniker<IAnnotation>> resolvableMonikers = new System.Collections.Generic.List<IMoniker<IAnnotation>>();
                foreach (IMoniker<IAnnotation> moniker in slavesMonikers )
                {
                    if( moniker.IsResolvable(this.Document, this))
                    {
                        resolvableMonikers.Add(moniker) ;
                    }
                }
                if (resolvableMonikers.Count > 0)
                {
                    IMoniker<IAnnotation> [] array = new IMoniker<IAnnotation>[resolvableMonikers.Count];
                    // The array is registered before it is filled. Later writes still show up
                    // because AddValue keeps a reference to the array rather than a snapshot.
                    info.AddValue("slavesMonikers_Values", array);
                    int index = 0;
                    foreach (IMoniker<IAnnotation> moniker in resolvableMonikers )
                    {
                        array[index++] = moniker;
                    }
                }
            }
            // The stream records the AnnotationDef_v1 type, so deserialization goes through that
            // data type and SetObjectData instead of this class's constructor.
            DeserializationProxy.SetType(info, typeof(AnnotationDef_v1));
        }

        internal void SetObjectData(AnnotationDef_v1 data)
        {
            derivedFrame = data.derivedFrame;
            width = data.width;
            height = data.height;
            visible = data.visible.ToTernary();
            color = data.color;
            cosmeticSpace = data.cosmeticSpace;
            anchorPosition = data.anchorPosition;
            masterMoniker = data.masterMoniker;
            // A follower list is created only when at least one moniker was read, which keeps null
            // as the meaning of "no followers".
            if (data.slavesMonikers_Values != null && data.slavesMonikers_Values.Length > 0)
                slavesMonikers = new System.Collections.Generic.List<IMoniker<IAnnotation>>(data.slavesMonikers_Values);
        }

        /// <summary>
        /// Remaps the contents of this definition based on a table of mappings.
        /// </summary>
        /// <param name="mapping">A map used to rename externals</param>
        /// <returns>A delegate that will update the contents of the definition, or null.</returns>
        public new Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }

        /// <summary>
        /// Called when deserialization of this definition completes.
        /// </summary>
        /// <param name="sender">The object that initiated the callback.</param>
        public virtual void OnDeserialization(Object sender)
        {
            AnnotationDef.HandleOnDeserialization(this, sender);
        }

        /// <summary>
        /// Helper function for AnnotationDef so it's accessible from other types of definitions.
        /// </summary>
        public static void HandleOnDeserialization(IAnnotationDef def, Object sender)
        {
            // A stub frame with no active fallback means the frame type could not be restored, so
            // the whole definition is swapped for a serialization stub.
            if (def.EvaluatedFrame is StubEvaluatedAnnotationFrame && !(def.EvaluatedFrame as StubEvaluatedAnnotationFrame).HasActiveFallback)
                ((Definition)def).ReplaceWithSerializationStub();
        }
        #endregion Serialization

        public static void ValidateEvaluatedFrame(IEvaluatedAnnotationFrame evalFrame)
        {
            if (evalFrame == null)
                return;

            string message;
            // Frames that the XML field serializer cannot handle are rejected at assignment rather
            // than failing later during a save. A null frame is allowed.
            if (XmlFieldSerializer.CheckSerializableObject(evalFrame, out message))
                return;

            throw Error.UnexpectedCaseException(message);
        }

        void IAnnotationDef.Backup()
        {
            this.Backup();
        }

        public IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get
            {
                return derivedFrame;
            }

            set
            {
                // Assigning the same instance takes no backup and skips validation. Validation
                // runs before the backup, so a rejected frame leaves no undo entry.
                if (this.derivedFrame == value)
                    return;
                ValidateEvaluatedFrame(value);
                this.Backup();
                this.derivedFrame = value;
            }
        }

        /// <summary>
        /// Sets the evaluated frame without backing up. Only use for temporary display purposes.
        /// </summary>
        /// <param name="frame">The new evaluated frame.</param>
        public void SetEvaluatedFrameWithoutBackup(IEvaluatedAnnotationFrame frame)
        {
            // There is no validation and no backup here, so the change is not recorded for undo.
            derivedFrame = frame;
        }

        /// <summary>
        /// The width of the annotation.
        /// </summary>
        public virtual double Width
        {
            get
            {
                return width;
            }

            // Size changes are not backed up, unlike frame, color, visibility and the sizing and
            // anchor modes.
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// The height of the annotation.
        /// </summary>
        public virtual double Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        public virtual void UpdateAnnotationLayout()
        {
            // Does nothing when no evaluation exists yet in this document's context.
            IAnnotation annotation = this.GetEvaluation(this.Context);
            if (annotation != null)
                annotation.UpdateChildren();
        }

        public event EventHandler LayoutUpdated;

        /// <summary>
        /// The enum is wrapped as extensible so that values beyond the declared members can be held
        /// and serialized.
        /// </summary>
        private ExtensibleEnum<CosmeticSpaceType> cosmeticSpace = CosmeticSpaceType.ViewSpace;
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                return (CosmeticSpaceType)this.cosmeticSpace;
            }
            set
            {
                if (this.cosmeticSpace == value)
                    return;
                this.Backup();
                this.cosmeticSpace = value;
            }
        }

        public virtual AnchorPosition AnchorPosition
        {
            get
            {
                return (AnchorPosition)this.anchorPosition;
            }
            set
            {
                if (this.anchorPosition == value)
                    return;
                this.Backup();
                this.anchorPosition = value;
            }
        }

        private ExtensibleEnum<AnchorPosition> anchorPosition = AnchorPosition.LeftTop;


        /// <summary>
        /// Both sides are backed up before they change: the follower gets the master moniker, and
        /// this master adds the follower moniker. Attaching the same follower twice adds a second
        /// entry.
        /// </summary>
        public void Attach(IMoniker<IAnnotation> masterMoniker, IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker)
        {
            AnnotationDef slaveDef = slave as AnnotationDef;
            slaveDef.Backup();
            slaveDef.masterMoniker = masterMoniker;
            if (this.slavesMonikers == null)
                this.slavesMonikers = new System.Collections.Generic.List<IMoniker<IAnnotation>>();
            this.Backup();
            this.slavesMonikers.Add(slaveMoniker);
        }

        /// <summary>
        /// The follower always loses its master. The master's list is touched only if it exists,
        /// and an emptied list goes back to null.
        /// </summary>
        public void Detach(IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker)
        {
            AnnotationDef slaveDef = slave as AnnotationDef;
            slaveDef.Backup();
            slaveDef.masterMoniker = null;
            if (this.slavesMonikers == null)
                return;
            this.Backup();
            this.slavesMonikers.Remove(slaveMoniker);
            if (this.slavesMonikers.Count == 0)
                this.slavesMonikers = null;
        }

        public bool TryGetMaster(out IMoniker<IAnnotation> masterMoniker)
        {
            masterMoniker = this.masterMoniker;
            return masterMoniker != null;
        }

        /// <summary>
        /// This yields the monikers lazily from the live list, so changing the list while
        /// enumerating throws.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IMoniker<IAnnotation>> SlavesMonikers
        {
            get
            {
                if (this.slavesMonikers != null)
                {
                    foreach (IMoniker<IAnnotation> moniker in this.slavesMonikers)
                    {
                        yield return moniker;
                    }
                }
            }
        }

        /// <summary>
        /// Same as Attach but without backups, so neither side can be restored through undo.
        /// </summary>
        internal void AttachWithoutBackup(IMoniker<IAnnotation> masterMoniker, IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker)
        {
            var slaveAnnotationDef = slave as AnnotationDef;
            slaveAnnotationDef.masterMoniker = masterMoniker;
            if (this.slavesMonikers == null)
                this.slavesMonikers = new System.Collections.Generic.List<IMoniker<IAnnotation>>();
            this.slavesMonikers.Add(slaveMoniker);
        }

        internal void RemoveMasterWithoutBackup() => this.masterMoniker = null;

        /// <summary>
        /// The handler is read twice, so a handler removed in between on another thread could leave
        /// it null when it is called.
        /// </summary>
        protected virtual void OnLayoutUpdated(EventArgs e)
        {
            if (this.LayoutUpdated != null)
            {
                this.LayoutUpdated(this, e);
            }
        }
    }
}
#pragma warning restore 1591
