/*
 * Defines a center line annotation: it holds a moniker to a drawing view, a moniker to the
 * referenced geometry and a table of optional relative offsets for each end type, and builds
 * CenterLine evaluations from them. Update checks that both monikers resolve and moves the
 * definition onto the drawing sheet that owns the view. That view comes either from the stored
 * moniker or from the occurrence moniker of the geometry. Offsets are edited through OffsetTable,
 * a versioned wrapper over the local dictionary whose change events raise CreatedInVersion to
 * Release4. Copying and deserialization rebuild the dictionary entry by entry, so a copy does not
 * share it with its source.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Serialization;
using UI = OblaLio.UserInterface;

namespace OblaLio
{
    [Serializable]
    [XmlType(IncludeInSchema = true)]
    public class CenterLineDef : VersionedDefinitionWithUpdate, ICenterLineDef
    {
        /// <summary>
        /// Explicit drawing view moniker from the constructor. It may be null, in which case
        /// ActualAnnotationViewMoniker derives the view from referenceGeometry.
        /// </summary>
        private IMoniker<IDrawingView> drawingViewMoniker;

        /// <summary>
        /// Moniker to the geometry the center line is built on. The public constructor rejects
        /// null, though Update and ActualAnnotationViewMoniker still test for it.
        /// </summary>
        private IMoniker<IGeometric> referenceGeometry;

        /// <summary>
        /// Relative offset for each end type, where a null value leaves that end at its default
        /// snap parameter. The public constructor seeds it with all six initial keys mapped to
        /// null.
        /// </summary>
        private IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> localDataDictionary;

        /// <summary>
        /// Fixed key set used to seed offset dictionaries: the four cross ends followed by the two
        /// ends of a free line.
        /// </summary>
        private static IEnumerable<CenterLineOffsetType> CenterLineOffsetTypeInitialKeys 
        { 
            get
            {
                yield return CenterLineOffsetType.North;
                yield return CenterLineOffsetType.South;
                yield return CenterLineOffsetType.East;
                yield return CenterLineOffsetType.West;
                yield return CenterLineOffsetType.NorthFree;
                yield return CenterLineOffsetType.SouthFree;
            }
        }

        /// <summary>
        /// Builds a dictionary with the six initial keys all mapped to null, keyed by the plain
        /// enum.
        /// </summary>
        public static Dictionary<CenterLineOffsetType, double?> GetEmptyOffsetDictionary()
        {
            var dict = new Dictionary<CenterLineOffsetType, double?>();
            foreach (var type in CenterLineOffsetTypeInitialKeys)
            {
                dict[type] = null;
            }
            return dict;
        }

        /// <summary>
        /// Same six null entries, but keyed by ExtensibleEnum. Each plain enum value goes in
        /// through its implicit conversion.
        /// </summary>
        public static Dictionary<ExtensibleEnum<CenterLineOffsetType>, double?> GetEmptyOffsetExtensibleDictionary()
        {
            var dict = new Dictionary<ExtensibleEnum<CenterLineOffsetType>, double?>();
            foreach (var type in CenterLineOffsetTypeInitialKeys)
            {
                dict[type] = null;
            }
            return dict;
        }

        public CenterLineDef(IDefinition parent, IMoniker<IDrawingView> annotationViewMoniker, IMoniker<IGeometric> referenceGeometry)
            : base(parent)
        {
            // Only referenceGeometry is checked here; a null view moniker is allowed.
            Argument.IsNotNull("referenceGeometry", referenceGeometry);

            this.drawingViewMoniker = annotationViewMoniker;
            this.referenceGeometry = referenceGeometry;

            localDataDictionary = GetEmptyOffsetExtensibleDictionary();
        }

        /// <summary>
        /// Copy constructor used by Clone. Monikers are shared by reference, while offsets are
        /// copied into a new dictionary so edits on the clone do not reach the original. When other
        /// has no dictionary, this one stays null.
        /// </summary>
        protected CenterLineDef(CenterLineDef other)
            : base(other)
        {
            drawingViewMoniker = other.drawingViewMoniker;
            referenceGeometry = other.referenceGeometry;

            // Deep-copy the Local Data Dictionary
            if (localDataDictionary != null)
                localDataDictionary.Clear();
            if (other.localDataDictionary != null)
            {
                if (localDataDictionary == null)
                    localDataDictionary = new Dictionary<ExtensibleEnum<CenterLineOffsetType>, double?>();
                foreach (var pair in other.localDataDictionary)
                    localDataDictionary[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Gets the evaluation of this definition, updating it if necessary.
        /// </summary>
        public new ICenterLine GetEvaluation(IEvalContext context)
        {
            // The cast holds when the base hands back the evaluation made by CreateEvaluation,
            // which is a CenterLine.
            return (ICenterLine)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CenterLine(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new CenterLineDef(this);
        }

        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        /// <summary>
        /// The key and the worker from CreateDefinitionUpdateWorker both come from
        /// DefaultDefinitionUpdateWorkerWithNoPostUpdate, so they must stay paired if either is
        /// changed.
        /// </summary>
        static CenterLineDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        /// <summary>
        ///  Creates an instance of the Definition's call context
        /// </summary>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        ///  Gets the corresponding DefinitionUpdateWorkerKey of this Definition's call context
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Returns false when the geometry or the effective view cannot be resolved in Document.
        /// Otherwise, if the view's definition lives on a different drawing sheet than this
        /// definition's current parent sheet, the definition is reparented to the view's sheet. A
        /// parent that is not a sheet is left alone. Returns true even when the view definition
        /// lookup fails.
        /// </summary>
        public override bool Update()
        {
            if (referenceGeometry != null && !referenceGeometry.IsResolvable(Document))
                return false;
            // This local shadows the field and falls back to the derived view when no explicit one
            // is stored.
            var drawingViewMoniker = ActualAnnotationViewMoniker;
            if (drawingViewMoniker != null)
            {
                if (!drawingViewMoniker.IsResolvable(Document))
                    return false;

                IDrawingViewDef definition;
                if (Definition.TryGetDefinition(Document, drawingViewMoniker, out definition))
                {
                    IDrawingSheetDef sheetDef = definition.Parent;
                    IDrawingSheetDef currentDef = IDefinition.Parent as IDrawingSheetDef;
                    if (currentDef != null && sheetDef != null && sheetDef != currentDef)
                    {
                        IDefinition.Parent = sheetDef;
                    }
                }
            }
            return true;
        }

        #region Serialization
#pragma warning disable 628
        /// <summary>
        /// Leaves the fields unset; SetObjectData fills them from a CenterLineDef_v1 record.
        /// </summary>
        [Obsolete(DeserializationProxy.Message)]
        protected internal CenterLineDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }
#pragma warning restore 628

        /// <summary>
        /// Writes both monikers and, when present, the offsets as an array of pairs, then marks the
        /// data so it deserializes through CenterLineDef_v1. A null dictionary writes no entry at
        /// all.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("drawingViewMoniker", drawingViewMoniker);
            info.AddValue("referenceGeometry", referenceGeometry);
            if (localDataDictionary != null)
                info.AddValue("localDataDictionary", localDataDictionary.ToArray());
            DeserializationProxy.SetType(info, typeof(CenterLineDef_v1));
        }

        /// <summary>
        /// Restores fields from the versioned record. The dictionary is always recreated, so a
        /// record without offsets yields an empty dictionary rather than one seeded with the six
        /// null keys. Add throws on a duplicate key.
        /// </summary>
        internal void SetObjectData(CenterLineDef_v1 data)
        {
            this.drawingViewMoniker = data.drawingViewMoniker;
            this.referenceGeometry = data.referenceGeometry;
            this.localDataDictionary = new Dictionary<ExtensibleEnum<CenterLineOffsetType>, double?>();
            if (data.localDataDictionary != null)
                foreach (var pair in data.localDataDictionary)
                    localDataDictionary.Add(pair);
        }
        #endregion

        /// <summary>
        /// Resolves the view in this order: the stored moniker first. Next, the instance moniker of
        /// referenceGeometry, when that is an occurrence moniker whose instance resolves to a
        /// drawing view definition in Document. Otherwise null.
        /// </summary>
        public IMoniker<IDrawingView> ActualAnnotationViewMoniker
        {
            get
            {
                if (drawingViewMoniker != null)
                    return drawingViewMoniker;
                var occMoniker = referenceGeometry as IOccurrenceMoniker;
                if (occMoniker != null)
                {
                    var moniker = occMoniker.InstanceMoniker;
                    if (moniker != null)
                    {
                        IDrawingViewDef drawingViewDef;
                        if (Definition.TryGetDefinition<IDrawingViewDef>(Document, moniker, out drawingViewDef))
                            return moniker.ConvertToTypedMoniker<IDrawingView>();
                    }
                }
                return null;
            }
        }

        public IMoniker<IDrawingView> AnnotationViewMoniker
        {
            get { return drawingViewMoniker; }
        }

        public IMoniker<IGeometric> ReferenceGeometry
        {
            get { return referenceGeometry; }
        }

        /// <summary>
        /// Accessor handed to the versioned wrapper so that it reads the dictionary from the
        /// definition.
        /// </summary>
        private static IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> GetLocalDataDictionary(CenterLineDef def)
        {
            return def.localDataDictionary;
        }

        //versioned dictionary
        private IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> versionedDict;
        /// <summary>
        /// Created lazily and cached. Edits made through it fire the wrapper's events, which raise
        /// the creation version.
        /// </summary>
        public IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> OffsetTable
        {
            get 
            {
                if (versionedDict == null)
                    versionedDict = new CenterLineVersionedDictionaryFieldWrapper(this, GetLocalDataDictionary);
                return versionedDict;
            }
        }

        /// <summary>
        /// Subscribes to its own add, remove and change events, so every kind of edit promotes the
        /// owning definition.
        /// </summary>
        protected class CenterLineVersionedDictionaryFieldWrapper : Definition.VersionedDictionaryFieldWrapper<ExtensibleEnum<CenterLineOffsetType>, double?, CenterLineDef>
        {
            public CenterLineVersionedDictionaryFieldWrapper(CenterLineDef def, GetValue<CenterLineDef, IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?>> getDictionaryFromDefinition)
                : base(def, getDictionaryFromDefinition)
            {
                ItemAdded += DictionaryItemAdded;
                ItemRemoved += DictionaryItemRemoved;
                ItemChanged += DictionaryItemChanged;
            }

            /// <summary>
            /// Raises CreatedInVersion to Release4 when it is older and leaves newer versions
            /// unchanged. CalculateCenterLineGeometry uses the same Release4 threshold to decide
            /// whether a zero-length free line is invalid.
            /// </summary>
            private void TryUpgrade()
            {
                CenterLineDef def = Definition;
                if (def.CreatedInVersion < BuildVersion.MajorReleaseVersions.Release4)
                    def.CreatedInVersion = BuildVersion.MajorReleaseVersions.Release4;
            }

            private void DictionaryItemAdded(object sender, SubjectEventArgs<KeyValuePair<ExtensibleEnum<CenterLineOffsetType>, double?>> e)
            {
                TryUpgrade();
            }

            private void DictionaryItemRemoved(object sender, SubjectEventArgs<KeyValuePair<ExtensibleEnum<CenterLineOffsetType>, double?>> e)
            {
                TryUpgrade();
            }

            private void DictionaryItemChanged(object sender, ValueChangedEventArgs<KeyValuePair<ExtensibleEnum<CenterLineOffsetType>, double?>> e)
            {
                TryUpgrade();
            }
        }

    }
}
