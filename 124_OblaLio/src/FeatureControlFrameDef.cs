/*
 * Defines a feature control frame: the toleranced feature by moniker, its geometric characteristic
 * symbol, tolerance value, datum system, profile extent options and feature-relating tolerance
 * zone frameworks, plus the standard and a layer. Evaluations come from FeatureControlFrameEval,
 * and Update reports whether the feature moniker still resolves in the document. Most setters call
 * Backup before changing a field and skip unchanged values. Saving goes through GetObjectData into
 * the FeatureControlFrameDef_v1 proxy; loading goes back through SetObjectData and then
 * OnDeserialization, which rebuilds the feature moniker from older face or pattern references when
 * the stored data lacks one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class FeatureControlFrameDef : VersionedDefinition,
        IDefinitionWithUpdate,
        IFeatureControlFrameDef,
        IHasLayerDef,
        IHasVisibilityDef
    {
        IMoniker<IFeature> featureMoniker;

        /// <summary>
        /// Earlier feature monikers saved by PushFeatureMoniker, with the most recent on top; null,
        /// not an empty stack, means there are none.
        /// </summary>
        Stack<IMoniker<IFeature>> altFeatureMonikers;
        ExtensibleEnum<GeometricCharacteristicSymbol> geometricCharacteristicSymbol;
        IToleranceValue toleranceValue;
        IDatumSystem datumSystem;
        bool allAround;
        bool allOver;
        IDesignatedExtremity from;
        IDesignatedExtremity to;
        List<IFeatureRelatingToleranceZoneFramework> featureRelatingToleranceZoneFrameworks = new List<IFeatureRelatingToleranceZoneFramework>();
        ExtensibleEnum<GDTStandard> standard;
        bool specialSimultaneousRequirements;

        // obsolete information
        [NonSerialized]
        IMoniker<INominalFace>[] nominalFacesReferenceMonikers;
        [NonSerialized]
        IMoniker<IPattern> patternReferenceMoniker;

        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Links for the list of definitions that take part in updates; runtime-only and excluded
        /// from both binary and XML serialization.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        ILinkedListNode<IDefinitionWithUpdate> next;
        [NonSerialized]
        [XmlIgnore]
        ILinkedListNode<IDefinitionWithUpdate> previous;
        ObjectId layerId;

        internal FeatureControlFrameDef(
            IPartDef parent,
            IFeature feature,
            GeometricCharacteristicSymbol geometricCharacteristicSymbol,
            IToleranceValue toleranceValue,
            IDatumSystem datumSystem,
            bool allAround,
            bool allOver,
            IDesignatedExtremity from,
            IDesignatedExtremity to
            ) : base(parent)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("feature", feature);
            Argument.IsNotNull("toleranceValue", toleranceValue);
            Argument.IsNotNull("datumSystem", datumSystem);
            // All-around and all-over are each accepted only with a profile symbol.
            Argument.IsTrue("allAround", !allAround || geometricCharacteristicSymbol.IsProfile());
            Argument.IsTrue("allOver", !allOver || geometricCharacteristicSymbol.IsProfile());
            // Designated extremities must come as a pair, and a pair is accepted only with a
            // profile symbol; a from without a to fails.
            Argument.IsTrue("from & to", from == null && to == null || from != null && to != null && geometricCharacteristicSymbol.IsProfile());
            Argument.IsTrue("allAround || allOver || (from != null && to != null)", allAround || allOver || from != null && to != null || from == null && to == null);

            // The standard is read once from the feature's detail settings; there is no setter, so
            // afterwards it changes only through copying or deserialization.
            IDetailSettings settings = DetailSettingsHelper.GetSettings(feature);

            featureMoniker = feature.Moniker;
            this.geometricCharacteristicSymbol = geometricCharacteristicSymbol;
            this.toleranceValue = toleranceValue;
            this.datumSystem = datumSystem;
            this.allAround = allAround;
            this.allOver = allOver;
            this.from = from;
            this.to = to;
            this.featureRelatingToleranceZoneFrameworks = new List<IFeatureRelatingToleranceZoneFramework>();
            this.standard = settings.GDTStandard;
            this.specialSimultaneousRequirements = false;

            // Debug only
            DefinitionLogger<FeatureControlFrameDef>.OnDefinitionEncountered();
        }

        protected FeatureControlFrameDef(FeatureControlFrameDef other) : base(other)
        {
            this.featureMoniker = other.featureMoniker;
            // Building a Stack from another Stack enumerates it from top to bottom and pushes in
            // that order, so the entries are reversed first. The copy therefore holds the source's
            // entries in the same order.
            this.altFeatureMonikers = other.altFeatureMonikers == null ? null : new Stack<IMoniker<IFeature>>(other.altFeatureMonikers.Reverse());
            this.geometricCharacteristicSymbol = other.geometricCharacteristicSymbol;
            // The clone gets a new ToleranceValue object built from the source's standard and
            // tolerance value, while the datum system and designated extremities below are shared
            // references.
            this.toleranceValue = new ToleranceValue(
                other.standard,
                other.toleranceValue,
                null,
                Double.NaN,
                Double.NaN,
                null,
                null,
                Double.NaN,
                null,
                null,
                null,
                null,
                null,
                null,
                Double.NaN,
                null);
            this.datumSystem = other.datumSystem;
            this.allAround = other.allAround;
            this.allOver = other.allOver;
            this.from = other.from;
            this.to = other.to;
            // A new list keeps adds and removes on the clone apart from the source, though the
            // framework items themselves are shared.
            this.featureRelatingToleranceZoneFrameworks = new List<IFeatureRelatingToleranceZoneFramework>(other.featureRelatingToleranceZoneFrameworks);
            this.standard = other.standard;
            this.specialSimultaneousRequirements = other.specialSimultaneousRequirements;
            this.layerId = other.layerId;
        }

        public IFeatureControlFrame GetEvaluation(IEvalContext context)
        {
            return (IFeatureControlFrame)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new FeatureControlFrameEval(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new FeatureControlFrameDef(this);
        }

        #region UpdateWorker
        public DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// True only when a feature moniker is present and resolvable in the owning document; a
        /// null moniker gives false.
        /// </summary>
        public bool Update()
        {
            IDocument doc = Document;
            return featureMoniker != null && featureMoniker.IsResolvable(doc, this);
        }

        public ILinkedListNode<IDefinitionWithUpdate> Next
        {
            get { return next; }
            set { next = value; }
        }

        public ILinkedListNode<IDefinitionWithUpdate> Previous
        {
            get { return previous; }
            set { previous = value; }
        }

        public IDefinitionWithUpdate Data
        {
            get { return this; }
        }
        #endregion

        /// <summary>
        /// The layer id is walked and remapped alongside the base ids, so a converted definition
        /// points at the converted layer.
        /// </summary>
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);
            action(layerId);
        }

        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            layerId = convertOldIdToNewId(layerId);
        }

        ObjectId IHasLayerDef.LayerId
        {
            get { return layerId; }
            set
            {
                // Assigning the current id does nothing, so no backup is taken.
                if (value == layerId)
                    return;
                Backup();
                layerId = value;
            }
        }

        /// <summary>
        /// Lock state, line style and line weight are not stored here: getters give null or
        /// LineWeight.None and setters ignore the value.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { return; }
        }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { return; }
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get { return LineWeight.None; }
            set { return; }
        }

        #region Serialization
        protected internal FeatureControlFrameDef(Serialization.IDeserializationProxy proxy)
            : base(proxy)
        {

        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("featureMoniker", featureMoniker);
            // The stack is written only when present, top entry first, as Stack.ToArray returns
            // it.
            if (altFeatureMonikers != null)
                info.AddValue("altFeatureMonikers_Values", altFeatureMonikers.ToArray());
            info.AddValue("geometricCharacteristicSymbol", geometricCharacteristicSymbol);
            info.AddValue("toleranceValue", toleranceValue);
            info.AddValue("datumSystem", datumSystem);
            info.AddValue("allAround", allAround);
            info.AddValue("allOver", allOver);
            info.AddValue("from", from);
            info.AddValue("to", to);
            info.AddValue("featureRelatingToleranceZoneFrameworks_Values", featureRelatingToleranceZoneFrameworks.ToArray());
            info.AddValue("standard", standard);
            info.AddValue("specialSimultaneousRequirements", specialSimultaneousRequirements);
            info.AddValue("layerId", layerId);
            // Marks the stored data for the FeatureControlFrameDef_v1 proxy, which hands the
            // values back through SetObjectData.
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.FeatureControlFrameDef_v1));
        }

        internal void SetObjectData(Serialization.FeatureControlFrameDef_v1 data)
        {
            // The obsolete references are held only until OnDeserialization uses and clears them.
            nominalFacesReferenceMonikers = data.nominalFacesReferenceMonikers;
            patternReferenceMoniker = data.patternReferenceMoniker;

            featureMoniker = data.featureMoniker;
            // Reversing before building the stack restores the saved order: a stack with A pushed
            // then B is written as [B, A], reversed to [A, B] and pushed back, so B is on top
            // again. An empty array leaves the field null, the no-alternates state.
            if (data.altFeatureMonikers_Values.Length != 0)
                altFeatureMonikers = new Stack<IMoniker<IFeature>>(Enumerable.Reverse(data.altFeatureMonikers_Values));
            geometricCharacteristicSymbol = data.geometricCharacteristicSymbol;
            toleranceValue = data.toleranceValue;
            datumSystem = data.datumSystem;
            allAround = data.allAround;
            allOver = data.allOver;
            from = data.from;
            to = data.to;
            featureRelatingToleranceZoneFrameworks = new List<IFeatureRelatingToleranceZoneFramework>(data.featureRelatingToleranceZoneFrameworks_Values);
            standard = data.standard;
            specialSimultaneousRequirements = data.specialSimultaneousRequirements;
            layerId = data.layerId;

            // Debug only
            DefinitionLogger<FeatureControlFrameDef>.OnDefinitionEncountered();
        }

        public void OnDeserialization(object sender)
        {
            var parent = GetParent<IPartDef>();

            // Data without a feature moniker is converted from the obsolete references: nominal
            // face monikers are matched against the parent part's existing feature definitions,
            // otherwise a new FeatureDef is made from them; a pattern moniker is handled the same
            // way with PatternFeatureDef.
            if (featureMoniker == null)
            {
                IFeatureDef featureDef = null;
                if (nominalFacesReferenceMonikers != null && nominalFacesReferenceMonikers.Length > 0)
                {
                    var m2 = new List<IMoniker<IEvaluation>>(nominalFacesReferenceMonikers.Select(m => m.ConvertToTypedMoniker<IEvaluation>()));
                    if (!FeatureDef.TryGetFeatureDefinition(parent, m2, out featureDef))
                        featureDef = new FeatureDef(parent, nominalFacesReferenceMonikers);
                }
                else if (patternReferenceMoniker != null && !FeatureDef.TryGetFeatureDefinition(parent, patternReferenceMoniker, out featureDef))
                    featureDef = new PatternFeatureDef(parent, patternReferenceMoniker);

                featureMoniker = new BasicMoniker<IFeature>(featureDef.PersistentId);
            }
            // Cleared in every case so the obsolete references do not outlive loading.
            nominalFacesReferenceMonikers = null;
            patternReferenceMoniker = null;

            // Outside standalone runs the datum system is tied to the parent part definition, as
            // the DatumSystem setter does on assignment.
            if (!RuntimeHelper.IsStandalone)
                (DatumSystem as DatumSystem).SetDatumReferenceFrameMoniker(parent);
        }
        #endregion

        #region GetterSetters
        public IMoniker<IFeature> FeatureMoniker
        {
            get { return featureMoniker; }
            // Unlike the public mutators, this setter does not call Backup.
            protected set
            {
                featureMoniker = value;
            }
        }

        /// <summary>
        /// The current moniker goes onto the alternates stack before being replaced: with A
        /// current, pushing B makes B current and A the top alternate.
        /// </summary>
        public void PushFeatureMoniker(IMoniker<IFeature> featureMoniker)
        {
            Backup();
            if (altFeatureMonikers == null)
                altFeatureMonikers = new Stack<IMoniker<IFeature>>();
            altFeatureMonikers.Push(this.featureMoniker);
            this.featureMoniker = featureMoniker;
        }

        /// <summary>
        /// Returns the moniker being replaced and restores the top alternate; continuing the
        /// example, popping gives out B, makes A current and drops the emptied stack to null. With
        /// no alternates it returns false without a backup.
        /// </summary>
        public bool TryPopFeatureMoniker(out IMoniker<IFeature> featureMoniker)
        {
            featureMoniker = null;
            if (altFeatureMonikers == null)
                return false;
            Backup();
            featureMoniker = this.featureMoniker;
            this.featureMoniker = altFeatureMonikers.Pop();
            if (altFeatureMonikers.Count == 0)
                altFeatureMonikers = null;
            return true;
        }

        /// <summary>
        /// Returns a fresh list, most recent first, so callers cannot change the stack through it;
        /// empty when there are no alternates.
        /// </summary>
        public IList<IMoniker<IFeature>> AltFeatureMonikers
        {
            get
            {
                var result = new List<IMoniker<IFeature>>();
                if (altFeatureMonikers != null)
                {
                    foreach (var item in this.altFeatureMonikers)
                        result.Add(item);
                }
                return result;
            }
        }

        public GeometricCharacteristicSymbol GeometricCharacteristicSymbol
        {
            get { return geometricCharacteristicSymbol; }
            set
            {
                if (geometricCharacteristicSymbol == value)
                    return;
                Backup();
                geometricCharacteristicSymbol = value;
            }
        }

        public IToleranceValue ToleranceValue
        {
            get { return toleranceValue; }
            // Backup runs even when the same value is assigned.
            set
            {
                Backup();
                toleranceValue = value;
            }
        }

        public IDatumSystem DatumSystem
        {
            get { return datumSystem; }
            set
            {
                // The new datum system then gets its datum reference frame moniker set from the
                // parent part definition.
                Backup();

                datumSystem = value;
                (datumSystem as DatumSystem).SetDatumReferenceFrameMoniker(GetParent<IPartDef>());
            }
        }

        public bool AllAround
        {
            get { return allAround; }
            set
            {
                // For a non-profile symbol the assignment is silently ignored.
                if (!geometricCharacteristicSymbol.Value.IsProfile())
                    return;
                if (allAround == value)
                    return;
                Backup();
                // Any change clears the designated extremities, whether the flag is turned on or
                // off.
                allAround = value;
                from = null;
                to = null;
            }
        }

        public bool AllOver
        {
            get { return allOver; }
            set
            {
                if (!geometricCharacteristicSymbol.Value.IsProfile())
                    return;
                if (allOver == value)
                    return;
                Backup();
                // As with AllAround, a change clears the extremities; the all-around flag is left
                // as it is.
                allOver = value;
                from = null;
                to = null;
            }
        }

        public bool TryGetDesignatedExtremities(out IDesignatedExtremity from, out IDesignatedExtremity to)
        {
            // The pair rule is checked before reading; the result is true only when both ends are
            // set.
            Argument.IsTrue("from & to", this.from == null && this.to == null || this.from != null && this.to != null);
            from = this.from;
            to = this.to;
            return from != null && to != null;
        }

        public void SetDesignatedExtremities(IDesignatedExtremity from, IDesignatedExtremity to)
        {
            // The pairing check comes before the profile check, so a mismatched pair is rejected
            // even for a non-profile symbol.
            Argument.IsTrue("from & to", from == null && to == null || from != null && to != null);

            if (!geometricCharacteristicSymbol.Value.IsProfile())
                return;

            if (this.from == from && this.to == to)
                return;

            Backup();
            this.from = from;
            this.to = to;
            // Setting extremities, even clearing them to null, turns both all-around and all-over
            // off.
            allAround = false;
            allOver = false;
        }

        public IEnumerable<IFeatureRelatingToleranceZoneFramework> FeatureRelatingToleranceZoneFrameworks
        {
            // Yields straight from the live list, so changing the frameworks while enumerating
            // fails as with any List enumeration.
            get
            {
                foreach (IFeatureRelatingToleranceZoneFramework item in featureRelatingToleranceZoneFrameworks)
                    yield return item;
            }
        }

        public int FeatureRelatingToleranceZoneFrameworksCount
        {
            get { return featureRelatingToleranceZoneFrameworks.Count; }
        }

        public IFeatureRelatingToleranceZoneFramework this[int index]
        {
            // The getter throws for an out-of-range index, while the setter silently ignores an
            // out-of-range index or a null value.
            get { return featureRelatingToleranceZoneFrameworks[index]; }
            set
            {
                if (index < 0 || index >= featureRelatingToleranceZoneFrameworks.Count || value == null)
                    return;
                Backup();
                featureRelatingToleranceZoneFrameworks[index] = value;
            }
        }

        public int this[IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework]
        {
            // Returns -1 when the framework is not in the list.
            get { return featureRelatingToleranceZoneFrameworks.IndexOf(featureRelatingToleranceZoneFramework); }
        }

        public bool AddFeatureRelatingToleranceZoneFramework(IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework)
        {
            // Null and entries already present by Contains equality are rejected with false and no
            // backup.
            if (featureRelatingToleranceZoneFramework == null || featureRelatingToleranceZoneFrameworks.Contains(featureRelatingToleranceZoneFramework))
                return false;
            Backup();
            featureRelatingToleranceZoneFrameworks.Add(featureRelatingToleranceZoneFramework);
            return true;
        }

        public bool RemoveFeatureRelatingToleranceZoneFramework(int index)
        {
            // An out-of-range index returns false without a backup.
            if (index < 0 || index >= featureRelatingToleranceZoneFrameworks.Count)
                return false;
            Backup();
            featureRelatingToleranceZoneFrameworks.RemoveAt(index);
            return true;
        }

        public GDTStandard Standard
        {
            get { return standard.Value; }
        }

        public bool SpecialSimultaneousRequirements
        {
            get { return specialSimultaneousRequirements; }
            set
            {
                if (specialSimultaneousRequirements == value)
                    return;
                Backup();
                specialSimultaneousRequirements = value;
            }
        }
        #endregion
    }
}
