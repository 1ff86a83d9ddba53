/*
 * Holds the inputs of a spot-weld feature and turns them into SpotWeld evaluations. The inputs are
 * guiding edges, base faces and mating faces held as moniker lists, plus offsets, spacing, point
 * count, search range and an optional explicit-mating flag. Each public setter calls Backup before
 * writing its field, and the three moniker lists are exposed only through wrappers that are built
 * on first access. The class also keeps the last update state and geometry reported through
 * RecordSpotWeldGeometryUpdateState; CreateEvaluation seeds every new SpotWeld with that pair, and
 * an undo record can restore it. GetObjectData writes everything out tagged as SpotWeldDef_v1, and
 * SetObjectData reads those values back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A new instance starts with an empty stored update state, so the first reported state is
    /// taken as is; after that a report needs a valid geometry and a different state to be stored.
    /// </summary>
    [Serializable]
    public class SpotWeldDef : LayeredDefinitionWithUpdate, ISpotWeldDef
    {
        #region Constructors

        /// <summary>
        /// Copies each of the three moniker sequences into a new List, so later changes to the
        /// caller's lists do not reach this definition. A null sequence makes the List constructor
        /// throw ArgumentNullException. Increment and numberOfPoints are nullable and stored as
        /// given, with no check between them.
        /// </summary>
        public SpotWeldDef(IDefinition parent, IList<IMoniker<INominalEdge>> guidingEdgesMonikers,
            IList<IMoniker<INominalFace>> baseFacesMonikers, IList<IMoniker<INominalFace>> matingFacesMonikers,
            double startOffset, double endOffset, double edgeOffset, double? increment, int? numberOfPoints,
            double searchRange, bool? explicitMating) : base(parent)
        {
            // New definitions are stamped with Release10SP1, the same value
            // UpdateCreatedInVersionToLatest writes.
            this.createdInVersion = (int)BuildVersion.MajorReleaseVersions.Release10SP1;
            this.explicitMating = explicitMating;
            this.guidingEdgesMonikersList = new List<IMoniker<INominalEdge>>(guidingEdgesMonikers);
            this.matingFacesMonikersList = new List<IMoniker<INominalFace>>(matingFacesMonikers);
            this.baseFacesMonikersList = new List<IMoniker<INominalFace>>(baseFacesMonikers);
            this.startOffset = startOffset;
            this.endOffset = endOffset;
            this.edgeOffset = edgeOffset;
            this.increment = increment;
            this.numberOfPoints = numberOfPoints;
            this.searchRange = searchRange;
            // Because the state starts out Empty, the first RecordSpotWeldGeometryUpdateState call
            // stores its values directly and adds no undo record.
            this.lastValidSpotWeldGeometry = null;
            this.lastValidUpdateState = SpotWeld.SpotWeldGeometryUpdateState.Empty;
        }

        /// <summary>
        /// Used by Clone. Scalars, the stored geometry reference and the update state are taken
        /// over directly. The moniker lists are rebuilt as new lists holding the same moniker
        /// objects, so adding or removing entries on the clone leaves the source's lists untouched.
        /// </summary>
        protected SpotWeldDef(SpotWeldDef other)
          : base(other)
        {
            this.createdInVersion = other.createdInVersion;
            this.explicitMating = other.explicitMating;
            this.startOffset = other.startOffset;
            this.endOffset = other.endOffset;
            this.edgeOffset = other.edgeOffset;
            this.increment = other.increment;
            this.numberOfPoints = other.numberOfPoints;
            this.searchRange = other.searchRange;
            this.lastValidSpotWeldGeometry = other.lastValidSpotWeldGeometry;
            this.lastValidUpdateState = other.lastValidUpdateState;

            // Clone GuidingEdgesMonikersList
            if (this.guidingEdgesMonikersList != null)
                this.guidingEdgesMonikersList.Clear();
            // If the source list is null, this list stays null, or is left cleared if it already
            // existed. A non-null source list, even an empty one, produces a list here.
            if (other.guidingEdgesMonikersList != null)
            {
                if (this.guidingEdgesMonikersList == null)
                    this.guidingEdgesMonikersList = new List<IMoniker<INominalEdge>>();
                foreach (IMoniker<INominalEdge> item_guidingEdgesMonikersList in other.guidingEdgesMonikersList)
                    this.guidingEdgesMonikersList.Add(item_guidingEdgesMonikersList);
            }
            // Clone MatingFacesMonikersList
            if (this.matingFacesMonikersList != null)
                this.matingFacesMonikersList.Clear();
            if (other.matingFacesMonikersList != null)
            {
                if (this.matingFacesMonikersList == null)
                    this.matingFacesMonikersList = new List<IMoniker<INominalFace>>();
                foreach (IMoniker<INominalFace> item_matingFacesMonikersList in other.matingFacesMonikersList)
                    this.matingFacesMonikersList.Add(item_matingFacesMonikersList);
            }
            // Clone BaseFacesMonikersList
            if (this.baseFacesMonikersList != null)
                this.baseFacesMonikersList.Clear();
            if (other.baseFacesMonikersList != null)
            {
                if (this.baseFacesMonikersList == null)
                    this.baseFacesMonikersList = new List<IMoniker<INominalFace>>();
                foreach (IMoniker<INominalFace> item_baseFacesMonikersList in other.baseFacesMonikersList)
                    this.baseFacesMonikersList.Add(item_baseFacesMonikersList);
            }
        }

        #endregion

        #region Instantiation

        /// <summary>
        /// Hides the base method to give a typed result; the cast throws InvalidCastException if
        /// the base evaluation is not an ISpotWeld.
        /// </summary>
        public new ISpotWeld GetEvaluation(IEvalContext context)
        {
            return (ISpotWeld)base.GetEvaluation(context);
        }

        /// <summary>
        /// Seeds the new SpotWeld with the stored state and geometry, so it starts from the last
        /// accepted result held by this definition.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            SpotWeld spotWeld = new SpotWeld(context, this);
            spotWeld.SetUpdateStateAndGeometryFromDef(lastValidUpdateState, lastValidSpotWeldGeometry);
            return spotWeld;
        }
        /// <summary>
        /// Goes through the protected copy constructor, so the clone gets its own moniker lists.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new SpotWeldDef(this);
        }
        #endregion

        #region Updating
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        /// <summary>
        /// Set once to the key of the same worker type that CreateDefinitionUpdateWorker builds, so
        /// UpdateWorkerKey always matches the created worker.
        /// </summary>
        static SpotWeldDef()
        {
            SpotWeldDef.definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }


        /// <inheritdoc/>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <inheritdoc/>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return SpotWeldDef.definitionUpdateWorkerKey; }
        }

        /// <inheritdoc/>
        public override bool Update()
        {
            // Returns false only when the base update reports false; otherwise the method returns
            // true.
            bool baseval = base.Update();
            if (baseval==false)
                return false;
            // Each loop stops at the first non-null moniker that IsResolvable accepts against the
            // Document; null entries are skipped.
            foreach (IMoniker<INominalEdge> item_guidingEdgesMonikers in this.GuidingEdgesMonikers)
            {
                if (item_guidingEdgesMonikers != null && ((IMoniker)item_guidingEdgesMonikers).IsResolvable(Document, null))
                {
                    return true;
                }
            }
            foreach (IMoniker<INominalFace> item_baseFacesMonikers in this.BaseFacesMonikers)
            {
                if (item_baseFacesMonikers != null && ((IMoniker)item_baseFacesMonikers).IsResolvable(Document, null))
                {
                    return true;
                }
            }
            foreach (IMoniker<INominalFace> item_matingFacesMonikers in this.MatingFacesMonikers)
            {
                if (item_matingFacesMonikers != null && ((IMoniker)item_matingFacesMonikers).IsResolvable(Document, null))
                {
                    return true;
                }
            }
            return true;
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Of this class's fields, only the initializer of lastValidUpdateState runs here, giving
        /// it Empty; SetObjectData supplies the rest.
        /// </summary>
        protected internal SpotWeldDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Declared new, so it hides the base GetObjectData; the base part is written first. A null
        /// moniker list is left out entirely, and the other lists are written as arrays via
        /// CollectionHelper.ToArray.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("startOffset", this.startOffset);
            info.AddValue("endOffset", this.endOffset);
            info.AddValue("edgeOffset", this.edgeOffset);
            info.AddValue("increment", this.increment);
            info.AddValue("numberOfPoints", this.numberOfPoints);
            info.AddValue("searchRange", this.searchRange);
            if (this.guidingEdgesMonikersList != null)
                info.AddValue("guidingEdgesMonikersList", OblaLio.Collections.CollectionHelper.ToArray<IMoniker<INominalEdge>>(this.guidingEdgesMonikersList));
            if (this.matingFacesMonikersList != null)
                info.AddValue("matingFacesMonikersList", OblaLio.Collections.CollectionHelper.ToArray<IMoniker<INominalFace>>(this.matingFacesMonikersList));
            if (this.baseFacesMonikersList != null)
                info.AddValue("baseFacesMonikersList", OblaLio.Collections.CollectionHelper.ToArray<IMoniker<INominalFace>>(this.baseFacesMonikersList));
            info.AddValue("createdInVersion", this.createdInVersion);
            info.AddValue("explicitMating", this.explicitMating);
            info.AddValue("lastValidSpotWeldGeometry", this.lastValidSpotWeldGeometry);
            info.AddValue("lastValidUpdateState", this.lastValidUpdateState);

            // Tags the stored data with SpotWeldDef_v1, the type whose values SetObjectData takes
            // when the definition is read back.
            DeserializationProxy.SetType(info, typeof(SpotWeldDef_v1));
        }

        /// <summary>
        /// Rebuilds all three moniker lists as new lists, so a list missing from the stored data
        /// comes back empty rather than null. After this call every list field is non-null.
        /// </summary>
        internal void SetObjectData(SpotWeldDef_v1 data)
        {
            this.startOffset = data.startOffset;
            this.endOffset = data.endOffset;
            this.edgeOffset = data.edgeOffset;
            this.increment = data.increment;
            this.numberOfPoints = data.numberOfPoints;
            this.searchRange = data.searchRange;
            this.guidingEdgesMonikersList = new List<IMoniker<INominalEdge>>();
            if (data.guidingEdgesMonikersList != null)
            {
                foreach (IMoniker<INominalEdge> guidingEdgesMonikersListVar in data.guidingEdgesMonikersList)
                    this.guidingEdgesMonikersList.Add(guidingEdgesMonikersListVar);
            }
            this.matingFacesMonikersList = new List<IMoniker<INominalFace>>();
            if (data.matingFacesMonikersList != null)
            {
                foreach (IMoniker<INominalFace> matingFacesMonikersListVar in data.matingFacesMonikersList)
                    this.matingFacesMonikersList.Add(matingFacesMonikersListVar);
            }
            this.baseFacesMonikersList = new List<IMoniker<INominalFace>>();
            if (data.baseFacesMonikersList != null)
            {
                foreach (IMoniker<INominalFace> baseFacesMonikersListVar in data.baseFacesMonikersList)
                    this.baseFacesMonikersList.Add(baseFacesMonikersListVar);
            }
            this.createdInVersion = data.createdInVersion;
            this.explicitMating = data.explicitMating;
            this.lastValidSpotWeldGeometry = data.lastValidSpotWeldGeometry;
            this.lastValidUpdateState = data.lastValidUpdateState;
        }

        /// <summary>
        /// The last state and geometry accepted by RecordSpotWeldGeometryUpdateState. They are
        /// serialized, handed to each new evaluation and restored by UndoLastValidSpotWeldGeom.
        /// </summary>
        ISpotWeldGeometry lastValidSpotWeldGeometry;
        /// <summary>
        /// The initializer also covers the deserialization constructor, which does not assign this
        /// field itself.
        /// </summary>
        SpotWeld.SpotWeldGeometryUpdateState lastValidUpdateState = SpotWeld.SpotWeldGeometryUpdateState.Empty;
        #endregion

        #region LastValidSpotWeldGeometries

        /// <summary>
        /// Undo record holding the state and geometry as they were when the record was built; Apply
        /// writes that pair back onto the definition.
        /// </summary>
        private class UndoLastValidSpotWeldGeom : Definition.BackupDefinition<SpotWeldDef>
        {
            private ISpotWeldGeometry lastValidSpotWeldGeometry;
            private SpotWeld.SpotWeldGeometryUpdateState lastValidUpdateState;

            public UndoLastValidSpotWeldGeom(IDocument doc, SpotWeldDef def) : base(doc, def)
            {
                this.lastValidSpotWeldGeometry = def.lastValidSpotWeldGeometry;
                this.lastValidUpdateState = def.lastValidUpdateState;
            }

            /// <inheritdoc/>
            public override IUndoAction GetRedoAction()
            {
                // Snapshots the definition's current pair, so applying the returned action later
                // restores whatever values the definition holds at the moment of this call.
                return new UndoLastValidSpotWeldGeom(Document, Definition);
            }

            /// <inheritdoc/>
            public override void Apply()
            {
                Definition.lastValidSpotWeldGeometry = lastValidSpotWeldGeometry;
                Definition.lastValidUpdateState = lastValidUpdateState;
            }
        }

        internal ISpotWeldGeometry StoredGeometry
        {
            get
            {
                return this.lastValidSpotWeldGeometry;
            }
        }
        internal SpotWeld.SpotWeldGeometryUpdateState StoredUpdateState
        {
            get
            {
                return this.lastValidUpdateState;
            }
        }
        /// <summary>
        /// Decides whether a newly reported state and geometry replace the stored pair. An empty
        /// stored state is filled directly and without undo, even with an empty state or null
        /// geometry. Otherwise the call is ignored if the new state is empty, equals the stored
        /// state, or comes with a null or invalid geometry. Example: with state A stored, a call
        /// with state B and a valid geometry adds an undo record holding A and the old geometry,
        /// then stores B. A second call with B stops at the equality check.
        /// </summary>
        internal void RecordSpotWeldGeometryUpdateState(SpotWeld.SpotWeldGeometryUpdateState newState, ISpotWeldGeometry newGeometry)
        {
            if (this.lastValidUpdateState.IsEmpty)
            {
                this.lastValidSpotWeldGeometry = newGeometry;
                this.lastValidUpdateState = newState;
                return;
            }
            else if (newState.IsEmpty)
                return;
            else if (this.lastValidUpdateState.Equals(newState))
                return;
            else if (newGeometry == null || !newGeometry.IsValid)
                return;
            // The undo record is built before the fields change, so it captures the previous pair.
            UndoManagerBase.Instance.AddUndoAction(new UndoLastValidSpotWeldGeom(this.Document, this), UndoActionType.Overwrite);

            this.lastValidSpotWeldGeometry = newGeometry;
            this.lastValidUpdateState = newState;
        }

        #endregion

        #region ExplicitMating
        /// <summary>
        /// Gets or sets explicit mating choice
        /// </summary>
        public bool? ExplicitMating
        {
            get
            {
                return this.explicitMating;
            }
            set
            {
                // An unchanged value returns early, so no backup is made. Null counts as a
                // distinct value: going from true to null is a change, and null to null is not.
                if (this.explicitMating == value)
                    return;

                Backup();
                this.explicitMating = value;
            }
        }
        #endregion

        #region CreatedInVersion
        /// <summary>Upgrades the CreatedInVersion property to the latest version.</summary>
        public void UpdateCreatedInVersionToLatest()
        {
            // Goes through the CreatedInVersion setter, so Backup runs only if the stored value
            // differs.
            this.CreatedInVersion = BuildVersion.MajorReleaseVersions.Release10SP1;
        }

        /// <summary>
        /// Stored as an int and cast to the enum on read; the cast accepts any int, including
        /// values the enum does not name.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return (BuildVersion.MajorReleaseVersions)this.createdInVersion;
            }
            protected set
            {
                if (this.createdInVersion == (int)value)
                    return;

                Backup();
                this.createdInVersion = (int)value;
            }
        }
        #endregion

        #region GuidingEdges
        /// <summary>
        /// Passed to the wrapper as a delegate, so the wrapper gets a way to read the field from a
        /// definition rather than the list itself.
        /// </summary>
        private static IList<IMoniker<INominalEdge>> GetGuidingEdgesMonikersList(SpotWeldDef def)
        {
            return def.guidingEdgesMonikersList;
        }
        /// <summary>
        /// The wrapper is created on first access and cached in versionedGuidingEdgesMonikersList;
        /// later calls return that same wrapper.
        /// </summary>
        public IList<IMoniker<INominalEdge>> GuidingEdgesMonikers
        {
            get
            {
                if (this.versionedGuidingEdgesMonikersList == null)
                    this.versionedGuidingEdgesMonikersList = new Definition.VersionedListFieldWrapper<IMoniker<INominalEdge>, SpotWeldDef>(this, new GetValue<SpotWeldDef, IList<IMoniker<INominalEdge>>>(GetGuidingEdgesMonikersList));
                return this.versionedGuidingEdgesMonikersList;
            }
        }

        #endregion

        #region MatingFaces
        private static IList<IMoniker<INominalFace>> GetMatingFacesMonikersList(SpotWeldDef def)
        {
            return def.matingFacesMonikersList;
        }
        /// <summary>
        /// Built and cached on first access in the same way as GuidingEdgesMonikers.
        /// </summary>
        public IList<IMoniker<INominalFace>> MatingFacesMonikers
        {
            get
            {
                if (this.versionedMatingFacesMonikersList == null)
                    this.versionedMatingFacesMonikersList = new Definition.VersionedListFieldWrapper<IMoniker<INominalFace>, SpotWeldDef>(this, new GetValue<SpotWeldDef, IList<IMoniker<INominalFace>>>(GetMatingFacesMonikersList));
                return this.versionedMatingFacesMonikersList;
            }
        }
        #endregion

        #region BaseFaces
        private static IList<IMoniker<INominalFace>> GetBaseFacesMonikersList(SpotWeldDef def)
        {
            return def.baseFacesMonikersList;
        }
        /// <summary>
        /// Built and cached on first access in the same way as GuidingEdgesMonikers.
        /// </summary>
        public IList<IMoniker<INominalFace>> BaseFacesMonikers
        {
            get
            {
                if (this.versionedBaseFacesMonikersList == null)
                    this.versionedBaseFacesMonikersList = new Definition.VersionedListFieldWrapper<IMoniker<INominalFace>, SpotWeldDef>(this, new GetValue<SpotWeldDef, IList<IMoniker<INominalFace>>>(GetBaseFacesMonikersList));
                return this.versionedBaseFacesMonikersList;
            }
        }
        #endregion

        #region StartOffset
        public double StartOffset
        {
            get
            {
                return this.startOffset;
            }
            set
            {
                // Backup runs on every assignment, even when the value is unchanged. This differs
                // from ExplicitMating and CreatedInVersion, and the same holds for the numeric
                // setters below.
                Backup();
                this.startOffset = value;
            }
        }
        #endregion

        #region EndOffset
        public double EndOffset
        {
            get
            {
                return this.endOffset;
            }
            set
            {
                Backup();
                this.endOffset = value;
            }
        }
        #endregion

        #region EdgeOffset
        public double EdgeOffset
        {
            get
            {
                return this.edgeOffset;
            }
            set
            {
                Backup();
                this.edgeOffset = value;
            }
        }
        #endregion

        #region Increment
        /// <summary>
        /// Nullable like NumberOfPoints; null is stored as given, with no check against the other
        /// spacing value.
        /// </summary>
        public double? Increment
        {
            get
            {
                return this.increment;
            }
            set
            {
                Backup();
                this.increment = value;
            }
        }
        #endregion

        #region NumberOfPoints
        public int? NumberOfPoints
        {
            get
            {
                return this.numberOfPoints;
            }
            set
            {
                Backup();
                this.numberOfPoints = value;
            }
        }
        #endregion

        #region SearchRange
        public double SearchRange
        {
            get
            {
                return this.searchRange;
            }
            set
            {
                Backup();
                this.searchRange = value;
            }
        }
        #endregion

        #region Private data

        /// <summary>
        /// Backing fields of the public properties. The versioned* fields only cache the wrappers
        /// returned by the moniker properties; the copy constructor does not take them over and
        /// GetObjectData does not write them.
        /// </summary>
        private double startOffset;
        private double endOffset;
        private double edgeOffset;
        private double? increment;
        private int? numberOfPoints;
        private int createdInVersion;
        private double searchRange;
        private bool? explicitMating;
        private IList<IMoniker<INominalEdge>> guidingEdgesMonikersList;
        private IList<IMoniker<INominalEdge>> versionedGuidingEdgesMonikersList;
        private IList<IMoniker<INominalFace>> matingFacesMonikersList;
        private IList<IMoniker<INominalFace>> versionedMatingFacesMonikersList;
        private IList<IMoniker<INominalFace>> baseFacesMonikersList;
        private IList<IMoniker<INominalFace>> versionedBaseFacesMonikersList;

        #region Hiding of properties from the UI

        /// <summary>
        /// These explicit IHasLayerDef members report no lock state, no line style and
        /// LineWeight.None, and ignore any assignment.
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

        OblaLio.LineStyleId IHasLayerDef.LineStyleId
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        OblaLio.LineWeight IHasLayerDef.LineWeight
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
        /// Unlike the other three members, LayerId passes both reads and writes through to the base
        /// definition.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get
            {
                return base.LayerId;
            }
            set
            {
                base.LayerId = value;
            }
        }


        #endregion
        #endregion
    }
}
