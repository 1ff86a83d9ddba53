/*
 * Holds the data behind one sketch curve and creates SketchCurve evaluations from it: the trimmed
 * curve, an optional original curve, and construction and infinite flags. Each lifecycle hook it
 * overrides, from Added and BackedUp to id, document and unmanaged-data changes, calls the base
 * first. It then notifies one shared singleton tracker, which exposes a global update state for
 * all sketch curve definitions. Each ISketchCurveDef setter ignores an unchanged value and calls
 * Backup before writing, and the curve setters also check serializability first. Serialization
 * writes the four fields under fixed names tagged as SketchCurveDef_v1, and OnDeserialization
 * replaces the definition with a stub when either curve is reported unknown.
 */
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition object for a sketch curve
    /// </summary>
    [Serializable]
    public class SketchCurveDef : SketchCurveAppearanceBaseDef, ISketchCurveDef
    {
        /// <summary>
        /// Instance returns the Singleton&lt;GlobalUpdateStateTracker&gt; value, so every
        /// SketchCurveDef reports to one tracker.
        /// </summary>
        private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<ISketchCurveDef>
        {
            GlobalUpdateStateTracker()
            {
            }

            /// <summary>
            /// Singleton instance of the tracker
            /// </summary>
            public static GlobalUpdateStateTracker Instance
            {
                get { return OblaLio.Singleton<GlobalUpdateStateTracker>.Instance; }
            }
        }
        static readonly DefinitionGlobalUpdateStateKey globalUpdateStateKey;

        /// <summary>
        /// The key is read once here, so GlobalUpdateStateKey returns the same value for the life
        /// of the type.
        /// </summary>
        static SketchCurveDef()
        {
            globalUpdateStateKey = SketchCurveDef.GlobalUpdateStateTracker.Instance.Key;
        }
        /// <summary>
        /// Property which indicates the global update state for SketchCurveDef across all open documents
        /// </summary>
        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get { return SketchCurveDef.GlobalUpdateStateTracker.Instance.UpdateState; }
        }

        /// <summary>
        /// Property which returns the inheritance key for the global update state property. Used to register inheriting property
        /// </summary>
        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            get { return globalUpdateStateKey; }
        }

        protected internal override void DeleteUnmanagedData()
        {
            base.DeleteUnmanagedData();
            // Passes the definition's current document to the tracker after the base cleanup.
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(base.Document);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            // Both the old and the new document are passed to the tracker.
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            SketchCurveDef.GlobalUpdateStateTracker.Instance.OnIdChanged(base.Document);
        }

        /// <summary>
        /// Remapping ids is reported to the tracker the same way as a single id change.
        /// </summary>
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            SketchCurveDef.GlobalUpdateStateTracker.Instance.OnIdChanged(base.Document);
        }

        protected override void BackedUp()
        {
            base.BackedUp();
            // A backup is reported to the tracker as a modification of the document.
            SketchCurveDef.GlobalUpdateStateTracker.Instance.OnModified(base.Document);
        }

        /// <summary>
        /// Constructor for a SketchCurveDef
        /// </summary>
        public SketchCurveDef(ISketchCurveContainer parent, Color? color, bool? defaultVisibility, ITrimmedCurve curve, bool isConstruction, bool isInfinite) : base(parent.Definition, color, defaultVisibility)
        {
            // Validation happens before the curve is stored, and a null curve is accepted;
            // originalCurve starts null.
            ValidateTrimmedCurve(curve);
            this.curve = curve;
            this.isConstruction = isConstruction;
            this.isInfinite = isInfinite;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected SketchCurveDef(SketchCurveDef other) : base(other)
        {
            // References are copied, so the clone and other share the same curve objects; Clone
            // uses this constructor.
            this.curve = other.curve;
            this.originalCurve = other.originalCurve;
            this.isConstruction = other.isConstruction;
            this.isInfinite = other.isInfinite;
        }

        ISketchCurve ISketchCurveDef.GetEvaluation(IEvalContext context)
        {
            // The cast throws if the base evaluation is not an ISketchCurve.
            return (ISketchCurve)((IDefinition)this).GetEvaluation(context);
        }
        ISketchCurveContainerDef ISketchCurveDef.Parent
        {
            get { return (ISketchCurveContainerDef)((IDefinition)this).Parent; }
        }

        /// <summary>
        /// Clone an instance of the SketchCurveDef.
        /// </summary>
        public override IDefinition Clone()
        {
            return new SketchCurveDef(this);
        }

        /// <summary>
        /// Calls SketchCurve(context, this) which constructs the evaluation object. 
        /// </summary>
        /// <param name="context">The EvalContext object which defines the position and orientation of the
        /// new evaluation. If the new object is being created as a child of an existing evaluation, the
        /// GetEquivalentXXX method should be used to compute the proper context</param>
        /// <returns> The new instance of the SketchCurve object.</returns>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SketchCurve(context, this);
        }

        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            SketchCurveDef.GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }
        
        #region ISerializable and ISerializationProxy
        /// <summary>
        /// DeserializationProxy constructor.
        /// </summary>
        protected internal SketchCurveDef(IDeserializationProxy proxy) : base(proxy)
        { }

        /// <summary>
        /// Writes the curve data for serialization.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Declared new, so it hides the base GetObjectData instead of overriding it. A call
            // through a base-typed reference runs the base version.
            base.GetObjectData(info, context);

            info.AddValue("curve", curve);
            info.AddValue("isConstruction", isConstruction);
            info.AddValue("isInfinite", isInfinite);
            info.AddValue("originalCurve", originalCurve);

            // Tags the stored data with SketchCurveDef_v1, whose fields SetObjectData copies back.
            DeserializationProxy.SetType(info, typeof(global::OblaLio.Serialization.SketchCurveDef_v1));
        }

        internal void SetObjectData(global::OblaLio.Serialization.SketchCurveDef_v1 data)
        {
            // Restores all four fields directly, without validation or Backup.
            this.curve = data.curve;
            this.isConstruction = data.isConstruction;
            this.isInfinite = data.isInfinite;
            this.originalCurve = data.originalCurve;
        }
        #endregion

        /// <summary>
        /// Gives hidden-style sketch curves a thin line weight when they lack a valid one. This
        /// happens only for a non-null, non-lightweight document with a non-null release table in
        /// which no value is 20 or more. Example: a table with values 18 and 19 runs the pass, a
        /// table holding 20 skips it, and an empty table runs it.
        /// </summary>
        public static void TryAssignLineWeightToHiddenSketchCurves(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
            {
                return;
            }
            if (isLightweight)
            {
                return;
            }
            if (highestSavedFromReleaseVersionTableOriginal == null)
            {
                return;
            }
            bool allBelowVersion20 = true;
            foreach (KeyValuePair<Guid, int> keyValuePair in highestSavedFromReleaseVersionTableOriginal)
            {
                if (keyValuePair.Value >= 20)
                {
                    allBelowVersion20 = false;
                    break;
                }
            }
            if (!allBelowVersion20)
            {
                return;
            }
            // Only curves whose line style is the system Hidden style and whose weight is not
            // valid are changed; a null or non-system style is left alone.
            foreach (ISketchCurveDef sketchCurveDef in Collections.Walk.Filter<ISketchCurveDef>(doc.Definitions))
            {
                LineStyleId lineStyleId = ((IHasLayerDef)sketchCurveDef).LineStyleId;
                if (lineStyleId != null)
                {
                    SystemLineStyleId systemLineStyleId = lineStyleId as SystemLineStyleId;
                    if (systemLineStyleId != null && systemLineStyleId.Type == SystemLineStyleId.SystemLineStyleType.Hidden && !((IHasLayerDef)sketchCurveDef).LineWeight.IsValid)
                    {
                        ((IHasLayerDef)sketchCurveDef).LineWeight = LineWeight.Thin;
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets called when the definition has been deserialized. 
        /// Deserialization failures can lead to a definition that has invalid data.
        /// </summary>
        /// <param name="sender"></param>
        /// <remarks>
        /// If a definition was serialized with unknown data (likely a geometry with a geometry type without a known implemenation),
        /// then replace the definition with a serialization stub.
        /// </remarks>
        public void OnDeserialization(object sender)
        {
            // In standalone runtime the definition is kept as deserialized, even with unknown
            // curves.
            if (RuntimeHelper.IsStandalone)
            {
                return;
            }
            // An unknown trimmed or original curve replaces the whole definition, not just that
            // curve.
            if (CurveHelper.IsUnknownCurve(curve) || CurveHelper.IsUnknownCurve(originalCurve))
            {
                base.ReplaceWithSerializationStub();
            }
        }

        private static void ValidateTrimmedCurve(ITrimmedCurve trimCurve)
        {
            // Null skips the checks. Otherwise the trimmed curve and its underlying IHasCurve
            // curve must both pass the XML serializability check, or an exception carrying the
            // failure message is thrown.
            if (trimCurve == null)
            {
                return;
            }
            string failureMessage;
            if (!XmlFieldSerializer.CheckSerializableObject(trimCurve, out failureMessage) || !XmlFieldSerializer.CheckSerializableObject(((IHasCurve)trimCurve).Curve, out failureMessage))
            {
                throw Error.UnexpectedCaseException(failureMessage);
            }
        }

        #region ISketchCurveDef Members

        ITrimmedCurve ISketchCurveDef.TrimmedCurve
        {
            get
            {
                return this.curve;
            }
            set
            {
                // Interface operands compare by reference, so assigning the same object makes no
                // backup. An equal but distinct curve is still treated as a change.
                if (value == this.curve)
                {
                    return;
                }
                // Validation runs before Backup, so a rejected curve throws with no backup and no
                // change.
                ValidateTrimmedCurve(value);
                Backup();
                this.curve = value;
                this.originalCurve = null; // we effectivly forget about the original curve for now.
            }
        }

        ITrimmedCurve ISketchCurveDef.OriginalTrimmedCurve
        {
            get
            {
                return this.originalCurve;
            }
            set
            {
                if (value == this.originalCurve)
                {
                    return;
                }
                // Unlike the TrimmedCurve setter, this one leaves the trimmed curve as it is.
                ValidateTrimmedCurve(value);
                Backup();
                this.originalCurve = value;
            }
        }
        bool ISketchCurveDef.IsConstruction
        {
            get
            {
                return this.isConstruction;
            }
            set
            {
                // Same skip-then-Backup order as the curve setters, without validation.
                if (value == this.isConstruction)
                {
                    return;
                }
                base.Backup();
                this.isConstruction = value;
            }
        }
        bool ISketchCurveDef.IsInfinite
        {
            get
            {
                return this.isInfinite;
            }
            set
            {
                if (value == this.isInfinite)
                {
                    return;
                }
                Backup();
                this.isInfinite = value;
            }
        }
        #endregion

        #region IHasLayerDef Members
        /// <summary>
        /// Forwards both ways to the base LayerId, with no extra checks here.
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

        /// <summary>
        /// Typed view of this object, through which subclasses reach the explicitly implemented
        /// ISketchCurveDef members.
        /// </summary>
        protected ISketchCurveDef ISketchCurveDef
        {
            get { return (ISketchCurveDef)this; }
        }

        private OblaLio.Geometry.ITrimmedCurve curve;
        /// <summary>
        /// May be null, and is cleared whenever a different curve is set through
        /// ISketchCurveDef.TrimmedCurve.
        /// </summary>
        private OblaLio.Geometry.ITrimmedCurve originalCurve;

        private bool isConstruction;
        private bool isInfinite;
    }
}
