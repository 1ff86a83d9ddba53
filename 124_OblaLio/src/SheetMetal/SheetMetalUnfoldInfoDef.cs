/*
 * Keeps the serializable record that links an unfolded sheet-metal body to the folded part it
 * comes from. The main table maps each unfolded face or edge moniker to one or more folded
 * monikers, and side tables hold body-to-body dependencies with their bend matrices, bend
 * reference edges, sketch-outline links, partial bend amounts and flatten-type overrides.
 * GetTransform walks the dependency chain and multiplies bend matrices to place a flat body.
 * Stored update states of the folded part let NeedsUnfoldUpdate report when the unfold must be
 * rebuilt. Every mutator calls Backup before it changes a field, and most return early, with no
 * Backup, when nothing would change.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Holds the unfold data of one part: a multi-valued unfold table, body dependency and bend
    /// tables, two-way outline and note tables, and override tables. Constructing, cloning and
    /// deserializing each build all tables as fresh, separate containers.
    /// </summary>
    [Serializable]
    public class SheetMetalUnfoldInfoDef : Definition, ISheetMetalUnfoldInfoDef
    {
        /// <summary>
        /// Cache of solid bodies keyed by Key; marked NonSerialized, so it is rebuilt empty after
        /// deserialization and its bodies are disposed by DeleteUnmanagedData or RemoveBendCache.
        /// </summary>
        [NonSerialized]
        Dictionary<Key<ISolidBody>, ISolidBody> bendCache;

        /// <summary>
        /// Moniker of the folded part the unfold was made from; kept by value in clones and written
        /// by GetObjectData.
        /// </summary>
        IMoniker<IPart> foldedPart;
        /// <summary>
        /// Anchor face, edge and datum stay null until their setters assign them.
        /// </summary>
        IMoniker<INominalFace> unfoldAnchorFace;
        IMoniker<INominalEdge> unfoldAnchorEdge;
        IMoniker<IDatum> anchorDatum;
        /// <summary>
        /// Layer monikers start null and change only through their setters.
        /// </summary>
        IMoniker<ILayer> bendsLayer;
        IMoniker<ILayer> bendUpLayer;
        IMoniker<ILayer> bendDownLayer;
        IMoniker<ILayer> formLayer;
        IMoniker<ILayer> dimensionLayer;
        IMoniker<ILayer> bendDimensionLayer;
        IMoniker<ILayer> markerLayer;

        /// <summary>
        /// Main table from an unfolded face or edge moniker to each folded moniker it came from;
        /// one key can hold several values, and GetObjectData writes one pair per value.
        /// </summary>
        OverflowValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> unfoldTable;
        /// <summary>
        /// Direct per-body transforms; while this has any entry, GetTransform uses only it and
        /// ignores the dependency chain.
        /// </summary>
        Dictionary<IMoniker<INominalBody>, Matrix> unfoldTransforms;
        /// <summary>
        /// Links each flat body to the body it was unfolded from, forming the chain that
        /// GetTransform walks; its keys are the flat bodies returned by GetFlatBodies.
        /// </summary>
        Dictionary<IMoniker<INominalBody>, IMoniker<INominalBody>> unfoldDependency;
        /// <summary>
        /// Bend matrix per unfolded bend body, read by GetTransform for each parent on a dependency
        /// chain.
        /// </summary>
        Dictionary<IMoniker<INominalBody>, Matrix> unfoldBendTransforms;
        /// <summary>
        /// Reference edge per unfolded bend body, set together with its matrix in AddBendTransform.
        /// </summary>
        Dictionary<IMoniker<INominalBody>, IMoniker<INominalEdge>> unfoldBendRefEdges;
        /// <summary>
        /// Monikers of evaluations the unfold created; Clear prunes the ones that no longer
        /// resolve.
        /// </summary>
        Set<IMoniker<IEvaluation>> createdEvals;

        /// <summary>
        /// Two-way tables made OneToMany in every constructor path: sketch curves such as bend
        /// axes, notes and outlines map to the unfolded face or feature they stand for.
        /// </summary>
        TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> bendAxisToUnfoldedFace;
        TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> noteToUnfoldedFace;
        TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> outlineToForm;
        TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> outlineToCrossBreak;
        TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> outlineToBead;
        TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> outlineToGusset;
        /// <summary>
        /// Bend amount per bend junction; Clear leaves this table alone, and only
        /// ClearPartialBendsTable or RemovePartialBendRelation empties it.
        /// </summary>
        Dictionary<IMoniker<IEvaluation>, double> bendToBendAmount;
        /// <summary>
        /// Flatten-type overrides per form, bead and gusset; like the bend amounts, they outlive
        /// Clear.
        /// </summary>
        Dictionary<IMoniker<ISheetMetalForm>, ExtensibleEnum<FlattenFormType>> formToFlattenTypeOverride;
        Dictionary<IMoniker<ISheetMetalBead>, ExtensibleEnum<FlattenFormType>> beadToFlattenTypeOverride;
        Dictionary<IMoniker<ISheetMetalGusset>, ExtensibleEnum<FlattenFormType>> gussetToFlattenTypeOverride;

        /// <summary>
        /// Sorted update-state ids of the folded part taken by RecordPartUpdateStates; null until
        /// first recorded.
        /// </summary>
        ObjectId[] foldedPartUpdateStates;

        /// <summary>
        /// All tables start empty and the update states stay null, so NeedsUnfoldUpdate compares
        /// against nothing until RecordPartUpdateStates runs.
        /// </summary>
        public SheetMetalUnfoldInfoDef(IDefinition parent, IMoniker<IPart> foldedPart)
            : base(parent)
        {
            this.bendCache = new Dictionary<Key<ISolidBody>, ISolidBody>();

            this.foldedPart = foldedPart;

            this.unfoldTable = new OverflowValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
            this.unfoldTransforms = new Dictionary<IMoniker<INominalBody>, Matrix>();
            this.unfoldDependency = new Dictionary<IMoniker<INominalBody>, IMoniker<INominalBody>>();
            this.unfoldBendTransforms = new Dictionary<IMoniker<INominalBody>, Matrix>();
            this.unfoldBendRefEdges = new Dictionary<IMoniker<INominalBody>, IMoniker<INominalEdge>>();
            this.createdEvals = new Set<IMoniker<IEvaluation>>();

            this.bendAxisToUnfoldedFace = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            this.noteToUnfoldedFace = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            this.outlineToForm = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            this.outlineToCrossBreak = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            this.outlineToBead = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            this.outlineToGusset = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            this.bendToBendAmount = new Dictionary<IMoniker<IEvaluation>, double>();
            this.formToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalForm>, ExtensibleEnum<FlattenFormType>>();
            this.beadToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalBead>, ExtensibleEnum<FlattenFormType>>();
            this.gussetToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalGusset>, ExtensibleEnum<FlattenFormType>>();
        }

        /// <summary>
        /// Exposes the live cache dictionary itself, so callers can read it, but changes should go
        /// through AddBendCache and RemoveBendCache so that Backup runs and removed bodies are
        /// disposed.
        /// </summary>
        public IDictionary<Key<ISolidBody>, ISolidBody> BendCache
        {
            get { return bendCache; }
        }

        /// <summary>
        /// Disposes every cached body before the base cleanup; an empty cache skips both Backup and
        /// the loop.
        /// </summary>
        protected internal override void DeleteUnmanagedData()
        {
            ICollection<ISolidBody> bodies = this.BendCache.Values;
            // Values is a live view of the dictionary, so the bodies are disposed first and the
            // cache is cleared only after the loop; clearing inside the loop would break the
            // enumeration.
            if (bodies.Count > 0)
            {
                this.Backup();
                foreach (ISolidBody body in bodies)
                    body.Dispose();
                this.BendCache.Clear();
            }

            base.DeleteUnmanagedData();
        }

        /// <summary>
        /// True as soon as any face of the sheet-metal object has the given body as parent; an
        /// object with no faces gives false.
        /// </summary>
        bool ResolvesToBody(INominalBody smBody, ISheetMetalBase smObj)
        {
            foreach (INominalFace face in smObj.Faces)
            {
                if (face.Parent == smBody)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Dictionary.Add throws on a key already present, so a key must be removed with
        /// RemoveBendCache before it is cached again.
        /// </summary>
        public void AddBendCache(Key<ISolidBody> bodyKey, ISolidBody body)
        {
            this.Backup();
            BendCache.Add(bodyKey, body);
        }

        /// <summary>
        /// Removes and disposes the cached body for the key; a missing key returns without Backup.
        /// </summary>
        public void RemoveBendCache(Key<ISolidBody> bodyKey)
        {
            ISolidBody body;
            if (!this.BendCache.TryGetValue(bodyKey, out body))
                return;
            this.Backup();
            this.BendCache.Remove(bodyKey);
            // The body is disposed only after it leaves the dictionary, so the cache never holds a
            // disposed entry.
            body.Dispose();
        }

        /// <summary>
        /// Gathers the update states the unfold depends on: the sheet-metal behavior, the body,
        /// each sheet-metal object with a face on the body, each marker whose face lies on the
        /// body, and every text in each sheet-metal text component.
        /// </summary>
        IList<ObjectId> ComputePartUpdateStates(INominalBody foldedBody)
        {
            // A null or deleted body, or a part with no sheet-metal behavior, yields the shared
            // empty list, so two such calls compare equal.
            if (foldedBody == null || foldedBody.IsDeleted)
                return EmptyList<ObjectId>.Default;

            IPart part = foldedBody.Parent;
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
            if (behavior == null)
                return EmptyList<ObjectId>.Default;

            List<ObjectId> states = new List<ObjectId>();
            // The behavior and body states come first, but the final sort makes the order of the
            // list independent of the order of collection.
            states.Add(behavior.Definition.UpdateState);
            states.Add(foldedBody.Definition.UpdateState);
            // Only sheet-metal objects with at least one face on this body count, so edits to
            // other bodies of the same part do not mark this unfold stale.
            foreach (ISheetMetalBase sheetMetalBase in part.GetChildren<ISheetMetalBase>())
            {
                if (ResolvesToBody(foldedBody, sheetMetalBase))
                    states.Add(sheetMetalBase.Definition.UpdateState);
            }

            foreach (ISheetMetalMarker marker in part.GetChildren<ISheetMetalMarker>())
            {
                // Markers with no face are skipped instead of throwing.
                if (marker.Face != null && marker.Face.Parent == foldedBody)
                    states.Add(marker.Definition.UpdateState);
            }

            // Texts are taken from the source of each component whose source is a sheet-metal text
            // part, not from the part's own children.
            foreach (IComponent component in part.Components)
            {
                if (component.Source != null && component.Source.Type == PartType.SheetMetalText)
                {
                    foreach (ISheetMetalText text in component.Source.GetChildren<ISheetMetalText>())
                        states.Add(text.Definition.UpdateState);
                }
            }

            // Sorting puts equal sets of states into the same order, so the element-wise
            // comparison in RecordPartUpdateStates and NeedsUnfoldUpdate does not depend on the
            // order of children.
            states.Sort();
            return states;
        }

        /// <summary>
        /// Stores the current states as an array after an unfold; if they equal the stored ones, it
        /// returns without calling Backup.
        /// </summary>
        public void RecordPartUpdateStates(INominalBody foldedBody)
        {
            IList<ObjectId> states = ComputePartUpdateStates(foldedBody);
            if (ListHelper.Equals<ObjectId, ObjectId>(foldedPartUpdateStates, states, null))
                return;

            this.Backup();
            this.foldedPartUpdateStates = CollectionHelper.ToArray(states);
        }

        /// <summary>
        /// Computes the states afresh and reports true when they differ from the stored ones, for
        /// example after a marker on the body changes its update state.
        /// </summary>
        public bool NeedsUnfoldUpdate(INominalBody foldedBody)
        {
            IList<ObjectId> states = ComputePartUpdateStates(foldedBody);
            if (ListHelper.Equals<ObjectId, ObjectId>(foldedPartUpdateStates, states, null))
                return false;

            return true;
        }

        /// <summary>
        /// Copy used by Clone: monikers are kept by value and every table is rebuilt into a new
        /// container, so changing a table of the clone leaves the original's tables unchanged.
        /// </summary>
        protected SheetMetalUnfoldInfoDef(SheetMetalUnfoldInfoDef other)
            : base(other)
        {
            this.foldedPart = other.foldedPart;
            // The update-state array is copied, so AdjustObjectIds on the clone cannot change the
            // original's ids.
            this.foldedPartUpdateStates = CollectionHelper.ToArray(CollectionHelper.Copy(other.foldedPartUpdateStates));
            this.unfoldAnchorFace = other.unfoldAnchorFace;
            this.unfoldAnchorEdge = other.unfoldAnchorEdge;
            this.anchorDatum = other.anchorDatum;
            this.bendsLayer = other.bendsLayer;
            this.bendUpLayer = other.bendUpLayer;
            this.bendDownLayer = other.bendDownLayer;
            this.formLayer = other.formLayer;
            this.dimensionLayer = other.dimensionLayer;
            this.bendDimensionLayer = other.bendDimensionLayer;
            this.markerLayer = other.markerLayer;
            this.unfoldTable = other.unfoldTable.Backup();

            // The new cache dictionary holds the same body references as the original.
            this.bendCache = new Dictionary<Key<ISolidBody>, ISolidBody>();
            foreach (KeyValuePair<Key<ISolidBody>, ISolidBody> keyValuePair in other.bendCache)
                this.bendCache[keyValuePair.Key] = keyValuePair.Value;

            this.unfoldTransforms = new Dictionary<IMoniker<INominalBody>, Matrix>();
            foreach (KeyValuePair<IMoniker<INominalBody>, Matrix> keyValuePair in other.unfoldTransforms)
                this.unfoldTransforms[keyValuePair.Key] = keyValuePair.Value;

            this.unfoldDependency = new Dictionary<IMoniker<INominalBody>, IMoniker<INominalBody>>();
            foreach (KeyValuePair<IMoniker<INominalBody>, IMoniker<INominalBody>> keyValuePair in other.unfoldDependency)
                this.unfoldDependency[keyValuePair.Key] = keyValuePair.Value;

            this.unfoldBendTransforms = new Dictionary<IMoniker<INominalBody>, Matrix>();
            foreach (KeyValuePair<IMoniker<INominalBody>, Matrix> keyValuePair in other.unfoldBendTransforms)
                this.unfoldBendTransforms[keyValuePair.Key] = keyValuePair.Value;

            this.unfoldBendRefEdges = new Dictionary<IMoniker<INominalBody>, IMoniker<INominalEdge>>();
            foreach (KeyValuePair<IMoniker<INominalBody>, IMoniker<INominalEdge>> keyValuePair in other.unfoldBendRefEdges)
                this.unfoldBendRefEdges[keyValuePair.Key] = keyValuePair.Value;

            // Two-way tables are refilled by Add, pair by pair, and keep the OneToMany kind used
            // by the main constructor.
            this.createdEvals = new Set<IMoniker<IEvaluation>>(other.createdEvals);
            this.bendAxisToUnfoldedFace = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            foreach (KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>> keyValuePair in other.bendAxisToUnfoldedFace)
                this.bendAxisToUnfoldedFace.Add(keyValuePair.Key, keyValuePair.Value);
            this.noteToUnfoldedFace = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            foreach (KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>> keyValuePair in other.noteToUnfoldedFace)
                this.noteToUnfoldedFace.Add(keyValuePair.Key, keyValuePair.Value);
            this.outlineToForm = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            foreach (KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>> keyValuePair in other.outlineToForm)
                this.outlineToForm.Add(keyValuePair.Key, keyValuePair.Value);
            this.outlineToCrossBreak = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            foreach (KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>> keyValuePair in other.outlineToCrossBreak)
                this.outlineToCrossBreak.Add(keyValuePair.Key, keyValuePair.Value);
            this.outlineToBead = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            foreach (KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>> keyValuePair in other.outlineToBead)
                this.outlineToBead.Add(keyValuePair.Key, keyValuePair.Value);
            this.outlineToGusset = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            foreach (KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>> keyValuePair in other.outlineToGusset)
                this.outlineToGusset.Add(keyValuePair.Key, keyValuePair.Value);
            this.bendToBendAmount = new Dictionary<IMoniker<IEvaluation>, double>();
            foreach(KeyValuePair<IMoniker<IEvaluation>,double> keyValuePair in other.bendToBendAmount)
                this.bendToBendAmount[keyValuePair.Key] = keyValuePair.Value;
            this.formToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalForm>, ExtensibleEnum<FlattenFormType>>();
            foreach (KeyValuePair<IMoniker<ISheetMetalForm>, ExtensibleEnum<FlattenFormType>> keyValuePair in other.formToFlattenTypeOverride)
                this.formToFlattenTypeOverride[keyValuePair.Key] = keyValuePair.Value;
            this.beadToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalBead>, ExtensibleEnum<FlattenFormType>>();
            foreach (KeyValuePair<IMoniker<ISheetMetalBead>, ExtensibleEnum<FlattenFormType>> keyValuePair in other.beadToFlattenTypeOverride)
                this.beadToFlattenTypeOverride[keyValuePair.Key] = keyValuePair.Value;
            this.gussetToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalGusset>, ExtensibleEnum<FlattenFormType>>();
            foreach (KeyValuePair<IMoniker<ISheetMetalGusset>, ExtensibleEnum<FlattenFormType>> keyValuePair in other.gussetToFlattenTypeOverride)
                this.gussetToFlattenTypeOverride[keyValuePair.Key] = keyValuePair.Value;
        }

        /// <summary>
        /// Typed wrapper over the base lookup; the cast holds because CreateEvaluation makes a
        /// SheetMetalUnfoldInfo.
        /// </summary>
        public ISheetMetalUnfoldInfo GetEvaluation(IEvalContext context)
        {
            return (ISheetMetalUnfoldInfo)base.GetEvaluation(context);
        }

        /// <summary>
        /// Sealed, so every evaluation of this definition is a SheetMetalUnfoldInfo made from this
        /// definition.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SheetMetalUnfoldInfo(context, this);
        }

        /// <summary>
        /// Sealed and built on the protected copy constructor, so a clone is always exactly this
        /// type.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new SheetMetalUnfoldInfoDef(this);
        }

        /// <summary>
        /// Maps each stored update-state id through the converter in place; a null array, meaning
        /// no states recorded yet, is left as is.
        /// </summary>
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);

            if (foldedPartUpdateStates != null)
            {
                for (int i = 0; i < foldedPartUpdateStates.Length; i++)
                    foldedPartUpdateStates[i] = convertOldIdToNewId(foldedPartUpdateStates[i]);
            }
        }

        #region Serialization

        /// <summary>
        /// Deserialization entry point; the fields stay unset here and are filled later by
        /// SetObjectData from the SheetMetalUnfoldInfoDef_v1 data.
        /// </summary>
        protected internal SheetMetalUnfoldInfoDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Writes every field under a fixed key name, flattening each table to an array; BendCache
        /// is not written.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("foldedPart", foldedPart);
            info.AddValue("foldedPartUpdateStates", foldedPartUpdateStates);
            info.AddValue("unfoldAnchorFace", unfoldAnchorFace);
            info.AddValue("unfoldAnchorEdge", unfoldAnchorEdge);
            info.AddValue("anchorDatum", anchorDatum);
            info.AddValue("bendsLayer", bendsLayer);
            info.AddValue("bendUpLayer", bendUpLayer);
            info.AddValue("bendDownLayer", bendDownLayer);
            info.AddValue("formLayer", formLayer);
            info.AddValue("dimensionLayer", dimensionLayer);
            info.AddValue("bendDimensionLayer", bendDimensionLayer);
            info.AddValue("markerLayer", markerLayer);

            // The array is sized by ValueCount, the total of values over all keys; for example, U1
            // mapped to F1 and F2 plus U2 mapped to F3 gives three pairs.
            KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] unfoldTable = new KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[this.unfoldTable.ValueCount];
            int index = 0;
            // Each key is repeated once per value, so the multi-valued table round-trips as plain
            // pairs and SetObjectData rebuilds the groups by Add.
            foreach (KeyValuePair<IMoniker<IEvaluation>, ICollection<IMoniker<IEvaluation>>> keyValuePair in this.unfoldTable)
            {
                foreach (IMoniker<IEvaluation> otherMoniker in keyValuePair.Value)
                    unfoldTable[index++] = new KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(keyValuePair.Key, otherMoniker);
            }
            info.AddValue("unfoldTable", unfoldTable);
            // Dictionaries and two-way tables are written as arrays of their key/value pairs.
            info.AddValue("unfoldDependency", CollectionHelper.ToArray(this.unfoldDependency));
            info.AddValue("unfoldBendTransforms", CollectionHelper.ToArray(this.unfoldBendTransforms));
            info.AddValue("unfoldBendRefEdges", CollectionHelper.ToArray(this.unfoldBendRefEdges));
            info.AddValue("createdEvals", CollectionHelper.ToArray(this.createdEvals));
            info.AddValue("bendAxisToUnfoldedFace", CollectionHelper.ToArray(this.bendAxisToUnfoldedFace));
            info.AddValue("noteToUnfoldedFace", CollectionHelper.ToArray(this.noteToUnfoldedFace));
            info.AddValue("outlineToForm", CollectionHelper.ToArray(this.outlineToForm));
            info.AddValue("outlineToCrossBreak", CollectionHelper.ToArray(this.outlineToCrossBreak));
            info.AddValue("outlineToBead", CollectionHelper.ToArray(this.outlineToBead));
            info.AddValue("bendToBendAmount", CollectionHelper.ToArray(this.bendToBendAmount));
            info.AddValue("outlineToGusset", CollectionHelper.ToArray(this.outlineToGusset));
            info.AddValue("formToFlattenTypeOverride", CollectionHelper.ToArray(this.formToFlattenTypeOverride));
            info.AddValue("beadToFlattenTypeOverride", CollectionHelper.ToArray(this.beadToFlattenTypeOverride));
            info.AddValue("gussetToFlattenTypeOverride", CollectionHelper.ToArray(this.gussetToFlattenTypeOverride));

            // Tags the stream with SheetMetalUnfoldInfoDef_v1, whose fields SetObjectData reads
            // back.
            DeserializationProxy.SetType(info, typeof(SheetMetalUnfoldInfoDef_v1));
        }

        /// <summary>
        /// Rebuilds state from the deserialized data: monikers are copied as they stand, and each
        /// table is recreated empty and then refilled from its pair array.
        /// </summary>
        internal void SetObjectData(SheetMetalUnfoldInfoDef_v1 data)
        {
            this.foldedPart = data.foldedPart;
            this.foldedPartUpdateStates = CollectionHelper.ToArray(CollectionHelper.Copy(data.foldedPartUpdateStates));
            this.unfoldAnchorFace = data.unfoldAnchorFace;
            this.unfoldAnchorEdge = data.unfoldAnchorEdge;
            this.anchorDatum = data.anchorDatum;
            this.bendsLayer = data.bendsLayer;
            this.bendUpLayer = data.bendUpLayer;
            this.bendDownLayer = data.bendDownLayer;
            this.formLayer = data.formLayer;
            this.dimensionLayer = data.dimensionLayer;
            this.bendDimensionLayer = data.bendDimensionLayer;
            this.markerLayer = data.markerLayer;

            // The bend cache is not in the stream, so it always starts empty after loading.
            this.bendCache = new Dictionary<Key<ISolidBody>, ISolidBody>();
            this.unfoldTable = new OverflowValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
            // Repeated keys in the pair array regroup under one key, reversing the flattening in
            // GetObjectData.
            for (int i = 0; i < data.unfoldTable.Length; i++)
                this.unfoldTable.Add(data.unfoldTable[i].Key, data.unfoldTable[i].Value);

            this.unfoldTransforms = new Dictionary<IMoniker<INominalBody>, Matrix>();
            for (int i = 0; i < data.unfoldTransforms.Length; i++)
                this.unfoldTransforms[data.unfoldTransforms[i].Key] = data.unfoldTransforms[i].Value;

            this.unfoldDependency = new Dictionary<IMoniker<INominalBody>, IMoniker<INominalBody>>();
            for (int i = 0; i < data.unfoldDependency.Length; i++)
                this.unfoldDependency[data.unfoldDependency[i].Key] = data.unfoldDependency[i].Value;

            this.unfoldBendTransforms = new Dictionary<IMoniker<INominalBody>, Matrix>();
            for (int i = 0; i < data.unfoldBendTransforms.Length; i++)
                this.unfoldBendTransforms[data.unfoldBendTransforms[i].Key] = data.unfoldBendTransforms[i].Value;

            this.unfoldBendRefEdges = new Dictionary<IMoniker<INominalBody>, IMoniker<INominalEdge>>();
            for (int i = 0; i < data.unfoldBendRefEdges.Length; i++)
                this.unfoldBendRefEdges[data.unfoldBendRefEdges[i].Key] = data.unfoldBendRefEdges[i].Value;

            this.createdEvals = new Set<IMoniker<IEvaluation>>(data.createdEvals);

            this.bendAxisToUnfoldedFace = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            for (int i = 0; i < data.bendAxisToUnfoldedFace.Length; i++)
                this.bendAxisToUnfoldedFace.Add(data.bendAxisToUnfoldedFace[i].Key, data.bendAxisToUnfoldedFace[i].Value);

            this.noteToUnfoldedFace = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            for (int i = 0; i < data.noteToUnfoldedFace.Length; i++)
                this.noteToUnfoldedFace.Add(data.noteToUnfoldedFace[i].Key, data.noteToUnfoldedFace[i].Value);

            this.outlineToForm = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            for (int i = 0; i < data.outlineToForm.Length; i++)
                this.outlineToForm.Add(data.outlineToForm[i].Key, data.outlineToForm[i].Value);

            this.outlineToCrossBreak = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            for (int i = 0; i < data.outlineToCrossBreak.Length; i++)
                this.outlineToCrossBreak.Add(data.outlineToCrossBreak[i].Key, data.outlineToCrossBreak[i].Value);

            this.outlineToBead = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            for (int i = 0; i < data.outlineToBead.Length; i++)
                this.outlineToBead.Add(data.outlineToBead[i].Key, data.outlineToBead[i].Value);

            this.bendToBendAmount = new Dictionary<IMoniker<IEvaluation>, double>();
            for (int i = 0; i < data.bendToBendAmount.Length; i++)
                this.bendToBendAmount[data.bendToBendAmount[i].Key] = data.bendToBendAmount[i].Value;

            this.outlineToGusset = new TwoWayDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(TwoWayDictionaryType.OneToMany);
            for (int i = 0; i < data.outlineToGusset.Length; i++)
                this.outlineToGusset.Add(data.outlineToGusset[i].Key, data.outlineToGusset[i].Value);

            this.formToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalForm>, ExtensibleEnum<FlattenFormType>>();
            for (int i = 0; i < data.formToFlattenTypeOverride.Length; i++)
                this.formToFlattenTypeOverride[data.formToFlattenTypeOverride[i].Key] = data.formToFlattenTypeOverride[i].Value;

            this.beadToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalBead>, ExtensibleEnum<FlattenFormType>>();
            for (int i = 0; i < data.beadToFlattenTypeOverride.Length; i++)
                this.beadToFlattenTypeOverride[data.beadToFlattenTypeOverride[i].Key] = data.beadToFlattenTypeOverride[i].Value;

            this.gussetToFlattenTypeOverride = new Dictionary<IMoniker<ISheetMetalGusset>, ExtensibleEnum<FlattenFormType>>();
            for (int i = 0; i < data.gussetToFlattenTypeOverride.Length; i++)
                this.gussetToFlattenTypeOverride[data.gussetToFlattenTypeOverride[i].Key] = data.gussetToFlattenTypeOverride[i].Value;
        }

        #endregion

        #region Moniker accessors

        /// <summary>
        /// Each moniker setter compares with ==, which on interface types is reference equality; a
        /// distinct but equal moniker still causes Backup and assignment, while the same instance
        /// returns early.
        /// </summary>
        public IMoniker<IPart> FoldedPart
        {
            get { return foldedPart; }
            set
            {
                if (foldedPart == value)
                    return;

                this.Backup();
                this.foldedPart = value;
            }
        }

        /// <summary>
        /// Same pattern: the setter skips Backup when the instance is unchanged.
        /// </summary>
        public IMoniker<INominalFace> UnfoldAnchorFace
        {
            get { return unfoldAnchorFace; }
            set
            {
                if (unfoldAnchorFace == value)
                    return;

                this.Backup();
                this.unfoldAnchorFace = value;
            }
        }

        public IMoniker<INominalEdge> UnfoldAnchorEdge
        {
            get { return unfoldAnchorEdge; }
            set
            {
                if (unfoldAnchorEdge == value)
                    return;

                this.Backup();
                this.unfoldAnchorEdge = value;
            }
        }

        public IMoniker<IDatum> AnchorDatum
        {
            get { return anchorDatum; }
            set
            {
                if (anchorDatum == value)
                    return;

                this.Backup();
                this.anchorDatum = value;
            }
        }

        public IMoniker<ILayer> BendsLayer
        {
            get { return bendsLayer; }
            set
            {
                if (bendsLayer == value)
                    return;

                this.Backup();
                this.bendsLayer = value;
            }
        }

        public IMoniker<ILayer> BendUpLayer
        {
            get { return bendUpLayer; }
            set
            {
                if (bendUpLayer == value)
                    return;

                this.Backup();
                this.bendUpLayer = value;
            }
        }

        public IMoniker<ILayer> BendDownLayer
        {
            get { return bendDownLayer; }
            set
            {
                if (bendDownLayer == value)
                    return;

                this.Backup();
                this.bendDownLayer = value;
            }
        }

        public IMoniker<ILayer> FormLayer
        {
            get { return formLayer; }
            set
            {
                if (formLayer == value)
                    return;

                this.Backup();
                this.formLayer = value;
            }
        }

        public IMoniker<ILayer> DimensionLayer
        {
            get { return dimensionLayer; }
            set
            {
                if (dimensionLayer == value)
                    return;

                this.Backup();
                this.dimensionLayer = value;
            }
        }

        public IMoniker<ILayer> BendDimensionLayer
        {
            get { return bendDimensionLayer; }
            set
            {
                if (bendDimensionLayer == value)
                    return;

                this.Backup();
                this.bendDimensionLayer = value;
            }
        }

        public IMoniker<ILayer> MarkerLayer
        {
            get { return markerLayer; }
            set
            {
                if (markerLayer == value)
                    return;

                this.Backup();
                this.markerLayer = value;
            }
        }

        #endregion

        /// <summary>
        /// Adds every key-to-value pair of the mapping by moniker; one Backup covers the whole
        /// batch, and it runs even when the mapping is empty.
        /// </summary>
        public void AddMapping(IMultiValueDictionary<IEvaluation, IEvaluation> mapping)
        {
            this.Backup();

            foreach (KeyValuePair<IEvaluation, ICollection<IEvaluation>> keyValuePair in mapping)
            {
                foreach (IEvaluation evalTwo in keyValuePair.Value)
                    this.unfoldTable.Add(keyValuePair.Key.Moniker, evalTwo.Moniker);
            }
        }

        /// <summary>
        /// Adds one unfolded-to-folded pair to the multi-valued table.
        /// </summary>
        public void AddMapping(IMoniker<IEvaluation> unfolded, IMoniker<IEvaluation> folded)
        {
            Backup();
            unfoldTable.Add(unfolded, folded);
        }

        /// <summary>
        /// Removes only this one pair; other folded monikers under the same unfolded key stay.
        /// </summary>
        public void RemoveMapping(IMoniker<IEvaluation> unfolded, IMoniker<IEvaluation> folded)
        {
            Backup();
            unfoldTable.Remove(unfolded, folded);
        }

        /// <summary>
        /// Resolves each table entry in the context and pairs modeler topology of the same kind:
        /// face with face, edge with edge.
        /// </summary>
        public IMultiValueDictionary<ITopology, ITopology> GetUnfoldToFoldTopology(IEvalContext context)
        {
            MultiValueDictionary<ITopology, ITopology> mvd = new MultiValueDictionary<ITopology, ITopology>();
            foreach (KeyValuePair<IMoniker<IEvaluation>, ICollection<IMoniker<IEvaluation>>> entry in this.unfoldTable)
            {
                IEvaluation unfoldedEval = entry.Key.Resolve(context);
                INominalFace unfoldedFace = unfoldedEval as INominalFace;
                INominalEdge unfoldedEdge = unfoldedEval as INominalEdge;
                // Keys that resolve to neither a face nor an edge, such as a body, are skipped
                // with all their values.
                if (unfoldedFace != null || unfoldedEdge != null)
                {
                    foreach (IMoniker<IEvaluation> foldedMoniker in entry.Value)
                    {
                        IEvaluation foldedEval = foldedMoniker.Resolve(context);

                        INominalFace foldedFace = foldedEval as INominalFace;
                        INominalEdge foldedEdge = foldedEval as INominalEdge;

                        if (foldedFace != null || foldedEdge != null)
                        {
                            // A mixed pair, such as an unfolded face mapped to a folded edge, adds
                            // nothing.
                            if (unfoldedFace != null && foldedFace != null)
                                mvd.Add(unfoldedFace.ModelerFace, foldedFace.ModelerFace);
                            else if (unfoldedEdge != null && foldedEdge != null)
                                mvd.Add(unfoldedEdge.ModelerEdge, foldedEdge.ModelerEdge);
                        }
                    }
                }
            }

            return mvd;
        }

        /// <summary>
        /// Returns the live value collection for the key, or the shared empty collection when the
        /// key is absent.
        /// </summary>
        public ICollection<IMoniker<IEvaluation>> GetFolded(IMoniker<IEvaluation> unfolded)
        {
            if (this.unfoldTable.ContainsKey(unfolded))
                return this.unfoldTable.GetValues(unfolded);

            return EmptyCollection<IMoniker<IEvaluation>>.Default;
        }

        /// <summary>
        /// Builds a new inverted table: each folded moniker maps to every unfolded key that lists
        /// it, so a folded face shared by two unfolded keys gets both.
        /// </summary>
        public IMultiValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> GetUnfolded()
        {
            MultiValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> mvd = new MultiValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
            foreach (KeyValuePair<IMoniker<IEvaluation>, ICollection<IMoniker<IEvaluation>>> entry in this.unfoldTable)
            {
                foreach (IMoniker<IEvaluation> foldedMoniker in entry.Value)
                    mvd.Add(foldedMoniker, entry.Key);
            }

            return mvd;
        }

        public bool HasUnfoldDependencies()
        {
            return unfoldDependency.Count > 0;
        }

        /// <summary>
        /// Returns the body this one depends on, or null when no dependency is recorded.
        /// </summary>
        public IMoniker<INominalBody> GetUnfoldDependency(IMoniker<INominalBody> nomBody)
        {
            IMoniker<INominalBody> unfoldDependency;
            if (this.unfoldDependency.TryGetValue(nomBody, out unfoldDependency))
                return unfoldDependency;
            return null;
        }

        /// <summary>
        /// The indexer overwrites any earlier dependency, so each body has at most one.
        /// </summary>
        public void SetUnfoldDependency(IMoniker<INominalBody> nomBody, IMoniker<INominalBody> previousBendBody)
        {
            Backup();

            this.unfoldDependency[nomBody] = previousBendBody;
        }

        /// <summary>
        /// Skips Backup when there is no dependency to remove.
        /// </summary>
        public void RemoveUnfoldDependency(IMoniker<INominalBody> nomBody)
        {
            if (!this.unfoldDependency.ContainsKey(nomBody))
                return;

            Backup();
            this.unfoldDependency.Remove(nomBody);
        }

        /// <summary>
        /// Copies the keys into a new list, so callers may change the dependency table while they
        /// iterate the result.
        /// </summary>
        public IList<IMoniker<INominalBody>> GetFlatBodies()
        {
            return new List<IMoniker<INominalBody>>(unfoldDependency.Keys);
        }

        public bool TryGetBendTransform(IMoniker<INominalBody> unfoldedBendBody, out Matrix bendTransform)
        {
            return unfoldBendTransforms.TryGetValue(unfoldedBendBody, out bendTransform);
        }

        /// <summary>
        /// Stores the matrix and reference edge together under the same bend body, replacing any
        /// earlier pair.
        /// </summary>
        public void AddBendTransform(IMoniker<INominalBody> unfoldedBendBody, IMoniker<INominalEdge> unfoldedBendRefEdge, Matrix bendTransform)
        {
            Backup();

            this.unfoldBendTransforms[unfoldedBendBody] = bendTransform;
            this.unfoldBendRefEdges[unfoldedBendBody] = unfoldedBendRefEdge;
        }

        /// <summary>
        /// Removes the matrix only; the reference edge recorded by AddBendTransform stays in
        /// unfoldBendRefEdges.
        /// </summary>
        public void RemoveBendTransform(IMoniker<INominalBody> unfoldedBendBody)
        {
            if (!unfoldBendTransforms.ContainsKey(unfoldedBendBody))
                return;

            Backup();
            this.unfoldBendTransforms.Remove(unfoldedBendBody);
        }

        /// <summary>
        /// Returns the live value view of the reference-edge table, which reflects later changes.
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> GetTotalFlatBendRefEdges()
        {
            return this.unfoldBendRefEdges.Values;
        }

        /// <summary>
        /// Returns false and a null edge when the bend body has no recorded reference edge.
        /// </summary>
        public bool GetFlatBendRefEdge(IMoniker<INominalBody> unfoldedBendBody, out IMoniker<INominalEdge> refEdge)
        {
            if (!this.unfoldBendRefEdges.TryGetValue(unfoldedBendBody, out refEdge))
                return false;

            return true;
        }

        /// <summary>
        /// Retargets a body's reference edge only when it currently equals source; otherwise
        /// nothing changes and Backup is not called.
        /// </summary>
        public void ReplaceEdgeReference(IMoniker<INominalBody> sourceBody, IMoniker<INominalEdge> source, IMoniker<INominalEdge> target)
        {
            IMoniker<INominalEdge> sourceReference;
            // Equals is used here, unlike the reference comparison in the setters, so a distinct
            // but equal moniker still matches.
            if (unfoldBendRefEdges.TryGetValue(sourceBody, out sourceReference) && sourceReference.Equals(source))
            {
                this.Backup();
                unfoldBendRefEdges[sourceBody] = target;
            }
        }

        /// <summary>
        /// Returns the matrix that places a flat body, or null when it cannot be formed.
        /// </summary>
        public Matrix GetTransform(IMoniker<INominalBody> unfoldedNomBody)
        {
            // When any direct transform is stored, only a direct lookup is done, and a body
            // without an entry gets null even if it has a dependency chain.
            if (unfoldTransforms.Count > 0)
            {
                Matrix value;
                if (unfoldTransforms.TryGetValue(unfoldedNomBody, out value))
                    return value;
                else
                    return null;
            }
            else
            {
                // Otherwise the dependency chain is walked from the body toward its roots, and the
                // bend matrix of each parent is multiplied on.
                IMoniker<INominalBody> child = unfoldedNomBody, parent;
                Set<IMoniker<INominalBody>> set = new Set<IMoniker<INominalBody>>();
                Matrix result = Matrix.Identity;
                while (child != null)
                {
                    // A body with no dependency ends the walk; a body with none at all gets
                    // Identity.
                    if (!unfoldDependency.TryGetValue(child, out parent))
                        break;

                    set.Add(child);

                    // A repeated body means a cycle, so null is returned; for example, A depending
                    // on B and B on A stops at the second step, and A depending on itself stops at
                    // once.
                    if (set.Contains(parent))
                        return null;

                    Matrix childTransform;
                    // Each parent must have a bend matrix, or the whole result is null.
                    if (!unfoldBendTransforms.TryGetValue(parent, out childTransform))
                        return null;

                    // The parent's matrix goes on the left: for A depending on B and B on C, the
                    // walk gives T_B and then T_C * T_B, and it stops at C, which has no
                    // dependency.
                    result = childTransform * result;
                    child = parent;
                }
                return result;
            }
        }

        /// <summary>
        /// Resets unfold data before an unfold. A partial update drops the entries of the listed
        /// bodies and any that no longer resolve; any other mode empties all the unfold tables.
        /// Both modes clear the direct transforms and the sketch relation tables.
        /// </summary>
        public void Clear(SheetMetalUnfoldMode unfoldMode, IList<INominalBody> bodiesToUpdate)
        {
            this.Backup();
            // PartialUpdate keeps bend matrices and the entries of bodies not in the list, so
            // unchanged bodies keep their unfold data.
            if (unfoldMode == SheetMetalUnfoldMode.PartialUpdate)
            {
                foreach (INominalBody bodyToUpdate in bodiesToUpdate)
                {
                    unfoldDependency.Remove(bodyToUpdate.Moniker);
                    unfoldBendRefEdges.Remove(bodyToUpdate.Moniker);

                    // The cast picks the IEvaluation moniker, which is the key type of the unfold
                    // table.
                    unfoldTable.RemoveKey(((IEvaluation)bodyToUpdate).Moniker);
                    foreach (IEvaluation evaluation in bodyToUpdate.GetChildren<IEvaluation>())
                        createdEvals.Remove(evaluation.Moniker);
                }

                // Unresolvable keys are first collected into a set and removed afterwards, because
                // removing while enumerating Keys would break the loop.
                Set<IMoniker<IEvaluation>> set = new Set<IMoniker<IEvaluation>>();
                IDocument document = this.Document;
                foreach (IMoniker<IEvaluation> unfolded in unfoldTable.Keys)
                {
                    if (!unfolded.IsResolvable(document, null))
                        set.Add(unfolded);
                }
                // Removing a key drops all of its folded values together.
                foreach (IMoniker<IEvaluation> unfolded in set)
                    this.unfoldTable.RemoveKey(unfolded);

                set.Clear();
                foreach (IMoniker<IEvaluation> create in createdEvals)
                {
                    if (!create.IsResolvable(document, null))
                        set.Add(create);
                }
                // Created evaluations that no longer resolve in the document are pruned in the
                // same two-pass way.
                this.createdEvals.RemoveRange(set);
            }
            else
            {
                // A full reset clears every unfold table, including the bend matrices that
                // PartialUpdate keeps.
                this.unfoldTable.Clear();
                this.unfoldDependency.Clear();
                this.unfoldBendTransforms.Clear();
                this.unfoldBendRefEdges.Clear();
                this.createdEvals.Clear();
            }

            // Runs in both modes; partial bend amounts and flatten-type overrides are never
            // touched by Clear.
            this.unfoldTransforms.Clear();
            this.bendAxisToUnfoldedFace.Clear();
            this.noteToUnfoldedFace.Clear();
            this.outlineToForm.Clear();
            this.outlineToCrossBreak.Clear();
            this.outlineToBead.Clear();
            this.outlineToGusset.Clear();
        }

        /// <summary>
        /// Returns the live set, not a copy.
        /// </summary>
        public ICollection<IMoniker<IEvaluation>> GetCreatedEntities()
        {
            return this.createdEvals;
        }

        /// <summary>
        /// Backup runs before each add.
        /// </summary>
        public void AddBendAxisToUnfoldedFaceRelation(IMoniker<IEvaluation> bendAxisMoniker, IMoniker<IEvaluation> unfoldedFaceMoniker)
        {
            this.Backup();
            this.bendAxisToUnfoldedFace.Add(bendAxisMoniker, unfoldedFaceMoniker);
        }

        /// <summary>
        /// Removes the bend axis key with all its faces; an absent key skips Backup.
        /// </summary>
        public void RemoveBendAxisToUnfoldedFaceRelation(IMoniker<IEvaluation> bendAxisMoniker)
        {
            if (!this.bendAxisToUnfoldedFace.ContainsKey(bendAxisMoniker))
                return;

            this.Backup();
            this.bendAxisToUnfoldedFace.RemoveKey(bendAxisMoniker);
        }

        public void AddNoteToUnfoldedFaceRelation(IMoniker<IEvaluation> noteMoniker, IMoniker<IEvaluation> unfoldedFaceMoniker)
        {
            this.Backup();
            this.noteToUnfoldedFace.Add(noteMoniker, unfoldedFaceMoniker);
        }

        public void RemoveNoteToUnfoldedFaceRelation(IMoniker<IEvaluation> noteMoniker)
        {
            if (!this.noteToUnfoldedFace.ContainsKey(noteMoniker))
                return;

            this.Backup();
            this.noteToUnfoldedFace.RemoveKey(noteMoniker);
        }

        /// <summary>
        /// Live key view of the bend-axis table.
        /// </summary>
        public ICollection<IMoniker<IEvaluation>> GetBendAxisCollection()
        {
            return this.bendAxisToUnfoldedFace.Keys;
        }

        /// <summary>
        /// Returns the face through the two-way table's TryGetValue and reports whether the axis
        /// was found.
        /// </summary>
        public bool TryGetUnfoldedFaceFromSketchCurve(IMoniker<IEvaluation> bendAxisMoniker, out IMoniker<IEvaluation> unfoldedFaceMoniker)
        {
            if (this.bendAxisToUnfoldedFace.TryGetValue(bendAxisMoniker, out unfoldedFaceMoniker))
                return true;
            return false;
        }

        public ICollection<IMoniker<IEvaluation>> GetNoteCollection()
        {
            return this.noteToUnfoldedFace.Keys;
        }

        public bool TryGetUnfoldedFaceFromNote(IMoniker<IEvaluation> noteMoniker, out IMoniker<IEvaluation> unfoldedFaceMoniker)
        {
            if (this.noteToUnfoldedFace.TryGetValue(noteMoniker, out unfoldedFaceMoniker))
                return true;
            return false;
        }

        /// <summary>
        /// Links one outline curve to a cross break.
        /// </summary>
        public void AddOutlineToCrossBreakRelation(IMoniker<IEvaluation> outlineMoniker, IMoniker<IEvaluation> crossBreakMoniker)
        {
            this.Backup();
            this.outlineToCrossBreak.Add(outlineMoniker, crossBreakMoniker);
        }

        public void RemoveOutlineToCrossBreakRelation(IMoniker<IEvaluation> outlineMoniker)
        {
            if (!this.outlineToCrossBreak.ContainsKey(outlineMoniker))
                return;

            this.Backup();
            this.outlineToCrossBreak.RemoveKey(outlineMoniker);
        }

        public ICollection<IMoniker<IEvaluation>> GetCrossBreakOutlineCollection()
        {
            return this.outlineToCrossBreak.Keys;
        }

        public bool TryGetSheetMetalCrossBreakFromOutlineSketchCurve(IMoniker<IEvaluation> outlineMoniker, out IMoniker<IEvaluation> crossBreakMoniker)
        {
            if (this.outlineToCrossBreak.TryGetValue(outlineMoniker, out crossBreakMoniker))
                return true;
            return false;
        }

        /// <summary>
        /// Adds one pair per outline of each form, all under one Backup; a form with no outlines
        /// adds nothing.
        /// </summary>
        public void AddOutlineToFormRelations(IDictionary<ISheetMetalForm, IList<IEvaluation>> formToOutlines)
        {
            this.Backup();
            foreach (KeyValuePair<ISheetMetalForm, IList<IEvaluation>> keyValuePair in formToOutlines)
            {
                IEvaluation form = keyValuePair.Key;
                foreach (IEvaluation outline in keyValuePair.Value)
                    this.outlineToForm.Add(outline.Moniker, form.Moniker);
            }
        }

        public void RemoveOutlineToFormRelation(IMoniker<IEvaluation> outlineMoniker)
        {
            if (!this.outlineToForm.ContainsKey(outlineMoniker))
                return;

            this.Backup();
            this.outlineToForm.RemoveKey(outlineMoniker);
        }

        public ICollection<IMoniker<IEvaluation>> GetFormOutlineCollection()
        {
            return this.outlineToForm.Keys;
        }

        public bool TryGetSheetMetalFormFromOutlineSketchCurve(IMoniker<IEvaluation> outlineMoniker, out IMoniker<IEvaluation> formMoniker)
        {
            if (this.outlineToForm.TryGetValue(outlineMoniker, out formMoniker))
                return true;
            return false;
        }

        /// <summary>
        /// Links every given outline to the same bead under one Backup.
        /// </summary>
        public void AddOutlineToBeadRelation(ICollection<IMoniker<IEvaluation>> outlineMonikers, IMoniker<IEvaluation> beadMoniker)
        {
            this.Backup();
            foreach (IMoniker<IEvaluation> outlineMoniker in outlineMonikers)
            {
                this.outlineToBead.Add(outlineMoniker, beadMoniker);
            }
        }

        public void RemoveOutlineToBeadRelation(IMoniker<IEvaluation> outlineMoniker)
        {
            if (!this.outlineToBead.ContainsKey(outlineMoniker))
                return;

            this.Backup();
            this.outlineToBead.RemoveKey(outlineMoniker);
        }

        public ICollection<IMoniker<IEvaluation>> GetBeadOutlineCollection()
        {
            return this.outlineToBead.Keys;
        }

        public bool TryGetSheetMetalBeadFromOutlineSketchCurve(IMoniker<IEvaluation> outlineMoniker, out IMoniker<IEvaluation> beadMoniker)
        {
            if (this.outlineToBead.TryGetValue(outlineMoniker, out beadMoniker))
                return true;
            return false;
        }

        /// <summary>
        /// Sets the bend amount for a junction; a value equal to the stored one within the
        /// tolerance of Accuracy.EqualDoubles returns without Backup.
        /// </summary>
        public void AddPartialBendRelation(IMoniker<IEvaluation> bendJunction, double bendAmount)
        {
            double originalBendAmount;
            if(this.bendToBendAmount.TryGetValue(bendJunction, out originalBendAmount))
            {
                // For example, storing the same amount again makes no change and skips Backup.
                if (Accuracy.EqualDoubles(bendAmount, originalBendAmount))
                    return;

                Backup();
                this.bendToBendAmount[bendJunction] = bendAmount;
            }
            else
            {
                Backup();
                this.bendToBendAmount.Add(bendJunction, bendAmount);
            }
        }

        /// <summary>
        /// Skips Backup when the junction has no amount.
        /// </summary>
        public void RemovePartialBendRelation(IMoniker<IEvaluation> bendJunction)
        {
            if (!this.bendToBendAmount.ContainsKey(bendJunction))
                return;

            Backup();
            this.bendToBendAmount.Remove(bendJunction);
        }

        public ICollection<IMoniker<IEvaluation>> GetPartialBends()
        {
            return this.bendToBendAmount.Keys;
        }

        /// <summary>
        /// Always calls Backup, even when the table is already empty.
        /// </summary>
        public void ClearPartialBendsTable()
        {
            Backup();
            this.bendToBendAmount.Clear();
        }

        /// <summary>
        /// Returns false and leaves bendAmount at the dictionary's default when the junction has
        /// none.
        /// </summary>
        public bool TryGetPartialBendAmount(IMoniker<IEvaluation> bendJunction, out double bendAmount)
        {
            if (this.bendToBendAmount.TryGetValue(bendJunction, out bendAmount))
                return true;

            return false;
        }

        /// <summary>
        /// Stores a flatten type for the bead; the same type as the stored one returns without
        /// Backup, and a new bead is added.
        /// </summary>
        public void AddBeadFlattenTypeOverride(IMoniker<ISheetMetalBead> sheetMetalBead, FlattenFormType flattenFormType)
        {
            ExtensibleEnum<FlattenFormType> ValueToAdd;
            if (this.beadToFlattenTypeOverride.TryGetValue(sheetMetalBead, out ValueToAdd))
            {
                // The stored ExtensibleEnum is cast back to FlattenFormType for the comparison.
                if ((FlattenFormType)ValueToAdd == flattenFormType)
                    return;

                this.Backup();
                this.beadToFlattenTypeOverride[sheetMetalBead] = flattenFormType;
            }
            else
            {
                this.Backup();
                this.beadToFlattenTypeOverride.Add(sheetMetalBead, flattenFormType);
            }
        }

        public void RemoveBeadFlattenTypeOverride(IMoniker<ISheetMetalBead> sheetMetalBead)
        {
            if (!this.beadToFlattenTypeOverride.ContainsKey(sheetMetalBead))
                return;

            this.Backup();
            this.beadToFlattenTypeOverride.Remove(sheetMetalBead);
        }

        public ICollection<IMoniker<ISheetMetalBead>> GetBeadsWithFlattenTypeOverride()
        {
            return this.beadToFlattenTypeOverride.Keys;
        }

        public void ClearBeadFlattenTypeOverridesTable()
        {
            this.Backup();
            this.beadToFlattenTypeOverride.Clear();
        }

        /// <summary>
        /// On a hit the stored value converts to FlattenFormType; a miss returns through
        /// TryGetHelper.Failed.
        /// </summary>
        public bool TryGetBeadFlattenTypeOverride(IMoniker<ISheetMetalBead> sheetMetalBead, out FlattenFormType flattenFormType)
        {
            ExtensibleEnum<FlattenFormType> ValueToOverride;
            if (this.beadToFlattenTypeOverride.TryGetValue(sheetMetalBead, out ValueToOverride))
            {
                flattenFormType = ValueToOverride;
                return true;
            }

            return TryGetHelper.Failed(out flattenFormType);
        }

        /// <summary>
        /// Same pattern as the bead override, keyed by form moniker.
        /// </summary>
        public void AddFormFlattenTypeOverride(IMoniker<ISheetMetalForm> sheetMetalForm, FlattenFormType flattenFormType)
        {
            ExtensibleEnum<FlattenFormType> ValueToAdd;
            if (this.formToFlattenTypeOverride.TryGetValue(sheetMetalForm, out ValueToAdd))
            {
                if ((FlattenFormType)ValueToAdd == flattenFormType)
                    return;

                this.Backup();
                this.formToFlattenTypeOverride[sheetMetalForm] = flattenFormType;
            }
            else
            {
                this.Backup();
                this.formToFlattenTypeOverride.Add(sheetMetalForm, flattenFormType);
            }
        }

        public void RemoveFormFlattenTypeOverride(IMoniker<ISheetMetalForm> sheetMetalForm)
        {
            if (!this.formToFlattenTypeOverride.ContainsKey(sheetMetalForm))
                return;

            this.Backup();
            this.formToFlattenTypeOverride.Remove(sheetMetalForm);
        }

        public ICollection<IMoniker<ISheetMetalForm>> GetFormsWithFlattenTypeOverride()
        {
            return this.formToFlattenTypeOverride.Keys;
        }

        public void ClearFormFlattenTypeOverridesTable()
        {
            this.Backup();
            this.formToFlattenTypeOverride.Clear();
        }

        public bool TryGetFormFlattenTypeOverride(IMoniker<ISheetMetalForm> sheetMetalForm, out FlattenFormType flattenFormType)
        {
            ExtensibleEnum<FlattenFormType> ValueToOverride;
            if (this.formToFlattenTypeOverride.TryGetValue(sheetMetalForm, out ValueToOverride))
            {
                flattenFormType = ValueToOverride;
                return true;
            }

            return TryGetHelper.Failed(out flattenFormType);
        }

        /// <summary>
        /// Unlike the bead link, this adds a single outline per call.
        /// </summary>
        public void AddOutlineToGussetRelation(IMoniker<IEvaluation> outlineMoniker, IMoniker<IEvaluation> gussetMoniker)
        {
            this.Backup();
            outlineToGusset.Add(outlineMoniker, gussetMoniker);
        }


        /// <summary>
        /// Removes the outline key; an absent key skips Backup.
        /// </summary>
        public void RemoveOutlineFromGussetRelation(IMoniker<IEvaluation> outlineMoniker)
        {
            if (!this.outlineToGusset.ContainsKey(outlineMoniker))
                return;

            this.Backup();
            this.outlineToGusset.RemoveKey(outlineMoniker);
        }

        public ICollection<IMoniker<IEvaluation>> GetGussetOutlineCollection()
        {
            return this.outlineToGusset.Keys;
        }

        public bool TryGetSheetMetalGussetFromOutlineSketchCurve(IMoniker<IEvaluation> outlineMoniker, out IMoniker<IEvaluation> gussetMoniker)
        {
            if (this.outlineToGusset.TryGetValue(outlineMoniker, out gussetMoniker))
                return true;
            return false;
        }

        /// <summary>
        /// Same pattern as the bead and form overrides, keyed by gusset moniker.
        /// </summary>
        public void AddGussetFlattenTypeOverride(IMoniker<ISheetMetalGusset> sheetMetalGusset, FlattenFormType flattenFormType)
        {
            ExtensibleEnum<FlattenFormType> ValueToAdd;
            if (this.gussetToFlattenTypeOverride.TryGetValue(sheetMetalGusset, out ValueToAdd))
            {
                if ((FlattenFormType)ValueToAdd == flattenFormType)
                    return;

                this.Backup();
                this.gussetToFlattenTypeOverride[sheetMetalGusset] = flattenFormType;
            }
            else
            {
                this.Backup();
                this.gussetToFlattenTypeOverride.Add(sheetMetalGusset, flattenFormType);
            }
        }

        public void RemoveGussetFlattenTypeOverride(IMoniker<ISheetMetalGusset> sheetMetalGusset)
        {
            if (!this.gussetToFlattenTypeOverride.ContainsKey(sheetMetalGusset))
                return;

            this.Backup();
            this.gussetToFlattenTypeOverride.Remove(sheetMetalGusset);
        }

        public ICollection<IMoniker<ISheetMetalGusset>> GetGussetsWithFlattenTypeOverride()
        {
            return this.gussetToFlattenTypeOverride.Keys;
        }

        public void ClearGussetFlattenTypeOverridesTable()
        {
            this.Backup();
            this.gussetToFlattenTypeOverride.Clear();
        }

        /// <summary>
        /// On a miss the result comes from TryGetHelper.Failed, as for beads and forms.
        /// </summary>
        public bool TryGetGussetFlattenTypeOverride(IMoniker<ISheetMetalGusset> sheetMetalGusset, out FlattenFormType flattenFormType)
        {
            ExtensibleEnum<FlattenFormType> ValueToOverride;
            if (this.gussetToFlattenTypeOverride.TryGetValue(sheetMetalGusset, out ValueToOverride))
            {
                flattenFormType = ValueToOverride;
                return true;
            }

            return TryGetHelper.Failed(out flattenFormType);
        }
    }
}
