/*
 * Holds the definition of a datum callout annotation: layout side, scale, callout count, text
 * position, a target-hidden flag, a line weight, and per-index note data that pairs an upper and a
 * lower text with a position. Serialization writes these fields and tags the stream as
 * DatumCalloutDef_v1, and SetObjectData reloads them from that type. Each note text gets an
 * evaluation provider whose parent moniker is built from this definition and the note index. That
 * parenting happens when a field is added, after the Id changes and during deserialization. Update
 * keeps only note entries below NumberOfCallouts whose DatumTargetName reference still resolves.
 */
namespace OblaLio.Annotations
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class DatumCalloutDef : AnnotationDef, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, IDatumCalloutDef, IAnnotationDef, IDefinition, ICloneable, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>
    {
        /// <summary>
        /// Guards UpdateAnnotationLayout against re-entry; it is excluded from serialization, so it
        /// is not saved with the definition.
        /// </summary>
        [NonSerialized]
        private Flag updateLayout = new Flag(false);

        private ExtensibleEnum<RectangleSide> layout;
        private ExtensibleEnum<DatumCalloutTextPosition> textPosition;  // This is not used to update selection data but to position the callouts, the same way layout is used
        private double scale;
        private int numberOfCallouts;
        /// <summary>
        /// Backing store for note data keyed by callout index, reached directly or through the
        /// versioned and unversioned wrappers, which both read it via GetLocalDataDictionary.
        /// </summary>
        private IDictionary<int, IDatumCalloutNoteData> variableTextFields;
        private bool isTargetHidden;
        private IDictionary<int, IDatumCalloutNoteData> versionedDict;
        private IDictionary<int, IDatumCalloutNoteData> unversionedDict;
        private LineWeight lineWeight;

        protected internal DatumCalloutDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The dictionary is stored as an array, and only when it is non-null; SetType then
            // names DatumCalloutDef_v1 as the type the stream is read back through.
            base.GetObjectData(info, context);
            info.AddValue("lineWeight", lineWeight);
            info.AddValue("layout", layout);
            info.AddValue("scale", scale);
            info.AddValue("numberOfCallouts", numberOfCallouts);
            info.AddValue("textPosition", textPosition);
            info.AddValue("isTargetHidden", isTargetHidden);
            if (variableTextFields != null)
                info.AddValue("variableTextFields", CollectionHelper.ToArray(variableTextFields));
            DeserializationProxy.SetType(info, typeof(DatumCalloutDef_v1));
        }

        internal void SetObjectData(DatumCalloutDef_v1 data)
        {
            this.lineWeight = data.lineWeight;
            this.layout = data.layout;
            this.scale = data.scale;
            this.numberOfCallouts = data.numberOfCallouts;
            this.textPosition = data.textPosition;
            this.isTargetHidden = data.isTargetHidden;
            // A new dictionary is always created, so variableTextFields is non-null after loading
            // even when the stream held no entries.
            this.variableTextFields = new Dictionary<int, IDatumCalloutNoteData>();
            if ( data.variableTextFields != null)
                foreach (var kv in data.variableTextFields)
                    this.variableTextFields.Add(kv);
        }

        private static IDictionary<int, IDatumCalloutNoteData> GetLocalDataDictionary(DatumCalloutDef def)
        {
            return def.variableTextFields;
        }

        public IDictionary<int, IDatumCalloutNoteData> VersionedVariableTextFields
        {
            get
            {
                // The wrapper is created on first access and cached, so repeated reads return the
                // same instance over the same local dictionary.
                return versionedDict ?? (versionedDict = new Definition.VersionedDictionaryFieldWrapper<int, IDatumCalloutNoteData, DatumCalloutDef>(this, GetLocalDataDictionary));
            }
        }

        public IDictionary<int, IDatumCalloutNoteData> UnVersionedVariableTextFields
        {
            get
            {
                return unversionedDict ?? (unversionedDict = new Definition.UnversionedDictionaryFieldWrapper<int, IDatumCalloutNoteData, DatumCalloutDef>(this, GetLocalDataDictionary));
            }
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            // The text providers are built from this definition, so they are rebuilt once the new
            // Id is in place.
            SetTextParents(this, VersionedVariableTextFields);
        }

        private static void SetTextParents(IDatumCalloutDef def, IDictionary<int, IDatumCalloutNoteData> versionedVariableTextFields)
        {
            foreach (var kvp in versionedVariableTextFields)
            {
                IMoniker<INote> upperImplicitMoniker, lowerImplicitMoniker;
                // Entries are left untouched when the monikers cannot be made, that is when the
                // definition or its Document is null; the casts to Text throw if a stored text is
                // another type.
                if (TryMakeImplicitNoteMonikers(def, kvp.Key, out upperImplicitMoniker, out lowerImplicitMoniker))
                {
                    ((Text)kvp.Value.UpperText).SetParent(EvaluationProviderFactory.CreateProvider(def, upperImplicitMoniker));
                    ((Text)kvp.Value.LowerText).SetParent(EvaluationProviderFactory.CreateProvider(def, lowerImplicitMoniker));
                }
            }
        }

        private static IMoniker<INote> GetParentNoteMoniker(IBlockInstanceDef def, IMoniker<INote> field)
        {
            return new BlockInstanceNoteMoniker<INote>(new BasicMoniker<IBlockInstance>(def), field);
        }

        private static bool TryMakeImplicitNoteMonikers(IDatumCalloutDef def, int index, out IMoniker<INote> upperImplicitMoniker, out IMoniker<INote> lowerImplicitMoniker)
        {
            // TryGetHelper.Failed supplies the out values and the false result in one step.
            if (def == null || def.Document == null)
                return TryGetHelper.Failed(out upperImplicitMoniker, out lowerImplicitMoniker);
            upperImplicitMoniker = DatumCalloutNoteData.GetParentNoteMoniker(def, index, true);
            lowerImplicitMoniker = DatumCalloutNoteData.GetParentNoteMoniker(def, index, false);
            return true;
        }

        public static bool TryAddField(IDatumCalloutDef def, int index, out IDatumCalloutNoteData newData)
        {
            newData = null;
            // Returns false, with newData null, when the index already holds an entry, so an
            // existing note is never replaced.
            if (def.UnVersionedVariableTextFields.ContainsKey(index))
                return false;

            var upperText = Text.MakeText(EvaluationProviderFactory.CreateProvider(def, DatumCalloutNoteData.GetParentNoteMoniker(def, index, true)), true, true);
            var lowerText = Text.MakeText(EvaluationProviderFactory.CreateProvider(def, DatumCalloutNoteData.GetParentNoteMoniker(def, index, false)), true, true);
            var position = Vector.Zero;
            // Layout is updated on both texts before the entry is stored, and the new note starts
            // at the zero vector.
            upperText.UpdateLayout();
            lowerText.UpdateLayout();
            newData = new DatumCalloutNoteData(upperText, lowerText, position);
            def.UnVersionedVariableTextFields[index] = newData;
            return true;
        }

        public override void UpdateAnnotationLayout()
        {
            // If the flag is already set, a nested call returns at once; SetFlag sets it for the
            // duration of the using block.
            if (updateLayout.Value)
                return;
            using (new SetFlag(updateLayout, true, true))
            {
                var evaluation = GetEvaluation(Context);
                if (evaluation != null)
                    evaluation.UpdateChildren();
            }
        }

        public int NumberOfCallouts
        {
            get { return numberOfCallouts; }
            set
            {
                if (value == numberOfCallouts)
                    return;
                // As in each setter here, an equal value returns early, and Backup is called
                // before the field is written, so it runs only on a real change.
                Backup();
                this.numberOfCallouts = value;
            }
        }

        public RectangleSide Layout
        {
            get { return layout; }
            set
            {
                if (layout == value)
                    return;
                Backup();
                this.layout = value;
            }
        }

        public double Scale
        {
            get { return scale; }
            set
            {
                if (scale == value)
                    return;
                Backup();
                this.scale = value;
            }
        }
        public bool IsTargetHidden
        {
            get { return isTargetHidden; }
            set
            {
                if (isTargetHidden == value) 
                    return;
                Backup();
                isTargetHidden = value;
            }
        }

        public DatumCalloutTextPosition TextPosition
        {
            get { return textPosition; }
            set
            {
                if (textPosition == value)
                    return;
                Backup();
                this.textPosition = value;
            }
        }

        LineWeight IHasLineWeightDef.OverrideLineWeight
        {
            get { return lineWeight; }
            set
            {
                // Uses Equals rather than ==, unlike the other setters.
                if (lineWeight.Equals(value)) return;
                Backup();
                this.lineWeight = value;
            }
        }


        /// <summary>
        /// Copy constructor used by Clone. Each note entry gets a new DatumCalloutNoteData holding
        /// copies of the other definition's UpperText and LowerText.
        /// </summary>
        public DatumCalloutDef(DatumCalloutDef other)
            : base(other)
        {
            // Value fields are copied directly, and each note entry is rebuilt as a new
            // DatumCalloutNoteData from the other entry's texts and position.
            this.lineWeight = other.lineWeight;
            this.layout = other.layout;
            this.scale = other.scale;
            this.numberOfCallouts = other.numberOfCallouts;
            this.textPosition = other.textPosition;
            this.isTargetHidden = other.isTargetHidden;
            if (variableTextFields != null)
                variableTextFields.Clear();
            if (other.variableTextFields != null)
            {
                if (variableTextFields == null)
                    variableTextFields = new Dictionary<int, IDatumCalloutNoteData>();
                foreach (var kvp in other.variableTextFields)
                {
                    IDatumCalloutNoteData otherData = kvp.Value;
                    variableTextFields[kvp.Key] = new DatumCalloutNoteData(otherData.UpperText, otherData.LowerText, otherData.Position);
                }
            }
        }

        public DatumCalloutDef(IDefinition parent, IEvaluatedAnnotationFrame frame, RectangleSide layout, double textHeight, int numberOfCallouts, DatumCalloutTextPosition textPosition) : base(parent, frame)
        {
            this.layout = layout;
            // Scale is relative to the default height: a textHeight twice
            // Annotation.DefaultTextHeight gives 2.0.
            this.scale =  textHeight / Annotation.DefaultTextHeight;
            this.numberOfCallouts = numberOfCallouts;
            this.variableTextFields = new Dictionary<int, IDatumCalloutNoteData>();
            this.textPosition = textPosition;
            this.isTargetHidden = false;
            // don't initialize linewidth, because it bakes in the text height
        }

        public override void OnDeserialization(object sender)
        {
            // Without a Document, none of the re-parenting or version handling below runs.
            if (Document == null)
                return;
            // Text parents are assigned before and again after the base call, so the texts have
            // parents while the base runs and are reassigned once it returns.
            SetTextParents(this, VersionedVariableTextFields);
            base.OnDeserialization(sender);
            SetTextParents(this, VersionedVariableTextFields);

            int savedVersion;
            // Stays null when the document has no saved version; each text receives that null
            // as-is.
            BuildVersion.MajorReleaseVersions? oldVersion = null;
            if (OblaLio.Document.TryGetSavedVersion(Document, out savedVersion))
                oldVersion = (BuildVersion.MajorReleaseVersions)savedVersion;
            // Iterates the local dictionary directly rather than through a wrapper.
            foreach (var textField in variableTextFields)
            {
                textField.Value.UpperText.OnDefinitionDeserialization(this, oldVersion);
                textField.Value.LowerText.OnDefinitionDeserialization(this, oldVersion);
            }
            HandleOnDeserialization(this, sender);
        }

        public new IDatumCallout GetEvaluation(IEvalContext context)
        {
            // The cast throws InvalidCastException if the base evaluation is not an IDatumCallout.
            return (IDatumCallout)base.GetEvaluation(context);
        }

        public sealed override IDefinition Clone()
        {
            // Clone goes through the copy constructor, so the copy gets its own dictionary and its
            // own note-data objects.
            return new DatumCalloutDef(this);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Each call creates a new DatumCallout for the given context and this definition.
            return new DatumCallout(context, this);
        }

        ObjectId IHasLayerDef.LayerId
        {
            // Explicit implementation that forwards to the inherited LayerId.
            get { return LayerId; }
            set { LayerId = value; }
        }
        public override bool Update()
        {
            // The base update runs first; a failure there skips pruning the text fields.
            if (!base.Update())
                return false;
            if (!UpdateTextBasedOnNumberOfCallouts())
                return false;
            return true;
        }

        /// <summary>
        /// Example: with NumberOfCallouts 3 and entries at 0, 1, 2 and 5, entry 5 is dropped
        /// because only indices 0 to 2 are visited. If entry 1 has a DatumTargetName reference with
        /// an unresolvable moniker, 1 is dropped too, leaving 0 and 2.
        /// </summary>
        private bool UpdateTextBasedOnNumberOfCallouts()
        {
            int numberOfCallouts = NumberOfCallouts;
            List<KeyValuePair<int, IDatumCalloutNoteData>> newVariableTextFields = new List<KeyValuePair<int, IDatumCalloutNoteData>>();
            for (int index = 0; index < numberOfCallouts; index++)
            {
                IDatumCalloutNoteData data;
                // Reads through the versioned view but rebuilds the local dictionary below, so
                // missing indices are simply skipped.
                if (VersionedVariableTextFields.TryGetValue(index, out data))
                {
                    // Entries without a DatumTargetName reference, or whose reference has no
                    // TextReference, are always kept.
                    IReferenceTextRun reference = data.LowerText.TryGetReferenceTextRunByTag("DatumTargetName", true);
                    if (reference != null && reference.TextReference != null)
                    {
                        bool resolvable = true;
                        foreach (IMoniker textVarMoniker in reference.TextReference.WalkMonikers)
                        {
                            // A single unresolvable moniker in the walk is enough to drop the
                            // entry.
                            if (!textVarMoniker.IsResolvable(this.Document, this))
                            {
                                resolvable = false;
                                break;
                            }
                        }
                        if (!resolvable)
                            continue;   //Skip adding the text data
                    }
                    newVariableTextFields.Add(new KeyValuePair<int, IDatumCalloutNoteData>(index, data));
                }
            }

            // When nothing survives, the dictionary is left unchanged and Update reports failure.
            if (newVariableTextFields.Count == 0)
                return false;
            //This assumes the default case where all of the data exists in order starting at index 0.
            variableTextFields.Clear();
            foreach (var newData in newVariableTextFields)
                variableTextFields[newData.Key] = newData.Value;
            return true;
        }
    }
}
