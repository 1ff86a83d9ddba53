using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Holds either density data or connected-lattice data: each internal constructor sets one and
    /// nulls the other. Tracks the parent body's update and change state to decide when this aspect
    /// goes dirty.
    /// </summary>
    [Serializable]
    public class LatticeBodyAspectDef : DefinitionWithUpdate, ILatticeBodyAspectDef, ISerializable
    {
        /// <summary>
        /// Returns an evaluated interface based on this definition
        /// </summary>
        /// <param name="context">The context of the evaluation</param>
        /// <returns>An evaluated interface</returns>
        public new ILatticeBodyAspect GetEvaluation(IEvalContext context)
        {
            return (ILatticeBodyAspect)base.GetEvaluation(context);
        }
        /// <summary>
        /// In order to get deterministic behavior of rebuilds after making user edits to layouts,
        /// a lattice body aspect will be considered dirty after any changes to its body aspect.
        /// This may cause some unnecessary edits in more complicated scenarios.
        /// </summary>
        public bool IsDirty
        {
            get { return isDirty; }
            set
            {
                // Setting the current value again is a no-op, so no needless backup is recorded.
                if (value != isDirty)
                {
                    // The backup is taken before any field changes so the whole prior state can be
                    // restored.
                    Backup();
                    // Clearing the flag rebases on the body's current states; otherwise the next
                    // Update would compare against old states and mark it dirty again.
                    if (!value)
                    {
                        IDefinition bodyDef = IDefinition.Parent;
                        bodyUpdateState = bodyDef.UpdateState;
                        bodyChangeState = bodyDef.ChangeState;
                    }
                    isDirty = value;
                }
            }
        }
        /// <summary>
        /// Creates an evaluation based on this definition.
        /// </summary>
        /// <param name="context">The context of the evaluation</param>
        /// <returns>An evaluation</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new LatticeBodyAspect(context, this);
        }

        /// <summary>
        /// Creates a definition that is simliar to this one.
        /// </summary>
        /// <returns>A copy of the definition</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
        public sealed override IDefinition Clone()
        {
            return new LatticeBodyAspectDef(this, false);
        }

        /// <summary>
        /// Creates a definition that is a direct copy except that its IndDefinition
        /// doesn't point to always-the-newest evaluation index information.
        /// In otherwords, it isn't a live Definition object
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
		protected internal override Definition CreateBackup()
        {
            return new LatticeBodyAspectDef(this, true);
        }

        /// <summary>
        /// The body's current states are captured as the baseline, so a new aspect starts clean
        /// until the body next changes.
        /// </summary>
        internal LatticeBodyAspectDef(IDefinition parent, LatticeDensityData latticeDensityData)
            :base(parent)
        {
            this.latticeDensityData = latticeDensityData;
            this.connectedLatticeData = null;
            this.bodyUpdateState = parent.UpdateState;
            this.bodyChangeState = parent.ChangeState;
            this.isDirty = false;
        }
        
        internal LatticeBodyAspectDef(IDefinition parent, ConnectedLattice connectedLattice)
            : base(parent)
        {
            this.connectedLatticeData = connectedLattice;
            this.latticeDensityData = null;
            this.bodyUpdateState = parent.UpdateState;
            this.bodyChangeState = parent.ChangeState;
            this.isDirty = false;
        }

        /// <summary>
        /// A copy constructor
        /// </summary>
        /// <seealso cref="Clone"/>
        /// <seealso cref="CreateBackup"/>
        /// <param name="other">The object to copy parameters from</param>
        /// <param name="backup">Is this copy just a backup for undo/redo?</param>
        protected LatticeBodyAspectDef(LatticeBodyAspectDef other, bool backup)
            : base(other)
        {
            // Density and connected-lattice objects are shared by reference between the copy and
            // the source, not duplicated; the backup flag is not used here.
            this.latticeDensityData = other.latticeDensityData;
            this.connectedLatticeData = other.connectedLatticeData;
            this.bodyUpdateState = other.bodyUpdateState;
            this.bodyChangeState = other.bodyChangeState;
            this.isDirty = other.isDirty;
        }
        
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// This is the main method to create instances of the DefinitionUpdateWorker object
        /// that is executed during document async update.
        /// Implicitly, when adding new classes to the hierarchy you must call base methods 
        /// which will create the concatenated sequence of methods to call in the correct order.
        /// </summary>
        /// <returns>An object derived from DefinitionUpdateWorker, which can perform
        ///     heavy computation off the main thread.</returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// Retrieves the running instance key that matches the given object creator (see
        ///     CreateWorker in object classes derived from DefinitionUpdateWorker).
        /// </summary>
        /// <returns>The static DefinitionUpdateWorkerKey object.</returns>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Update the definition and propogate a change if necessary
        /// </summary>
        public override bool Update()
        {
            //Note that this will back up the isDirty state.
            //This is consistent with what happens when changing user parameters.
            if (!base.Update())
            {
                // If the base update reports false, the body-state checks are skipped and nothing
                // here is changed.
                return false;
            }
            // Once dirty, the flag stays set until IsDirty is cleared explicitly; Update never
            // clears it.
            if (isDirty)
            {
                return true;
            }
            IDefinition bodyDef = IDefinition.Parent;
            ObjectId newBodyUpdateState = bodyDef.UpdateState;
            ChangeState newBodyChangeState = bodyDef.ChangeState;
            // An identical update state means the body has not been touched since the last check.
            if (bodyUpdateState == newBodyUpdateState)
            {
                //If the update state hasn't changed, then nothing has changed.
                return true;
            }
            // bodyChangeState is not serialized, so after loading from a document it is null and
            // any update-state difference falls through to dirty.
            if (bodyChangeState != null)
            {
                // The update state moved but the change state did not; the baseline is advanced so
                // later comparisons start from the new update state.
                if (bodyChangeState == newBodyChangeState)
                {
                    //if the change state is the same, then nothing has changed.
                    Backup();
                    this.bodyUpdateState = newBodyUpdateState;
                    this.bodyChangeState = newBodyChangeState;
                    return true;
                }
                // An identity transform change means the body was not moved, so the new states are
                // taken as the baseline instead of marking dirty.
                if (bodyDef is INominalBodyDef && 
                    ((INominalBodyDef)bodyDef).TryGetTransformChange(bodyChangeState, out Matrix transform) &&
                    transform.IsIdentity)
                {
                    // nominal body reorder state creates new change states, but it can be ignored for this def
                    Backup();
                    bodyUpdateState = newBodyUpdateState;
                    this.bodyChangeState = newBodyChangeState;
                    return true;
                }
            }
            
            // Every other body change, including a failed transform lookup, marks the aspect
            // dirty.
            Backup();
            isDirty = true;
            return true;
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1")] // Justification: SerializationInfo type doesn't expose argument validation
        protected internal LatticeBodyAspectDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// serialization callback
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1")] // Justification: SerializationInfo type doesn't expose argument validation
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("isDirty", this.isDirty);
            // Only the update state is written; the change state is never saved.
            info.AddValue("bodyUpdateState", BodyUpdateState);
            // Density data is written only when there is some; an aspect built from
            // connected-lattice data has none, and the connected lattice itself is not written.
            if (DensityInfoExists)
            {
                info.AddValue("meshSize", MeshSize);
                info.AddValue("sideLength", SideLength);
                info.AddValue("densityType", DensityType);
                info.AddValue("densityPointArray", CollectionHelper.ToArray<DensityPoint>(LatticeDensities));
            }
            // The stream is tagged with the v1 proxy type, and loading goes back through
            // SetObjectData.
            DeserializationProxy.SetType(info, typeof(Serialization.LatticeBodyAspectDef_v1));
        }

        internal void SetObjectData(LatticeBodyAspectDef_v1 data)
        {
            // Density data is rebuilt when it was saved; connectedLatticeData and bodyChangeState
            // stay null after loading.
            this.isDirty = data.isDirty;
            this.bodyUpdateState = data.bodyUpdateState;
            if (data.densityPointArray != null)
                this.latticeDensityData = new LatticeDensityData(data.meshSize, data.sideLength, data.densityType,
                    new List<DensityPoint>(CollectionHelper.Create(data.densityPointArray)));
        }

        /// <summary>
        /// Caches data at document import that is used during this object's
        /// PostRead1 deserialization callback.
        /// </summary>
        /// <param name="highestSavedFromReleaseVersionTableOriginal">The highest release to save to this old format,
        ///     given it's creation release.</param>
        /// <param name="doc">The document that contains this object. This object is guaranteed to be rooted to doc,
        ///     directly or through some other object.</param>
        /// <param name="obsoleteFields">The read and live values of obsolete fields in the document. Use this as
        ///     the lightweight version of doc in most situations.</param>
        /// <param name="docPackage">The docPackage the doc came from.</param>
        /// <param name="isLightweight">Indicates whether the PostRead1CaptureParentDefinition callback was invoked
        ///     as a lightweight pass. A light weight pass involves a shutdown of the system after importing the document.
        ///     A full pass (isLightWeight = false) involves a shutdown-unshutdown, which resets certain state
        ///     (e.g., the PathProvider). A full pass is always conservative, leaving more on the table; a light weight
        ///     pass is more aggressive (leaving less behind) because it can rely on some state to be available that won't
        ///     be available in a subsequent full pass (e.g., the PathProvider). The lightweight pass is designed to improve
        ///     quick analysis scenarios, e.g. SCDOCINFO.exe.</param>
        /// <param name="lastSavedVersion">The app version that saved the file.</param>
        public static void PostReadCaptureParentUpdateStates(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage,
            bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // Only files last saved by release R50 or earlier, with a document present, are
            // patched; newer files are left as read.
            if (lastSavedVersion > BuildVersion.MajorReleaseVersions.R50 || doc == null)
            {
                return;
            }
            foreach (var aspectDef in Walk.Filter<LatticeBodyAspectDef>(doc.Definitions))
            {
                // An empty saved update state is filled from the parent body's current state, so
                // the first Update after loading compares against the loaded body and does not
                // mark the aspect dirty.
                if (aspectDef.BodyUpdateState.IsEmpty)
                {
                    aspectDef.BodyUpdateState = aspectDef.IDefinition.Parent.UpdateState;
                }
            }
        }

        public ObjectId BodyUpdateState
        {
            get { return bodyUpdateState; }
            private set { bodyUpdateState = value; }
        }

        /// <summary>
        /// MeshSize, SideLength, DensityType and LatticeDensities throw when latticeDensityData is
        /// null; check DensityInfoExists first.
        /// </summary>
        public double MeshSize
        {
            get
            {
                return latticeDensityData.MeshSize;
            }
            private set
            {
                latticeDensityData.MeshSize = value;
            }
        }
        
        public double SideLength
        {
            get
            {
                return latticeDensityData.SideLength;
            }
            private set
            {
                latticeDensityData.SideLength = value;
            }
        }
        
        public uint DensityType
        {
            get
            {
                return latticeDensityData.DensityType;
            }
            private set
            {
                latticeDensityData.DensityType = value;
            }
        }
        
        public IList<DensityPoint> LatticeDensities
        {
            get
            {
                return latticeDensityData.Densities;
            }
        }

        public bool DensityInfoExists
        {
            get { return latticeDensityData != null; }
        }

        public ConnectedLattice ConnectedLatticeData
        {
            get 
            {
                return connectedLatticeData;
            }
            private set
            {
                connectedLatticeData = value;
            }
        }
        
        private LatticeDensityData latticeDensityData;
        private ObjectId bodyUpdateState = ObjectId.Empty;
        private ConnectedLattice connectedLatticeData;
        private bool isDirty;
        /// <summary>
        /// Not persisted, so it is null after deserialization until IsDirty is cleared or Update
        /// rebases the baseline.
        /// </summary>
        [NonSerialized]
        private ChangeState bodyChangeState;
    }
}
