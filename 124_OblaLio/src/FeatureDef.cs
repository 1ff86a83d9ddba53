/*
 * Defines a feature as an ordered list of monikers to evaluations, plus a set of lock flags. Each
 * constructor fills the list, records the definition with DefinitionLogger and creates a feature
 * caption in the document's presentation. Update decides whether the feature still resolves, with
 * a rule that depends on which feature interfaces the instance implements. The static lookups scan
 * the document's definitions for a feature that matches given monikers or a given pattern.
 * Serialization writes the fields under a FeatureDef_v1 tag and reads them back through
 * SetObjectData. OnDeserialization recreates the caption if none points at this definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Collections;

namespace OblaLio
{
	/// <summary>
	/// Definition of a feature made up of nominal faces or nominal holes.
	/// </summary>
	[Serializable]
    public class FeatureDef : VersionedDefinition, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>, ISerializable, IDeserializationCallback, IFeatureDef, IHasLayerDef
    {
        /// <summary>
        /// Order follows the constructor input. Nothing in this class adds to or removes from the
        /// list; SetObjectData replaces it wholesale, and the copy constructor takes the same list
        /// instance.
        /// </summary>
        private List<IMoniker<IEvaluation>> evaluationsMonikers;

        /// <summary>
        /// Each flag is stored, cloned and serialized, and is changed only through its setter,
        /// which calls Backup first.
        /// </summary>
        private bool locked;
        private bool lockedImplicitX;
        private bool lockedImplicitY;
        private bool lockedImplicitZ;
        private bool lockedImplicitU;
        private bool lockedImplicitV;
        private bool lockedImplicitW;

        internal FeatureDef(IPartDef parent, params INominalFace[] nominalFaces)
            : base(parent)
        {
            evaluationsMonikers = new List<IMoniker<IEvaluation>>(nominalFaces.Length);
            foreach (INominalFace nominalFace in nominalFaces)
            {
                // The cast gives both operands of ?? a common type. If the face belongs to a
                // nominal hole, the hole's moniker is stored instead of the face's own.
                IHasMoniker<IEvaluation> subject = (IHasMoniker<IEvaluation>)NominalHole.GetNominalHole(nominalFace) ?? nominalFace;
                evaluationsMonikers.Add(subject.Moniker);
            }

            // Every construction path, including SetObjectData after deserialization, makes this
            // same call.
            DefinitionLogger<FeatureDef>.OnDefinitionEncountered();

            // The caption is not kept in a field. OnDeserialization later finds it among the
            // presentation's children by comparing its Subject with this definition.
            new CaptionDef(Presentation.GetPresentationDef(parent.Document), this, " ", CaptionType.Feature);
        }

        /// <summary>
        /// Does the same as the params overload, but sizes the list from the collection's Count.
        /// </summary>
        internal FeatureDef(IPartDef parent, ICollection<INominalFace> nominalFaces)
            : base(parent)
        {
            evaluationsMonikers = new List<IMoniker<IEvaluation>>(nominalFaces.Count);
            foreach (INominalFace nominalFace in nominalFaces)
            {
                IHasMoniker<IEvaluation> subject = (IHasMoniker<IEvaluation>)NominalHole.GetNominalHole(nominalFace) ?? nominalFace;
                evaluationsMonikers.Add(subject.Moniker);
            }

            DefinitionLogger<FeatureDef>.OnDefinitionEncountered();

            new CaptionDef(Presentation.GetPresentationDef(parent.Document), this, " ", CaptionType.Feature);
        }

        internal FeatureDef(IPartDef parent, ICollection<IMoniker<INominalFace>> nominalFacesMonikers)
            : base(parent)
        {
            // Unlike the face-based constructors, this one does no nominal-hole substitution. Each
            // face moniker is converted to an evaluation moniker as given.
            evaluationsMonikers = new List<IMoniker<IEvaluation>>(nominalFacesMonikers.Select(m => m.ConvertToTypedMoniker<IEvaluation>()));
            DefinitionLogger<FeatureDef>.OnDefinitionEncountered();
            new CaptionDef(Presentation.GetPresentationDef(parent.Document), this, " ", CaptionType.Feature);
        }

        /// <summary>
        /// Used by Clone. It copies the lock flags by value but takes the evaluationsMonikers
        /// reference, not a copy.
        /// </summary>
        protected FeatureDef(FeatureDef other)
            : base(other)
        {
            evaluationsMonikers = other.evaluationsMonikers;
            locked = other.locked;
            lockedImplicitX = other.lockedImplicitX;
            lockedImplicitY = other.lockedImplicitY;
            lockedImplicitZ = other.lockedImplicitZ;
            lockedImplicitU = other.lockedImplicitU;
            lockedImplicitV = other.lockedImplicitV;
            lockedImplicitW = other.lockedImplicitW;
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Feature(context, this);
        }

        #region IDefinition Members

        public override IDefinition Clone()
        {
            return new FeatureDef(this);
        }

        #endregion
        /// <summary>
        /// Hides the base method with a typed result. The explicit cast throws InvalidCastException
        /// if the base evaluation is not an IFeature.
        /// </summary>
        public new IFeature GetEvaluation(IEvalContext context)
        {
            return (IFeature)base.GetEvaluation(context);
        }


        #region IDefinitionWithUpdate Members

        /// <summary>
        /// Shared by all instances, so every FeatureDef reports the same worker key.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// See <see cref="DefinitionUpdateWorkerKey"/>
        /// </summary>
        public DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

        /// <summary>
        /// See <see cref="IDefinitionWithUpdate.Update"/>
        /// Returns true if a referenced nominal is resolvable.
        /// Width features require all nominals to be resolvable, pattern features check the pattern.
        /// </summary>
        public bool Update()
        {
            // The dimension scan applies only to spherical, cylindrical, width and pattern
            // features. For them, containsDimensions becomes true only when some document
            // definition is a non-basic dimension whose Id is among this definition's ChildIds.
            // For every other kind it is true without a scan. When it stays false, Update returns
            // false.
            bool containsDimensions = false;
            IDocument scDocument = Document;

            if (this is ISphericalSurfaceFeatureDef || this is ICylindricalSurfaceFeatureDef || this is IWidthFeatureDef || this is IPatternFeatureDef)
            {
                foreach (IDefinition definition in scDocument.Definitions)
                {
                    IDimensionRepresentationDef dimension = definition as IDimensionRepresentationDef;
                    if (dimension != null)
                    {
                        if (ChildIds.Contains(dimension.Id))
                        {
                            if (!dimension.IsBasic)
                            {
                                containsDimensions = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
                containsDimensions = true;

            if (containsDimensions)
            {
                // All-over features count as resolvable without checking any moniker.
                if (this is IAllOverFeatureDef)
                    return true;

                // One resolvable edge returns true. If no edge resolves, control falls through to
                // the later checks rather than returning false.
                if (this is IAllAroundFeatureDef)
                {
                    foreach (IMoniker<INominalEdge> nominalEdgeMoniker in ((IAllAroundFeatureDef)this).NominalEdgesMonikers)
                    {
                        if (nominalEdgeMoniker != null && nominalEdgeMoniker.IsResolvable(scDocument, this))
                            return true;
                    }
                }

                // Width features need every moniker to resolve, and a null moniker fails. An empty
                // list returns true, because the loop never runs.
                if (this is IWidthFeatureDef)
                {
                    foreach (IMoniker<IEvaluation> evaluationsMoniker in evaluationsMonikers)
                    {
                        if (evaluationsMoniker == null || !evaluationsMoniker.IsResolvable(scDocument, this))
                        {
                            return false;
                        }
                    }
                    return true;
                }

                // Pattern features depend only on their pattern moniker. The face monikers are not
                // consulted here.
                if (this is IPatternFeatureDef)
                {
                    IPatternFeatureDef thisTFD = this as IPatternFeatureDef;
                    if (thisTFD.Pattern != null && thisTFD.Pattern.IsResolvable(scDocument, this))
                    {
                        return true;
                    }
                }
                else
                {
                    // Datum target sets are judged only by whether they have any children.
                    if (this is IDatumTargetSetFeatureDef)
                        return (ChildIds.Count > 0);

                    // For the remaining kinds, one resolvable moniker is enough. An empty list, or
                    // one holding only nulls or unresolvable entries, returns false.
                    foreach (IMoniker<IEvaluation> evaluationsMoniker in evaluationsMonikers)
                    {
                        if ((evaluationsMoniker != null) && (evaluationsMoniker.IsResolvable(scDocument, this)))
                        {
                            return true;
                        }
                    }
                }

            }
            return false;
        }
        #endregion

        #region Overriding ILinkedListNode
        #region ILinkedListNode<IDefinitionWithUpdate> Members

        /// <summary>
        /// The links are neither binary- nor XML-serialized, so both start as null after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private ILinkedListNode<IDefinitionWithUpdate> next;
        public ILinkedListNode<IDefinitionWithUpdate> Next { get { return next; } set { next = value; } }

        [NonSerialized]
        [XmlIgnore]
        private ILinkedListNode<IDefinitionWithUpdate> previous;
        public ILinkedListNode<IDefinitionWithUpdate> Previous { get { return previous; } set { previous = value; } }

        /// <summary>
        /// The node's payload is the definition itself.
        /// </summary>
        public IDefinitionWithUpdate Data { get { return this; } }

        #endregion
        #endregion


        /// <summary>
        /// Wraps the single moniker in a one-element array. The parent null check happens in the
        /// overload it calls.
        /// </summary>
        public static bool TryGetFeatureDefinition(IPartDef parent, IMoniker<IEvaluation> moniker, out IFeatureDef featureDefinition)
        {
            Argument.IsNotNull(nameof(moniker), moniker);
            return TryGetFeatureDefinition(parent, new[] { moniker }, out featureDefinition);
        }

        /// <summary>
        /// Returns the first definition, in document order, whose moniker count equals
        /// monikers.Count and all of whose monikers are contained in the given collection. The
        /// check runs one way only: a feature holding {A, A} matches the query {A, B}, since both
        /// have two monikers and A is contained in the query. Order does not matter, so {A, B}
        /// matches {B, A}.
        /// </summary>
        public static bool TryGetFeatureDefinition(IPartDef parent, ICollection<IMoniker<IEvaluation>> monikers, out IFeatureDef featureDefinition)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(monikers), monikers);
            Argument.IsGreaterThan(nameof(monikers), monikers.Count, 0);

            featureDefinition = null;
            foreach (IDefinition definition in parent.Document.Definitions)
            {
                IFeatureDef feature = definition as IFeatureDef;
                if (feature != null && feature.MonikersCount == monikers.Count)
                {
                    bool isMatch = true;

                    foreach (IMoniker<IEvaluation> m in feature.Monikers)
                    {
                        if (!monikers.Contains(m))
                        {
                            isMatch = false;
                            break;
                        }
                    }

                    if (isMatch)
                    {
                        featureDefinition = feature;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first pattern feature whose Pattern compares equal to patternMoniker with
        /// ==. It does not check whether the pattern resolves.
        /// </summary>
        public static bool TryGetFeatureDefinition(IPartDef parent, IMoniker<IPattern> patternMoniker, out IFeatureDef featureDefinition)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(patternMoniker), patternMoniker);

            featureDefinition = null;
            foreach (IDefinition definition in parent.Document.Definitions)
            {
                IPatternFeatureDef feature = definition as IPatternFeatureDef;
                if (feature != null && feature.Pattern == patternMoniker)
                {
                    featureDefinition = feature;
                    return true;
                }
            }
            return false;
        }

        #region Moniker Stuff

        /// <summary>
        /// Adds the layer id to the ids the base walks, so any id traversal also reaches the layer
        /// reference.
        /// </summary>
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);
            action(layerId);
        }

        /// <summary>
        /// Remaps the layer id along with the base ids, so the layer reference survives an id
        /// conversion.
        /// </summary>
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            layerId = convertOldIdToNewId(layerId);
        }

        #endregion
        #region Layer stuff
        private ObjectId layerId;
        /// <summary>
        /// Reachable only through the IHasLayerDef interface. Setting the same value neither calls
        /// Backup nor writes anything.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get { return this.layerId; }
            set
            {
                if (value == this.layerId) { return; }
                this.Backup();
                this.layerId = value;
            }
        }

        /// <summary>
        /// The getter always returns null and the setter discards its value, so this definition
        /// reports no layer lock state of its own.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get
            {
                return null;
            }
            set
            {
                return;
            }
        }

        /// <summary>
        /// The line style and weight are fixed at null and LineWeight.None, and assignments to them
        /// are ignored.
        /// </summary>
        LineStyleId IHasLayerDef.LineStyleId { get { return null; } set { } }
        LineWeight IHasLayerDef.LineWeight { get { return LineWeight.None; } set { } }
        #endregion

        #region Serialization


        /// <summary>
        /// Serialization constructor.
        /// </summary>
        /// <param name="proxy">The deserialization proxy.</param>
        protected internal FeatureDef(IDeserializationProxy proxy) : base((Serialization.IDeserializationProxy)proxy)
        {
        }

        /// <summary>
        /// Hides the base GetObjectData. The moniker list is written as an array, and the data is
        /// tagged with FeatureDef_v1, the type that SetObjectData reads from.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evaluationsMonikers", this.evaluationsMonikers.ToArray());
            info.AddValue("locked", this.locked);
            info.AddValue("lockedImplicitX", this.lockedImplicitX);
            info.AddValue("lockedImplicitY", this.lockedImplicitY);
            info.AddValue("lockedImplicitZ", this.lockedImplicitZ);
            info.AddValue("lockedImplicitU", this.lockedImplicitU);
            info.AddValue("lockedImplicitV", this.lockedImplicitV);
            info.AddValue("lockedImplicitW", this.lockedImplicitW);
            DeserializationProxy.SetType(info, typeof(FeatureDef_v1));
        }

        internal void SetObjectData(FeatureDef_v1 data)
        {
            // When the data holds nominal face monikers, they are converted and used, and the
            // evaluation monikers are ignored. For example, two face monikers give a two-entry
            // list no matter what evaluationsMonikers holds. Only when there are no face monikers
            // is evaluationsMonikers copied.
            this.evaluationsMonikers = data.nominalFacesMonikers.Length > 0 ?
                                       new List<IMoniker<IEvaluation>>(data.nominalFacesMonikers.Select(m => m.ConvertToTypedMoniker<IEvaluation>())) :
                                       new List<IMoniker<IEvaluation>>(data.evaluationsMonikers);
            this.locked = data.locked;
            this.lockedImplicitX = data.lockedImplicitX;
            this.lockedImplicitY = data.lockedImplicitY;
            this.lockedImplicitZ = data.lockedImplicitZ;
            this.lockedImplicitU = data.lockedImplicitU;
            this.lockedImplicitV = data.lockedImplicitV;
            this.lockedImplicitW = data.lockedImplicitW;  
            // Matches the logging call in the constructors, which the proxy constructor does not
            // make.
            DefinitionLogger<FeatureDef>.OnDefinitionEncountered();
        }

        public void OnDeserialization(object sender)
        {
            bool captionExists = false;
            // Relies on an IPartDef parent being reachable once deserialization has finished.
            IPresentationDef presentationDef = Presentation.GetPresentationDef(GetParent<IPartDef>().Document);
            foreach (IDefinition definition in presentationDef.GetChildren<IDefinition>())
            {
                ICaptionDef captionDef = definition as ICaptionDef;
                if (captionDef != null)
                {
                    IDefinition subject = captionDef.Subject;
                    // Compares the caption's subject with this definition, so a caption created
                    // before serialization is reused rather than duplicated.
                    if (subject != null && subject == this)
                    {
                        captionExists = true;
                        break;
                    }
                }
            }

            if (!captionExists)
                new CaptionDef(presentationDef, this, " ", CaptionType.Feature);
        }

        #endregion

        #region IFeatureDef Members

        public IEnumerable<IMoniker<IEvaluation>> Monikers
        {
            get
            {
                // Yields the entries one at a time instead of returning the list, so callers
                // cannot modify the stored list through this property.
                foreach (IMoniker<IEvaluation> m in this.evaluationsMonikers)
                    yield return m;
            }
        }

        public int MonikersCount { get { return this.evaluationsMonikers.Count; } }

        /// <summary>
        /// Setting the current value neither calls Backup nor writes anything. Otherwise Backup
        /// runs before the change is stored.
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set
            {
                if (this.locked == value)
                    return;

                Backup();
                this.locked = value;
            }
        }

        /// <summary>
        /// Each implicit axis flag, X through W, follows the same pattern as Locked: setting the
        /// same value does nothing, and Backup runs before any change.
        /// </summary>
        public bool LockedImplicitX
        {
            get { return lockedImplicitX; }
            set
            {
                if (this.lockedImplicitX == value)
                    return;

                Backup();
                this.lockedImplicitX = value;
            }
        }

        public bool LockedImplicitY
        {
            get { return lockedImplicitY; }
            set
            {
                if (this.lockedImplicitY == value)
                    return;

                Backup();
                this.lockedImplicitY = value;
            }
        }

        public bool LockedImplicitZ
        {
            get { return lockedImplicitZ; }
            set
            {
                if (this.lockedImplicitZ == value)
                    return;

                Backup();
                this.lockedImplicitZ = value;
            }
        }

        public bool LockedImplicitU
        {
            get { return lockedImplicitU; }
            set
            {
                if (this.lockedImplicitU == value)
                    return;

                Backup();
                this.lockedImplicitU = value;
            }
        }

        public bool LockedImplicitV
        {
            get { return lockedImplicitV; }
            set
            {
                if (this.lockedImplicitV == value)
                    return;

                Backup();
                this.lockedImplicitV = value;
            }
        }

        /// <summary>
        /// The last axis flag. Like the others, it is copied by the copy constructor, written by
        /// GetObjectData and restored by SetObjectData.
        /// </summary>
        public bool LockedImplicitW
        {
            get { return lockedImplicitW; }
            set
            {
                if (this.lockedImplicitW == value)
                    return;

                Backup();
                this.lockedImplicitW = value;
            }
        }

        #endregion
    }
}
