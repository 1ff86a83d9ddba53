namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;

    /// <summary>
    /// Class for managing different representations of a dimension
    /// </summary>
    [Serializable]
    public class DimensionPresentationDef : LayeredDefinitionWithUpdate, IDimensionPresentationDef, IHasLayerDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IDeserializationCallback, ISerializable, IDefinitionWithTrackedReferences
    {
        /// <summary>
        /// Gets the dimension presentations from the document that reference a certain PersistentId
        /// </summary>
        /// <param name="doc">The document to search in</param>
        /// <param name="persistentId">The persistent Id that is being referenced by a dimension, which is being presented</param>
        /// <returns>The matching dimension presentations</returns>
        private static IEnumerable<IDefinition> GetDimensionsWithRepresentation(IDocument doc, PersistentId persistentId)
        {
            // The search takes two passes because dimensions and presentations can appear in any
            // order in doc.Definitions. All matching dimension ids must be known before any
            // presentation can be tested.
            var dimensionPersistentIds = new List<PersistentId>();
            var dimensionPresentations = new List<IDimensionPresentationDef>();

            // iterate once over the document to get the dimensions and presentations
            foreach (IDefinition def in doc.Definitions)
            {
                var dimensionDef = def as IDimensionDef;
                if (dimensionDef != null)
                {
                    // Check the representation references - we're interested if one of the representations references
                    // the persistentId we've been passed in
                    var representationMoniker = dimensionDef.DimensionRepresentation as BasicMoniker;
                    // Only BasicMoniker representations carry an Id to compare, so other moniker
                    // kinds never match.
                    if (representationMoniker != null && representationMoniker.Id == persistentId)
                    {
                        dimensionPersistentIds.Add(dimensionDef.PersistentId);
                    }
                }
                else
                {
                    var presentationDef = def as IDimensionPresentationDef;
                    if (presentationDef != null)
                    {
                        dimensionPresentations.Add(presentationDef);
                    }
                }
            }

            // now iterate over the presentations to get the matching ones
            foreach (IDimensionPresentationDef presentation in dimensionPresentations)
            {
                var presentationMoniker = presentation.DimensionMoniker as BasicMoniker;
                foreach (PersistentId persistentDimensionId in dimensionPersistentIds)
                {
                    // Does this presentation point to a dimension that contains a reference to the persistentId we're
                    // looking for?
                    if (presentationMoniker != null && presentationMoniker.Id == persistentDimensionId)
                    {
                        // This is a presentation of a dimension with a reference of the id we want
                        yield return presentation;
                        // The break stops after the first matching dimension id, so each
                        // presentation is yielded at most once even when several ids match.
                        break;
                    }
                }
            }
        }

        #region ILayeredDef members

        /// <summary>
        /// A presentation has no layer line style. The getter always returns null and the setter
        /// ignores its value.
        /// </summary>
        LineStyleId IHasLayerDef.LineStyleId
        {
            get
            {
                return null;
            }
            set
            {
                // meaningless
            }
        }

        /// <summary>
        /// This forwards to OverrideLineWeight so that both interfaces share one field and one
        /// backup rule.
        /// </summary>
        LineWeight IHasLayerDef.LineWeight
        {
            get
            {
                return ((IHasLineWeightDef)this).OverrideLineWeight;
            }
            set
            {
                ((IHasLineWeightDef)this).OverrideLineWeight = value;
            }
        }

        LineWeight IHasLineWeightDef.OverrideLineWeight
        {
            get
            {
                return this.lineWeight;
            }
            set
            {
                // An unchanged value returns before Backup, so it adds no undo step.
                if (this.lineWeight.Equals(value))
                {
                    return;
                }

                this.Backup();
                this.lineWeight = value;
            }
        }

        /// <summary>
        /// Layer locking does not apply here. The getter always returns null and assignments are
        /// ignored.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get
            {
                return null;
            }
            set
            {
                // meaningless
            }
        }

        /// <summary>
        /// Gets or sets the visibility setting for the dimension itself, not the dimension instance,
        /// or presentation. Use this property only for creation or modification of the dimension.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get
            {
                return this.visible;
            }
            set
            {
                // Nullable comparison treats two nulls as equal, so assigning null over null does
                // nothing.
                if(value == this.visible)
                {
                    return;
                }

                this.Backup();
                this.visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the lock flag in the instruction set.
        /// This property should be used only during dimension creation and modification.
        /// </summary>
        bool? IHasLockingDef.OverrideLocking
        {
            // The getter always returns null and the setter discards its value.
            get
            {
                return null;
            }
            set
            {
                // Not supported
            }
        }

        /// <summary>
        /// Gets or sets the color setting for the dimension itself.  Use this setting only for
        /// creation or modification of the dimension.
        /// </summary>
        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get
            {
                return this.color;
            }
            set
            {
                // Nullable Color comparison skips the backup when the value is unchanged,
                // including when both are null.
                if(value == this.color)
                {
                    return;
                }

                this.Backup();
                this.color = value;
            }
        }

        #endregion // ILayeredDef members

        /// <summary>
        /// The constructor for the case where the presentation is orthogonal (and we are given views)
        /// </summary>
        public DimensionPresentationDef(IDefinition parent, IMoniker<IDimension> dimensionMoniker,
            IMoniker<IAnnotationView> startViewMoniker, IMoniker<IAnnotationView> endViewMoniker,
            LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine,
            bool? oneLeaderTerminator)
            : this(parent, dimensionMoniker, leaderTerminatorPosition, enforceDimensionLine, oneLeaderTerminator)
        {
            // View monikers are set only for orthogonal presentations. In the other constructor
            // they stay null, which Update accepts.
            this.startViewMoniker = startViewMoniker;
            this.endViewMoniker = endViewMoniker;
        }

        /// <summary>
        /// The constructor for the case where the presentation is non-orthogonal (no views)
        /// </summary>
        public DimensionPresentationDef(
            IDefinition parent,
            IMoniker<IDimension> dimensionMoniker,
            LeaderTerminatorPosition leaderTerminatorPosition,
            bool? enforceDimensionLine,
            bool? oneLeaderTerminator)
            :
            base(parent)
        {
            // A null dimension moniker throws here, although Update later tolerates a null
            // moniker.
            Argument.IsNotNull("dimensionMoniker", dimensionMoniker);

            // The arc length style defaults to Automatic, and a null chamfer style means no
            // chamfer display.
            this.arcLengthDimensionStyle = (ExtensibleEnum<ArcLengthDimensionDisplayType>)ArcLengthDimensionDisplayType.Automatic;
            this.chamferDimensionStyle = null;
            this.dimensionMoniker = dimensionMoniker;
            this.leaderTerminatorPosition = (ExtensibleEnum<LeaderTerminatorPosition>)leaderTerminatorPosition;
            this.enforceDimensionLine = enforceDimensionLine;
            this.oneLeaderTerminator = oneLeaderTerminator;

            // The table starts empty and non-null, so SetTextParents and the other table users can
            // enumerate it.
            this.localDataDictionary = new Dictionary<IMoniker<INote>, INoteLocalData>();

            // The new definition is registered for back-reference tracking. The flag passed by ref
            // records whether logging was set up.
            DefinitionBackReferenceManagerHelper.HandleCreated(this, ref this.backReferenceLoggingInitiated);
        }

        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="parent">Parent of the definition</param>
        /// <param name="other">Other definition being cloned</param>
        /// <param name="backup">Whether this is on part of a backup</param>
        protected DimensionPresentationDef(IDefinition parent, DimensionPresentationDef other, bool backup)
            : base(parent)
        {
            breakLineLocation = other.breakLineLocation;
            startForeshortenPresentationMoniker = other.startForeshortenPresentationMoniker;
            endForeshortenPresentationMoniker = other.endForeshortenPresentationMoniker;
            foreshortenedCenter = other.foreshortenedCenter;
            foreshortened = other.foreshortened;
            arcLengthDimensionStyle = other.arcLengthDimensionStyle;
            dimensionMoniker = other.dimensionMoniker;
            this.startViewMoniker = other.startViewMoniker;
            this.endViewMoniker = other.endViewMoniker;
            this.positionInstruction = other.positionInstruction;
            this.leaderTerminatorPosition = other.leaderTerminatorPosition;
            this.enforceDimensionLine = other.enforceDimensionLine;
            this.oneLeaderTerminator = other.oneLeaderTerminator;
            this.visible = other.visible;
            this.color = other.color;
            this.startExtensionLineOffset = other.startExtensionLineOffset;
            this.endExtensionLineOffset = other.endExtensionLineOffset;
            this.arrow1OverrideWidth = other.arrow1OverrideWidth;
            this.arrow1OverrideLength = other.arrow1OverrideLength;
            this.arrow2OverrideWidth = other.arrow2OverrideWidth;
            this.arrow2OverrideLength = other.arrow2OverrideLength;

            // Each copied entry gets its own NoteLocalData wrapper, so adding or removing entries
            // in one definition does not affect the other's table.
            if (this.localDataDictionary != null)
            {
                this.localDataDictionary.Clear();
            }
            if (other.localDataDictionary != null)
            {
                if(this.localDataDictionary == null)
                {
                    this.localDataDictionary = new Dictionary<IMoniker<INote>, INoteLocalData>();
                }

                foreach(KeyValuePair<IMoniker<INote>, INoteLocalData> kvp in other.localDataDictionary)
                {
                    INoteLocalData localData = kvp.Value;
                    // The frame and text passed in are the ones taken from the source entry.
                    this.localDataDictionary[kvp.Key] = new NoteLocalData(localData.EvaluatedFrame, localData.Text);
                }
            }

            this.noteScaleOverride = other.noteScaleOverride;
            this.startExtensionLineOffsetR2 = other.startExtensionLineOffsetR2;
            this.endExtensionLineOffsetR2 = other.endExtensionLineOffsetR2;

            this.decimalPlaces = other.decimalPlaces;
            this.largestDenominator = other.largestDenominator;

            this.lineWeight = other.lineWeight;

            this.arrow1Shape = other.arrow1Shape;
            this.arrow1FillStyle = other.arrow1FillStyle;
            this.arrow2Shape = other.arrow2Shape;
            this.arrow2FillStyle = other.arrow2FillStyle;

            if (this.startExtensionLineJogsList != null)
            {
                this.startExtensionLineJogsList.Clear();
            }
            if (this.endExtensionLineJogsList != null)
            {
                this.endExtensionLineJogsList.Clear();
            }

            // These lists are separate List instances, so later edits to one definition's jogs do
            // not appear in the other. Vector elements are copied into them.
            if (other.startExtensionLineJogsList != null)
            {
                if (this.startExtensionLineJogsList == null)
                {
                    this.startExtensionLineJogsList = new List<Vector>();
                }
                this.startExtensionLineJogsList.AddRange(other.startExtensionLineJogsList);
            }
            if (other.endExtensionLineJogsList != null)
            {
                if (this.endExtensionLineJogsList == null)
                {
                    this.endExtensionLineJogsList = new List<Vector>();
                }
                this.endExtensionLineJogsList.AddRange(other.endExtensionLineJogsList);
            }
            this.keepDimensionCurveAboveAllReferences = other.keepDimensionCurveAboveAllReferences;
            this.followBase = other.followBase;
            this.chamferDimensionStyle = other.chamferDimensionStyle;
            this.flipChamferDimension = other.flipChamferDimension;

            // The backup flag tells the back-reference helper whether this copy is an undo backup
            // or a real clone, which it treats differently.
            DefinitionBackReferenceManagerHelper.HandleCloneOrBackup(other.backReferenceLoggingInitiated, backup, out this.backReferenceLoggingInitiated);
        }

        private bool TryMakeImplicitNoteMoniker(IMoniker<INote> originalMoniker, out IMoniker<INote> implicitMoniker)
        {
            // With no document there is no implicit moniker, and the text stays without a parent.
            // SetTextParents runs again on DocumentChanged and IdChanged to catch it up.
            if (this.Document == null)
            {
                return TryGetHelper.Failed(out implicitMoniker);
            }
            implicitMoniker = MakeImplicitNoteMoniker(originalMoniker);
            return true;
        }

        private IMoniker<INote> MakeImplicitNoteMoniker(IMoniker<INote> originalMoniker)
        {
            return new ImplicitNoteMoniker<INote>(this, originalMoniker);
        }

        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="other">Other definition being cloned</param>
        /// <param name="backup">Whether this is one pat of a backup</param>
        protected DimensionPresentationDef(DimensionPresentationDef other, bool backup)
            : base(other)
        {
            breakLineLocation = other.breakLineLocation;
            startForeshortenPresentationMoniker = other.startForeshortenPresentationMoniker;
            endForeshortenPresentationMoniker = other.endForeshortenPresentationMoniker;
            foreshortenedCenter = other.foreshortenedCenter;
            foreshortened = other.foreshortened;
            arcLengthDimensionStyle = other.arcLengthDimensionStyle;
            dimensionMoniker = other.dimensionMoniker;
            this.startViewMoniker = other.startViewMoniker;
            this.endViewMoniker = other.endViewMoniker;
            this.positionInstruction = other.positionInstruction;
            this.leaderTerminatorPosition = other.leaderTerminatorPosition;
            this.enforceDimensionLine = other.enforceDimensionLine;
            this.oneLeaderTerminator = other.oneLeaderTerminator;
            this.visible = other.visible;
            this.color = other.color;
            this.startExtensionLineOffset = other.startExtensionLineOffset;
            this.endExtensionLineOffset = other.endExtensionLineOffset;
            this.arrow1OverrideWidth = other.arrow1OverrideWidth;
            this.arrow1OverrideLength = other.arrow1OverrideLength;
            this.arrow2OverrideWidth = other.arrow2OverrideWidth;
            this.arrow2OverrideLength = other.arrow2OverrideLength;

            if (this.localDataDictionary != null)
            {
                this.localDataDictionary.Clear();
            }
            if (other.localDataDictionary != null)
            {
                if(this.localDataDictionary == null)
                {
                    this.localDataDictionary = new Dictionary<IMoniker<INote>, INoteLocalData>();
                }

                foreach(KeyValuePair<IMoniker<INote>, INoteLocalData> kvp in other.localDataDictionary)
                {
                    INoteLocalData localData = kvp.Value;
                    this.localDataDictionary[kvp.Key] = new NoteLocalData(localData.EvaluatedFrame, localData.Text);
                }
            }


            this.noteScaleOverride = other.noteScaleOverride;
            this.startExtensionLineOffsetR2 = other.startExtensionLineOffsetR2;
            this.endExtensionLineOffsetR2 = other.endExtensionLineOffsetR2;

            this.decimalPlaces = other.decimalPlaces;
            this.largestDenominator = other.largestDenominator;

            this.lineWeight = other.lineWeight;

            this.arrow1Shape = other.arrow1Shape;
            this.arrow1FillStyle = other.arrow1FillStyle;
            this.arrow2Shape = other.arrow2Shape;
            this.arrow2FillStyle = other.arrow2FillStyle;

            if (this.startExtensionLineJogsList != null)
            {
                this.startExtensionLineJogsList.Clear();
            }
            if (this.endExtensionLineJogsList != null)
            {
                this.endExtensionLineJogsList.Clear();
            }

            if (other.startExtensionLineJogsList != null)
            {
                if (this.startExtensionLineJogsList == null)
                {
                    this.startExtensionLineJogsList = new List<Vector>();
                }
                this.startExtensionLineJogsList.AddRange(other.startExtensionLineJogsList);
            }
            if (other.endExtensionLineJogsList != null)
            {
                if (this.endExtensionLineJogsList == null)
                {
                    this.endExtensionLineJogsList = new List<Vector>();
                }
                this.endExtensionLineJogsList.AddRange(other.endExtensionLineJogsList);
            }
            this.keepDimensionCurveAboveAllReferences = other.keepDimensionCurveAboveAllReferences;
            this.followBase = other.followBase;
            this.chamferDimensionStyle = other.chamferDimensionStyle;
            this.flipChamferDimension = other.flipChamferDimension;

            DefinitionBackReferenceManagerHelper.HandleCloneOrBackup(other.backReferenceLoggingInitiated, backup, out this.backReferenceLoggingInitiated);
        }

        /// <summary>
        /// Sets this presentation as the parent of all the texts in the local data
        /// </summary>
        private void SetTextParents()
        {
            foreach (KeyValuePair<IMoniker<INote>, INoteLocalData> kvp in this.localDataDictionary)
            {
                IMoniker<INote> parentMoniker;
                if (this.TryMakeImplicitNoteMoniker(kvp.Key, out parentMoniker))
                {
                    kvp.Value.SetParentData(this, parentMoniker);
                }
            }
        }

        #region IDeserializationCallback members

        /// <summary>
        /// To be called once the entire document has been deserialized
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        public void OnDeserialization(object sender)
        {
            // This stays null when the document has no saved version, and the texts then receive
            // null.
            BuildVersion.MajorReleaseVersions? savedVersion = null;
            int version;
            if (OblaLio.Document.TryGetSavedVersion(this.Document, out version))
            {
                savedVersion = (BuildVersion.MajorReleaseVersions)version;

                // A saved version of 0 means the R2 offsets were read back as 0.0 rather than
                // absent. Resetting them to null makes IsR1StartExtensionOffsetActive and
                // IsR1EndExtensionOffsetActive report the R1 offsets as active again.
                if (version == 0)
                {
                    // Need to get rid of these values - they will have been set to 0.0 since when they didn't exist,
                    // so we get burned otherwise
                    startExtensionLineOffsetR2 = null;
                    endExtensionLineOffsetR2 = null;
                }
            }

            // Parents must be assigned before the texts are laid out below, because each text is
            // told about this definition and may rely on its parent data.
            this.SetTextParents();

            // Layout all the text so it's up to date
            foreach (KeyValuePair<IMoniker<INote>, INoteLocalData> kvp in this.localDataDictionary)
            {
                if (kvp.Value.Text != null)
                {
                    kvp.Value.Text.OnDefinitionDeserialization(this, savedVersion);
                }
            }
        }

        #endregion

        #region IEvaluatedModel members

        /// <summary>
        /// Evaluate the definition
        /// </summary>
        /// <param name="context">The evaluation context</param>
        /// <returns>The evaluation result</returns>
        public IDimensionPresentation GetEvaluation(IEvalContext context)
        {
            return (IDimensionPresentation)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates an evaluation for this definition
        /// </summary>
        /// <param name="context">The evaluation context</param>
        /// <returns>Th eevaluation result</returns>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DimensionPresentation(context, this);
        }

        #endregion

        #region IDefinition members

        /// <summary>
        /// Clones the dimension definition
        /// </summary>
        /// <returns>The cloned definition</returns>
        public override IDefinition Clone()
        {
            // A clone passes false and a backup passes true, which the back-reference helper uses
            // to tell them apart.
            return new DimensionPresentationDef(this, false);
        }

        /// <summary>
        /// Creates a backup copy of the dimension definition to be used by the undo system to undo changes
        /// </summary>
        protected internal override Definition CreateBackup()
        {
            return new DimensionPresentationDef(this, true);
        }

        /// <summary>
        /// Registers with the DimensionRepresentationDef event - that's our way of knowing that dimension instances
        /// can link to this presentation via dynamic instructions
        /// </summary>
        static DimensionPresentationDef()
        {
            // The static constructor runs once, before the type is first used, and hooks this
            // type's search into DimensionRepresentationDef. Without it, representation changes
            // would not find the presentations that depend on them.
            DimensionRepresentationDef.GetDimensionsWithRepresentation +=
                new DimensionRepresentationDef.GetDimensionsWithRepresentationDelegate(
                    GetDimensionsWithRepresentation);
        }

        /// <summary>
        /// Create a dimension definition update worker for a document teplate
        /// </summary>
        /// <returns>The created worker</returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // This uses the default worker without a post-update step.
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// The definition update worker key
        /// </summary>
        protected static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Gets the key for the definition update worker for this definition
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return DimensionPresentationDef.definitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// Updates this definition if it's isn't up to date
        /// </summary>
        public override bool Update()
        {
            if(!base.Update())
            {
                return false;
            }

            // It's ok to have a null moniker
            if (this.dimensionMoniker == null)
            {
                return true;
            }

            // An unresolvable dimension or view reference makes Update return false. A null
            // dimension moniker, handled above, counts as up to date.
            if (!this.dimensionMoniker.IsResolvable(this.Document, this))
            {
                return false;
            }

            if (this.startViewMoniker != null
                && !this.startViewMoniker.IsResolvable(this.Document, this))
            {
                return false;
            }
            if (this.endViewMoniker != null
                && !this.endViewMoniker.IsResolvable(this.Document, this))
            {
                return false;
            }

            // Notes are resolved against the dimension's document. That may be another document
            // reached through InterDocRelationship, falling back to this definition's document.
            var interDocRelationship = this.dimensionMoniker.InterDocRelationship;
            IDocument dimensionMonikerDoc;
            if (interDocRelationship != null && interDocRelationship.TargetDocument != null)
            {
                dimensionMonikerDoc = interDocRelationship.TargetDocument;
            }
            else
            {
                dimensionMonikerDoc = this.Document;
            }
            if (dimensionMonikerDoc != null)
            {
                // Pruning happens only when the document is complete, so notes whose targets have
                // not been loaded yet are not dropped from a partly loaded document.
                if (dimensionMonikerDoc.IsComplete)
                {
                    // Since the dimension may be in another document, remove any dependencies on elements
                    // in that document that don't resolve - this prevents updating a dimension
                    // that changes the dimension (setting the edited flag) every time
                    LazyList<IMoniker<INote>> invalids = new LazyList<IMoniker<INote>>();
                    {
                        // The versioned table is used so that removals go through the backup path
                        // and can be undone.
                        IDictionary<IMoniker<INote>, INoteLocalData> localDataTable = this.VersionedLocalDataTable;
                        foreach (IMoniker<INote> monikerA in localDataTable.Keys)
                        {
                            if (!monikerA.IsResolvable(dimensionMonikerDoc, this))
                            {
                                invalids.Add(monikerA);
                            }
                        }
                        if (invalids.Count > 0)
                        {
                            foreach (var invalid in invalids)
                            {
                                localDataTable.Remove(invalid);
                            }
                        }
                    }

                }
            }

            // An unresolvable foreshorten reference is cleared through the property, which backs
            // it up, instead of failing the update. The dimension and view monikers do fail the
            // update.
            if(this.startForeshortenPresentationMoniker != null
                && !this.startForeshortenPresentationMoniker.IsResolvable(this.Document, this))
            {
                this.StartForeshortenPresentationMoniker = null;
            }
            if(this.endForeshortenPresentationMoniker != null
                && !this.endForeshortenPresentationMoniker.IsResolvable(this.Document, this))
            {
                this.EndForeshortenPresentationMoniker = null;
            }

            return true;
        }

        #endregion

        #region IDefinitionWithTrackedReferences members

        /// <summary>
        /// Gets the monikers that we need to track
        /// </summary>
        /// <returns>The monikers</returns>
        public System.Collections.Generic.ICollection<TrackedReference> GetTrackedReferences()
        {
            LazyList<TrackedReference> references = new LazyList<TrackedReference>();

            // Only a BasicMoniker is tracked. Any other moniker kind yields an empty collection.
            var basicMoniker = this.DimensionMoniker as BasicMoniker;
            if (basicMoniker != null)
            {
                references.Add(TrackedReference.Create<PresentationToDimensionReferenceType>(basicMoniker));
            }

            return references.List;
        }

        #endregion

        /// <summary>
        /// Callback to fix the parents of moniker dictionaries
        /// </summary>
        /// <param name="oldId">The old Id</param>
        /// <param name="newId">The new Id</param>
        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            // The base runs first so the new Id is in place before the implicit note monikers are
            // rebuilt from this definition.
            base.IdChanged(oldId, newId);

            this.SetTextParents();

            DefinitionBackReferenceManagerHelper.HandleIdChanged(this, oldId, newId, ref this.backReferenceLoggingInitiated);
        }

        /// <summary>
        /// Adjusts object's Id numbers
        /// </summary>
        /// <param name="convertOldIdToNewId">Converter to update Id numbers</param>
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            // Back references are handled before the base converts the ids.
            DefinitionBackReferenceManagerHelper.HandleAdjustObjectIds(this, ref this.backReferenceLoggingInitiated);

            base.AdjustObjectIds(convertOldIdToNewId);
        }

        /// <summary>
        /// Remove any unmanaged data (note that GetEvaluation() call will fail after this)
        /// </summary>
        protected internal override void DeleteUnmanagedData()
        {
            base.DeleteUnmanagedData();

            // Tracking stops after the base has removed its unmanaged data. GetEvaluation fails
            // from this point on.
            DefinitionBackReferenceManager.StopTrackingReferences(this.Document, this.Id);
        } // DeleteUnmanagedData

        /// <summary>
        /// Called when the definition moves to another document; resets the text parents and
        /// updates the back reference tracking
        /// </summary>
        /// <param name="oldDoc">The previous document</param>
        /// <param name="newDoc">The new document</param>
        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            // The base runs first so that Document refers to the new document before the text
            // parents are rebuilt.
            base.DocumentChanged(oldDoc, newDoc);

            this.SetTextParents();

            DefinitionBackReferenceManagerHelper.HandleDocumentChanged(this, oldDoc, newDoc, ref this.backReferenceLoggingInitiated);
        }

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        /// <param name="proxy">Object to call back to deserialize data</param>
        protected internal DimensionPresentationDef(IDeserializationProxy proxy) : base(proxy)
        { }

        /// <summary>
        /// Gets data for serialization
        /// </summary>
        /// <param name="info">Data to serialize</param>
        /// <param name="context">Serialization context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A presentation with no NoteDef children is saved under an older serialization
            // version so that the older release can read the file.
            if (GetChildren<NoteDef>().Count < 1)
            {
                // Set our serialization version to 2018.3 if we have no Texts - this allows us to
                // fix dimensions in 2018.3 that were modified in 2018.4, but then saved w/ the same ID as a
                // 2018.3 dimension and the NotePropertiesDef.  Using a version setting of 2018.3 for that case
                // allows the 2018.3 product to recognize the file.
                SetSuspendBefore(BuildVersion.MajorReleaseVersions.OblaLio_2018_3);
            }

            base.GetObjectData(info, context);
            info.AddValue("dimensionMoniker", this.dimensionMoniker);
            info.AddValue("startViewMoniker", this.startViewMoniker);
            info.AddValue("endViewMoniker", this.endViewMoniker);
            info.AddValue("positionInstruction", this.positionInstruction);
            info.AddValue("leaderTerminatorPosition", this.leaderTerminatorPosition);
            info.AddValue("enforceDimensionLine", this.enforceDimensionLine);
            info.AddValue("oneLeaderTerminator", this.oneLeaderTerminator);
            info.AddValue("visible", this.visible);
            info.AddValue("color", this.color);
            info.AddValue("startExtensionLineOffset", this.startExtensionLineOffset);
            info.AddValue("endExtensionLineOffset", this.endExtensionLineOffset);
            // The shared names hold the first terminator's values. On load, they are used only when
            // no per-terminator value was stored.
            info.AddValue("arrowOverrideLength", this.arrow1OverrideLength);
            info.AddValue("arrowOverrideWidth", this.arrow1OverrideWidth);

            if (this.localDataDictionary != null)
            {
                info.AddValue("localDataDictionary", CollectionHelper.ToArray(this.localDataDictionary));
            }
            info.AddValue("noteScaleOverride", this.noteScaleOverride);
            info.AddValue("startExtensionLineOffsetR2", this.startExtensionLineOffsetR2);
            info.AddValue("endExtensionLineOffsetR2", this.endExtensionLineOffsetR2);

            info.AddValue("decimalPlaces", this.decimalPlaces);
            info.AddValue("largestDenominator", this.largestDenominator);

            info.AddValue("lineWeight", this.lineWeight);

            info.AddValue("arrow1OverrideLength", this.arrow1OverrideLength);
            info.AddValue("arrow1OverrideWidth", this.arrow1OverrideWidth);
            info.AddValue("arrow2OverrideLength", this.arrow2OverrideLength);
            info.AddValue("arrow2OverrideWidth", this.arrow2OverrideWidth);

            info.AddValue("arrow1Shape", this.arrow1Shape);
            info.AddValue("arrow1FillStyle", this.arrow1FillStyle);
            info.AddValue("arrow2Shape", this.arrow2Shape);
            info.AddValue("arrow2FillStyle", this.arrow2FillStyle);

            info.AddValue("startExtensionLineJogsList", this.startExtensionLineJogsList.ToArray());
            info.AddValue("endExtensionLineJogsList", this.endExtensionLineJogsList.ToArray());
            info.AddValue("keepDimensionCurveAboveAllReferences", this.keepDimensionCurveAboveAllReferences);
            info.AddValue("followBase", this.followBase);
            info.AddValue("arcLengthDimensionStyle", this.arcLengthDimensionStyle);
            info.AddValue("foreshortened", this.foreshortened);
            info.AddValue("foreshortenedCenter", this.foreshortenedCenter);
            info.AddValue("startForeshortenPresentationMoniker", this.startForeshortenPresentationMoniker);
            info.AddValue("endForeshortenPresentationMoniker", this.endForeshortenPresentationMoniker);
            info.AddValue("breakLineLocation", this.breakLineLocation);
            info.AddValue("flipChamferDimension", this.flipChamferDimension);

            // Loading goes through DimensionPresentationDef_v1, whose fields are copied back by
            // SetObjectData. Field names written here must match that type.
            DeserializationProxy.SetType(info, typeof(DimensionPresentationDef_v1));
        }

        internal void SetObjectData(DimensionPresentationDef_v1 data)
        {
            this.dimensionMoniker = data.dimensionMoniker;
            this.startViewMoniker = data.startViewMoniker;
            this.endViewMoniker = data.endViewMoniker;
            this.positionInstruction = data.positionInstruction;
            this.leaderTerminatorPosition = data.leaderTerminatorPosition;
            this.enforceDimensionLine = data.enforceDimensionLine;
            this.oneLeaderTerminator = data.oneLeaderTerminator;
            this.visible = data.visible;
            this.color = data.color;
            this.startExtensionLineOffset = data.startExtensionLineOffset;
            this.endExtensionLineOffset = data.endExtensionLineOffset;

            // A single shared arrow length, from data without per-terminator lengths, is applied to
            // both terminators. Otherwise the per-terminator lengths are used.
            if(data.arrowOverrideLength != null && data.arrow1OverrideLength == null && data.arrow2OverrideLength == null)
            {
                this.arrow1OverrideLength = data.arrowOverrideLength;
                this.arrow2OverrideLength = data.arrowOverrideLength;
            }
            else
            {
                this.arrow1OverrideLength = data.arrow1OverrideLength;
                this.arrow2OverrideLength = data.arrow2OverrideLength;
            }

            // The same rule applies to width.
            if(data.arrowOverrideWidth != null && data.arrow1OverrideWidth == null && data.arrow2OverrideWidth == null)
            {
                this.arrow1OverrideWidth = data.arrowOverrideWidth;
                this.arrow2OverrideWidth = data.arrowOverrideWidth;
            }
            else
            {
                this.arrow1OverrideWidth = data.arrow1OverrideWidth;
                this.arrow2OverrideWidth = data.arrow2OverrideWidth;
            }

            // The table is always rebuilt non-null, even when the saved data held no entries. Add
            // throws if the saved entries repeat a key.
            this.localDataDictionary = new Dictionary<IMoniker<INote>, INoteLocalData>();
            if (data.localDataDictionary != null)
            {
                foreach(KeyValuePair<IMoniker<INote>, INoteLocalData> kvp in data.localDataDictionary)
                {
                    this.localDataDictionary.Add(kvp);
                }
            }
            this.noteScaleOverride = data.noteScaleOverride;
            // A stored scale below Accuracy.DoubleAccuracy, including 0.0 from data that never
            // held this field, becomes 1.0. Text is therefore never laid out at zero or near-zero
            // scale after loading.
            if (this.noteScaleOverride < Accuracy.DoubleAccuracy)
            {
                this.noteScaleOverride = 1.0;
            }
            this.startExtensionLineOffsetR2 = data.startExtensionLineOffsetR2;
            this.endExtensionLineOffsetR2 = data.endExtensionLineOffsetR2;

            this.decimalPlaces = data.decimalPlaces;
            this.largestDenominator = data.largestDenominator;

            this.lineWeight = data.lineWeight;

            this.arrow1Shape = data.arrow1Shape;
            this.arrow1FillStyle = data.arrow1FillStyle;
            this.arrow2Shape = data.arrow2Shape;
            this.arrow2FillStyle = data.arrow2FillStyle;

            // The entries are appended to the lists created by the field initializers.
            this.startExtensionLineJogsList.AddRange(data.startExtensionLineJogsList);
            this.endExtensionLineJogsList.AddRange(data.endExtensionLineJogsList);
            this.keepDimensionCurveAboveAllReferences = data.keepDimensionCurveAboveAllReferences;
            this.followBase = data.followBase;

            this.arcLengthDimensionStyle = data.arcLengthDimensionStyle;
            this.foreshortened = data.foreshortened;
            this.foreshortenedCenter = data.foreshortenedCenter;
            this.startForeshortenPresentationMoniker = data.startForeshortenPresentationMoniker;
            this.endForeshortenPresentationMoniker = data.endForeshortenPresentationMoniker;
            this.breakLineLocation = data.breakLineLocation;
            this.flipChamferDimension = data.flipChamferDimension;
        }

        /// <summary>
        /// Clone and optionally remap
        /// </summary>
        /// <param name="mapping">Identity remapping to use for cloned definition</param>
        public System.Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }

        #region DimensionPresentation Properties

        /// <summary>
        /// Gets or sets the location along the dimension line where the line breaks for foreshortening
        /// </summary>
        public double BreakLineLocation
        {
            get
            {
                // The returned value is clamped to the range 0 to 1. For example, a stored 1.3
                // reads as 1.0 and a stored -0.2 reads as 0.0.
                if (this.breakLineLocation < 0)
                {
                    return 0.0;
                }
                else if (this.breakLineLocation > 1)
                {
                    return 1.0;
                }
                return this.breakLineLocation;
            }
            set
            {
                // Values are stored clamped to the range 0 to 1 after a backup. For example,
                // setting 1.7 stores 1.0.
                if(value != this.breakLineLocation)
                {
                    this.Backup();
                    if (value < 0)
                    {
                        this.breakLineLocation = 0.0;
                    }
                    else if (value > 1)
                    {
                        this.breakLineLocation = 1.0;
                    }
                    else
                    {
                        this.breakLineLocation = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the moniker to the presentation for the first foreshortened piece
        /// </summary>
        public IMoniker<IDimensionPresentation> StartForeshortenPresentationMoniker
        {
            get
            {
                return this.startForeshortenPresentationMoniker;
            }
            set
            {
                // This always backs up, even when the same moniker is assigned again.
                this.Backup();
                this.startForeshortenPresentationMoniker = value;
            }
        }

        /// <summary>
        /// Gets or sets the moniker to the presentation for the second foreshortened piece
        /// </summary>
        public IMoniker<IDimensionPresentation> EndForeshortenPresentationMoniker
        {
            get
            {
                return this.endForeshortenPresentationMoniker;
            }
            set
            {
                this.Backup();
                this.endForeshortenPresentationMoniker = value;
            }
        }

        /// <summary>
        /// Gets or sets the location where we need to place the foreshortened
        /// center indicator
        /// </summary>
        public Vector? ForeshortenedCenter
        {
            get
            {
                return this.foreshortenedCenter;
            }
            set
            {
                // This always backs up, even when the value is unchanged.
                this.Backup();
                this.foreshortenedCenter = value;
            }
        }

        /// <summary>
        /// Indicates whether this dimension should be foreshortened
        /// </summary>
        public bool Foreshortened
        {
            get
            {
                return this.foreshortened;
            }
            set
            {
                if(value != this.foreshortened)
                {
                    this.Backup();
                    this.foreshortened = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether to use the flipped chamfer dimension style
        /// </summary>
        public bool FlipChamferDimension
        {
            get
            {
                return this.flipChamferDimension;
            }
            set
            {
                if (value != this.flipChamferDimension)
                {
                    this.Backup();
                    this.flipChamferDimension = value;
                }
            }
        }

        /// <summary>
        /// Indicates if and how to display this dimension as chamfer dimension
        /// </summary>
        public ChamferDimensionType? ChamferDimensionStyle
        {
            get
            {
                return (ChamferDimensionType?)this.chamferDimensionStyle;
            }
            set
            {
                // The value is converted to the stored ExtensibleEnum form so the comparison
                // matches what is stored. Null is a valid value and means no chamfer style.
                if ((ExtensibleEnum<ChamferDimensionType>?)value != this.chamferDimensionStyle)
                {
                    this.Backup();
                    this.chamferDimensionStyle = (ExtensibleEnum<ChamferDimensionType>?)value;
                }
            }
        }

        /// <summary>
        /// Gets or sets how to display this dimension as arc length dimension
        /// </summary>
        public ArcLengthDimensionDisplayType ArcLengthStyle
        {
            get
            {
                return (ArcLengthDimensionDisplayType)this.arcLengthDimensionStyle;
            }
            set
            {
                // The value is compared in its stored ExtensibleEnum form. An unchanged value
                // causes no backup.
                if ((ExtensibleEnum<ArcLengthDimensionDisplayType>)value != this.arcLengthDimensionStyle)
                {
                    this.Backup();
                    this.arcLengthDimensionStyle = (ExtensibleEnum<ArcLengthDimensionDisplayType>)value;
                }
            }
        }

        /// <summary>
        /// Indicates whether dimension shows it's magnitude as computed by default, or leaves it blank following a base.
        /// </summary>
        public bool? FollowBase
        {
            get
            {
                return this.followBase;
            }
            set
            {
                if (value != this.followBase)
                {
                    this.Backup();
                    this.followBase = value;
                }
            }
        }

        // Workaround for the inability to specify the string localDataDictionary below
        private static IDictionary<IMoniker<INote>, INoteLocalData> GetLocalDataDictionary(DimensionPresentationDef def)
        {
            // This static accessor lets the versioned and unversioned wrappers reach the private
            // field.
            return def.localDataDictionary;
        }

        /// <summary>
        /// Gets and enum for all the texts contained in this dimension presentation
        /// </summary>
        public IEnumerable<IText> Texts
        {
            get
            {
                // A text may be null when an entry has no text, and callers must allow for this.
                foreach(INoteLocalData localData in this.VersionedLocalDataTable.Values)
                {
                    yield return localData.Text;
                }
            }
        }

        // Dictionary that makes sure that the text gets put in with the appropriate parent
        private class ParentCheckDictionary : ConvertingDictionary<IMoniker<INote>, INoteLocalData, IMoniker<INote>, INoteLocalData>
        {
            private readonly DimensionPresentationDef parent;

            public ParentCheckDictionary(DimensionPresentationDef parent, IDictionary<IMoniker<INote>, INoteLocalData> parentDict)
                :
                base(parentDict)
            {
                this.parent = parent;
            }

            /// <summary>
            /// Keys map one to one in both directions.
            /// </summary>
            protected override IMoniker<INote> GetOutputKey(IMoniker<INote> inputKey)
            {
                return inputKey;
            }

            protected override IMoniker<INote> GetInputKey(IMoniker<INote> outputKey)
            {
                return outputKey;
            }

            /// <summary>
            /// Reading a value assigns this presentation as parent of any text not yet initialized,
            /// so texts added without a parent are fixed the first time they are read. Keys and
            /// values pass through unchanged.
            /// </summary>
            protected override INoteLocalData GetOutputValue(IMoniker<INote> inputKey, INoteLocalData inputValue)
            {
                if (inputValue != null && inputKey != null)
                {
                    IText text = inputValue.Text;
                    if (text != null
                        && !text.ParentInitialized)
                    {
                        IMoniker<INote> parentMoniker;
                        if (this.parent.TryMakeImplicitNoteMoniker(inputKey, out parentMoniker))
                        {
                            inputValue.SetParentData(this.parent, parentMoniker);
                        }
                    }
                }

                return inputValue;
            }

            protected override INoteLocalData GetInputValue(IMoniker<INote> inputKey, INoteLocalData outputValue)
            {
                return outputValue;
            }
        }

        // Whether to keep the reference to the dimension in the foreshorten gap or above all references
        public bool KeepDimensionCurveAboveAllReferences
        {
            get
            {
                return this.keepDimensionCurveAboveAllReferences;
            }
            set
            {
                if (value != this.keepDimensionCurveAboveAllReferences)
                {
                    this.Backup();
                    this.keepDimensionCurveAboveAllReferences = value;
                }
            }
        }

        /// <summary>
        /// List of points for extension line jogs - note this replaces existing points when set
        /// </summary>
        public Vector[] StartExtensionLineJogArray
        {
            get
            {
                // The getter returns a copy, so changing the returned array does not change the
                // stored jogs.
                return this.startExtensionLineJogsList.ToArray();
            }
            set
            {
                // The setter backs up before clearing, so undo restores the previous jogs.
                this.Backup();
                this.startExtensionLineJogsList.Clear();

                if (value != null && value.Length != 0)
                {
                    // The first jog always has its X forced to 0.0 and keeps its Y and Z. This is
                    // written back into the caller's array, so the caller sees its own first
                    // element changed. A null or empty array just leaves the list cleared.
                    value[0] = new Vector(0.0, value[0].Y, value[0].Z);
                    this.startExtensionLineJogsList.AddRange(value);
                }
            }
        }

        /// <summary>
        /// List of points for extension line jogs - note this replaces existing points when set
        /// </summary>
        public Vector[] EndExtensionLineJogArray
        {
            get
            {
                // The getter returns a copy of the stored end jogs.
                return this.endExtensionLineJogsList.ToArray();
            }
            set
            {
                this.Backup();
                this.endExtensionLineJogsList.Clear();

                if (value != null && value.Length != 0)
                {
                    // As with the start jogs, the first jog's X is forced to 0.0 in the caller's
                    // own array before the points are stored. A null or empty array leaves the
                    // list empty.
                    value[0] = new Vector(0.0, value[0].Y, value[0].Z);
                    this.endExtensionLineJogsList.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Shape of the first leader terminator
        /// </summary>
        public LeaderTerminatorShape? Arrow1Shape
        {
            get
            {
                return (LeaderTerminatorShape?)this.arrow1Shape;
            }
            set
            {
                // The comparison is made in stored form, and null means no shape override.
                if ((ExtensibleEnum<LeaderTerminatorShape>?)value != this.arrow1Shape)
                {
                    this.Backup();
                    this.arrow1Shape = (ExtensibleEnum<LeaderTerminatorShape>?)value;
                }
            }
        }

        /// <summary>
        /// Shape of the second leader terminator
        /// </summary>
        public LeaderTerminatorShape? Arrow2Shape
        {
            get
            {
                return (LeaderTerminatorShape?)this.arrow2Shape;
            }
            set
            {
                if ((ExtensibleEnum<LeaderTerminatorShape>?)value != this.arrow2Shape)
                {
                    this.Backup();
                    this.arrow2Shape = (ExtensibleEnum<LeaderTerminatorShape>?)value;
                }
            }
        }

        /// <summary>
        /// Fill style of the first leader terminator
        /// </summary>
        public LeaderTerminatorFillStyle? Arrow1FillStyle
        {
            get
            {
                return (LeaderTerminatorFillStyle?)this.arrow1FillStyle;
            }
            set
            {
                if ((ExtensibleEnum<LeaderTerminatorFillStyle>?)value != this.arrow1FillStyle)
                {
                    this.Backup();
                    this.arrow1FillStyle = (ExtensibleEnum<LeaderTerminatorFillStyle>?)value;
                }
            }
        }

        /// <summary>
        /// Fill style of the fsecond leader terminator
        /// </summary>
        public LeaderTerminatorFillStyle? Arrow2FillStyle
        {
            get
            {
                return (LeaderTerminatorFillStyle?)this.arrow2FillStyle;
            }
            set
            {
                if ((ExtensibleEnum<LeaderTerminatorFillStyle>?)value != this.arrow2FillStyle)
                {
                    this.Backup();
                    this.arrow2FillStyle = (ExtensibleEnum<LeaderTerminatorFillStyle>?)value;
                }
            }
        }

        /// <summary>
        /// The scale override
        /// </summary>
        public double NoteScaleOverride
        {
            get
            {
                return this.noteScaleOverride;
            }
            set
            {
                // Equality is tested with tolerance, so changes smaller than the accuracy neither
                // back up nor change the stored value.
                if (Accuracy.EqualDoubles(this.noteScaleOverride, value))
                {
                    return;
                }

                // The validity check comes after the equality check, so assigning the current
                // value never throws. An invalid new value throws before any backup is taken.
                if (!ScaleHelper.IsValidScale(value))
                {
                    throw CommandException.Create(ScaleHelper.GetInvalidScaleFormatErrorMessage(value));
                }

                this.Backup();
                this.noteScaleOverride = value;
            }
        }

        /// <summary>
        /// Gets or sets the length override for the first leader terminator
        /// </summary>
        public double? Arrow1OverrideLength
        {
            get
            {
                return this.arrow1OverrideLength;
            }
            set
            {
                if (value != this.arrow1OverrideLength)
                {
                    this.Backup();
                    this.arrow1OverrideLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width override for the first leader terminator
        /// </summary>
        public double? Arrow1OverrideWidth
        {
            get
            {
                return this.arrow1OverrideWidth;
            }
            set
            {
                if (value != this.arrow1OverrideWidth)
                {
                    this.Backup();
                    this.arrow1OverrideWidth = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the length override for the second leader terminator
        /// </summary>
        public double? Arrow2OverrideLength
        {
            get
            {
                return this.arrow2OverrideLength;
            }
            set
            {
                if (value != this.arrow2OverrideLength)
                {
                    this.Backup();
                    this.arrow2OverrideLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width override for the second leader terminator
        /// </summary>
        public double? Arrow2OverrideWidth
        {
            get
            {
                return this.arrow2OverrideWidth;
            }
            set
            {
                if (value != this.arrow2OverrideWidth)
                {
                    this.Backup();
                    this.arrow2OverrideWidth = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the overridden decimal places
        /// </summary>
        public int? DecimalPlaces
        {
            get
            {
                return this.decimalPlaces;
            }
            set
            {
                if (value != this.decimalPlaces)
                {
                    this.Backup();
                    this.decimalPlaces = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the largest denominator
        /// </summary>
        public int? LargestDenominator
        {
            get
            {
                return this.largestDenominator;
            }
            set
            {
                if (value != this.largestDenominator)
                {
                    this.Backup();
                    this.largestDenominator = value;
                }
            }
        }

        /// <summary>
        /// Gets local data that allows association of text with this dimension presentation
        /// </summary>
        public IDictionary<IMoniker<INote>, INoteLocalData> VersionedLocalDataTable
        {
            get
            {
                // The wrappers are created once and cached. The versioned one backs up before
                // changes, while the unversioned one lets callers that have already backed up edit
                // without a second backup.
                if(this.versionedDict == null)
                {
                    this.versionedDict =
                        new VersionedDictionaryFieldWrapper<IMoniker<INote>, INoteLocalData, DimensionPresentationDef>(
                            this, GetLocalDataDictionary);
                }
                return this.versionedDict;
            }
        }

        /// <summary>
        /// Returns the local data dictionary, withouth the ability to back up. This is useful
        /// for cases where we need a backup prior to changing data in the table.
        /// </summary>
        public IDictionary<IMoniker<INote>, INoteLocalData> UnversionedLocalDataTable
        {
            get
            {
                if(this.unversionedDict == null)
                {
                    this.unversionedDict =
                        new UnversionedDictionaryFieldWrapper<IMoniker<INote>, INoteLocalData, DimensionPresentationDef>(
                        this, GetLocalDataDictionary);
                }
                return this.unversionedDict;
            }
        }

        /// <summary>
        /// Indicates whether the R1 start extension line offset is active based on whether we have the the
        /// corresponding R2 value or not
        /// </summary>
        public bool IsR1StartExtensionOffsetActive
        {
            get
            {
                // R1 is active only when the R2 offset is null and the R1 offset has a value. Any
                // R2 value, including 0.0, makes R1 inactive.
                if (this.startExtensionLineOffsetR2.HasValue == false &&
                    this.startExtensionLineOffset.HasValue == true)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the R1 end extension line offset is active based on whether we have the the
        /// corresponding R2 value or not
        /// </summary>
        public bool IsR1EndExtensionOffsetActive
        {
            get
            {
                // As with the start offset, any non-null R2 value, including 0.0, makes the R1 end
                // offset inactive.
                if (this.endExtensionLineOffsetR2.HasValue == false &&
                    this.endExtensionLineOffset.HasValue == true)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the moniker for the dimension this is presenting
        /// </summary>
        public IMoniker<IDimension> DimensionMoniker
        {
            get
            {
                return this.dimensionMoniker;
            }
        }

        /// <summary>
        /// Gets or sets how to position the dimension line when using orthogonal views
        /// </summary>
        public IDimensionPosition PositionInstruction
        {
            get
            {
                return this.positionInstruction;
            }
            set
            {
                // The reference check covers both values being null, and Equals covers distinct
                // but equal instances. Both cases return without a backup.
                if (this.positionInstruction == value
                    || (this.positionInstruction != null
                        && this.positionInstruction.Equals(value)))
                {
                    return;
                }

                this.Backup();
                this.positionInstruction = value;
            }
        }

        /// <summary>
        /// Gets the view moniker that specifies the view where the beginning extension point appears
        /// </summary>
        public IMoniker<IAnnotationView> StartViewMoniker
        {
            get
            {
                return this.startViewMoniker;
            }
            set
            {
                // Returning without a backup when the value is unchanged keeps redundant undo
                // steps out.
                if (this.startViewMoniker == value
                    || (this.startViewMoniker != null
                        && this.startViewMoniker.Equals(value)))
                {
                    return;
                }

                this.Backup();
                this.startViewMoniker = value;
            }
        }

        /// <summary>
        /// Gets the view moniker that specifies the view where the end extension point appears
        /// </summary>
        public IMoniker<IAnnotationView> EndViewMoniker
        {
            get
            {
                return this.endViewMoniker;
            }
            set
            {
                // This uses the same null-safe equality test as StartViewMoniker.
                if (this.endViewMoniker == value || (this.endViewMoniker != null && this.endViewMoniker.Equals(value)))
                {
                    return;
                }

                this.Backup();
                this.endViewMoniker = value;
            }
        }

        /// <summary>
        /// Decides whether to place the terminator slightly outside the two extension points
        /// </summary>
        public LeaderTerminatorPosition LeaderTerminatorPosition
        {
            get
            {
                return (LeaderTerminatorPosition)this.leaderTerminatorPosition;
            }
            set
            {
                // An unchanged enum value returns before Backup.
                if ((ExtensibleEnum<LeaderTerminatorPosition>)value == this.leaderTerminatorPosition)
                {
                    return;
                }

                this.Backup();
                this.leaderTerminatorPosition = (ExtensibleEnum<LeaderTerminatorPosition>)value;
            }
        }

        /// <summary>
        /// Decides whether the dimension line/extension points will always appear in the view
        /// </summary>
        public bool? EnforceDimensionLine
        {
            get
            {
                return this.enforceDimensionLine;
            }
            set
            {
                if (value == this.enforceDimensionLine)
                {
                    return;
                }

                this.Backup();
                this.enforceDimensionLine = value;
            }
        }

        /// <summary>
        /// Indicates whether we should only draw one leader terminator
        /// </summary>
        public bool? OneLeaderTerminator
        {
            get
            {
                return this.oneLeaderTerminator;
            }
            set
            {
                if (value == this.oneLeaderTerminator)
                {
                    return;
                }

                this.Backup();
                this.oneLeaderTerminator = value;
            }
        }

        /// <summary>
        /// Tells how far away from the root of the extension point to start the extension line.
        /// </summary>
        public double? StartExtensionLineOffset
        {
            get
            {
                return this.startExtensionLineOffset;
            }
            set
            {
                // No need for "set if changed" above, it happens too rarely
                this.Backup();
                this.startExtensionLineOffset = value;
            }
        }

        /// <summary>
        /// Tells how far away from the root of the extension point to start the extension
        /// </summary>
        public double? EndExtensionLineOffset
        {
            get
            {
                return this.endExtensionLineOffset;
            }
            set
            {
                // No need for "set if changed" above, it happens too rarely
                this.Backup();
                this.endExtensionLineOffset = value;
            }
        }

        /// <summary>
        /// Chages the start extension line offset - only being used for pre-2021.2 values, in which case
        /// we are setting these to null
        /// </summary>
        public double? StartExtensionLineOffsetR2
        {
            get { return this.startExtensionLineOffsetR2; }
            // This always backs up, even when the value is unchanged.
            set
            {
                this.Backup();
                this.startExtensionLineOffsetR2 = value;
            }
        }

        /// <summary>
        /// Changes the end extension line offset - only being used for pre-2021.2 values, in which case
        /// we are setting these to null
        /// </summary>
        public double? EndExtensionLineOffsetR2
        {
            get { return this.endExtensionLineOffsetR2; }
            set
            {
                // This always backs up, even when the value is unchanged.
                this.Backup();
                this.endExtensionLineOffsetR2 = value;
            }
        }

        /// <summary>
        /// Changes the start extension line offset w/out backup - because this is typically used when calculating a
        /// cached value for the R2 number
        /// </summary>
        public void SetStartExtensionLineOffsetR2WithoutBackup(double? offset)
        {
            // No backup is taken here. These setters suit cached values that undo does not need to
            // restore; a user edit should go through the property instead.
            this.startExtensionLineOffsetR2 = offset;
        }

        /// <summary>
        /// Changes the end extension line offset w/out backup - because this is typically used when calculating a
        /// cached value for the R2 number
        /// </summary>
        public void SetEndExtensionLineOffsetR2WithoutBackup(double? offset)
        {
            this.endExtensionLineOffsetR2 = offset;
        }

        /// <summary>
        /// Changes the start extension line offset w/out backup - because this is typically used when calculating a
        /// cached value for the R2 number
        /// </summary>
        public void SetStartExtensionLineOffsetWithoutBackup(double? offset)
        {
            // This writes the R1 offset without an undo backup.
            this.startExtensionLineOffset = offset;
        }

        /// <summary>
        /// Changes the end extension line offset w/out backup - because this is typically used when calculating a
        /// cached value for the R2 number
        /// </summary>
        public void SetEndExtensionLineOffsetWithoutBackup(double? offset)
        {
            this.endExtensionLineOffset = offset;
        }
        
        #region Fields

        protected IMoniker<IDimension> dimensionMoniker;
        IMoniker<IAnnotationView> startViewMoniker;
        IMoniker<IAnnotationView> endViewMoniker;
        IDimensionPosition positionInstruction;
        ExtensibleEnum<LeaderTerminatorPosition> leaderTerminatorPosition;
        bool? enforceDimensionLine;
        bool? oneLeaderTerminator;
        bool? visible;
        Color? color;
        double? startExtensionLineOffsetR2;
        double? endExtensionLineOffsetR2;
        double? startExtensionLineOffset;
        double? endExtensionLineOffset;
        double? arrow1OverrideLength;
        double? arrow1OverrideWidth;
        double? arrow2OverrideLength;
        double? arrow2OverrideWidth;
        ExtensibleEnum<LeaderTerminatorShape>? arrow1Shape;
        ExtensibleEnum<LeaderTerminatorFillStyle>? arrow1FillStyle;
        ExtensibleEnum<LeaderTerminatorShape>? arrow2Shape;
        ExtensibleEnum<LeaderTerminatorFillStyle>? arrow2FillStyle;
        ExtensibleEnum<ArcLengthDimensionDisplayType> arcLengthDimensionStyle;
        ExtensibleEnum<ChamferDimensionType>? chamferDimensionStyle;
        /// <summary>
        /// The default scale is 1.0, which SetObjectData also restores for near-zero stored values.
        /// </summary>
        double noteScaleOverride = 1.0;
        bool keepDimensionCurveAboveAllReferences;
        IDictionary<IMoniker<INote>, INoteLocalData> localDataDictionary;
        List<Vector> startExtensionLineJogsList = new List<Vector>();
        List<Vector> endExtensionLineJogsList = new List<Vector>();
        int? decimalPlaces;
        int? largestDenominator;
        double breakLineLocation;
        bool foreshortened;
        Vector? foreshortenedCenter;
        IMoniker<IDimensionPresentation> startForeshortenPresentationMoniker;
        IMoniker<IDimensionPresentation> endForeshortenPresentationMoniker;
        bool flipChamferDimension;
        bool? followBase; // Nullable so we can upgrade existing content which won't have this property.
        LineWeight lineWeight;
        IDictionary<IMoniker<INote>, INoteLocalData> versionedDict;
        IDictionary<IMoniker<INote>, INoteLocalData> unversionedDict;
        /// <summary>
        /// This flag is not saved, and the back-reference helpers set it again when needed.
        /// </summary>
        [XmlIgnore]
        bool backReferenceLoggingInitiated;

        #endregion // Fields

        /// <summary>
        /// Gets and sets whether we're part of a locked group
        /// </summary>
        public bool IsInLockedGroup
        {
            get;set;
        }

        /// <summary>
        /// Implements dimension def interface method
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get
            {
                return this.LayerId;
            }
            set
            {
                this.LayerId = value;
            }
        }

        #endregion // DimensionPresentation Properties
    }
}
