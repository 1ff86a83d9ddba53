/*
 * Holds analysis mesh settings that apply to a set of nominal faces, as a definition that stores
 * them and as an occurrence that views them inside a transform instance. The occurrence keeps no
 * values of its own: it reads, writes and edits through its Original, and it maps the source faces
 * into itself with GetOccurrences. The definition stores face monikers in a Set and parameter
 * values in the base ParameterMap. Its Update keeps the settings only while faces, parameters and
 * at least one resolvable face remain, and otherwise drops them from the AnalysisMeshFaceSettings
 * cache. Face removal and clearing call Backup first and then report the removed faces to that
 * cache, while serialization writes the faces as an array under the AnalysisMeshFaceSettingsDef_v1
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    #region Occurrence

    /// <summary>
    /// Occurrence of face mesh settings placed through a transform instance; every member either
    /// narrows a base value or forwards to Original, so the only state is what the base class
    /// holds.
    /// </summary>
    public class AnalysisMeshFaceSettingsOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>, IAnalysisMeshFaceSettingsOcc
    {
        /// <summary>
        /// The instance gives the placement and original is the settings object being placed; both
        /// go straight to the base constructor.
        /// </summary>
        public AnalysisMeshFaceSettingsOcc(ITransformInstance instance, IAnalysisMeshFaceSettings original) : base(instance, original) { }

        /// <summary>
        /// Hides the base property with a narrower type; the cast throws InvalidCastException if
        /// the base value is not an IAnalysisMeshFaceSettings.
        /// </summary>
        public new IAnalysisMeshFaceSettings Original
        {
            get { return (IAnalysisMeshFaceSettings)base.Original; }
        }

        /// <summary>
        /// Same narrowing as Original, applied to the base Master value.
        /// </summary>
        public new IAnalysisMeshFaceSettings Master
        {
            get { return (IAnalysisMeshFaceSettings)base.Master; }
        }

        /// <summary>
        /// Builds the moniker relative to the caller's context, whereas Moniker builds it relative
        /// to this occurrence's own Context.
        /// </summary>
        public IMoniker<IAnalysisMeshFaceSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnalysisMeshFaceSettings>(sourceContext);
        }

        public IMoniker<IAnalysisMeshFaceSettings> Moniker
        {
            get { return GetMoniker<IAnalysisMeshFaceSettings>(Context); }
        }

        public new IAnalysisMeshFaceSettingsDef Definition
        {
            get { return (IAnalysisMeshFaceSettingsDef)base.Definition; }
        }

        /// <summary>
        /// Parent can be read but not reassigned on an occurrence; the setter always throws
        /// Occurrence.ErrorNotSupported.
        /// </summary>
        public new IPart Parent
        {
            get { return base.Parent; }
            set { throw Occurrence.ErrorNotSupported; }
        }

        /// <summary>
        /// Nests occurrences: this occurrence becomes the original of a new one for the given
        /// instance, and the cast requires that instance to be an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshFaceSettingsOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Rebuilt on every read from Original.Faces through GetOccurrences, so it reflects the
        /// source faces at the time of the call; assigning always throws.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get { return GetOccurrences<INominalFace>(Original.Faces); }
            set { throw Occurrence.ErrorNotSupported; }
        }

        /// <summary>
        /// Forwards to Original, so the value comes from the source settings rather than from
        /// anything stored on this occurrence.
        /// </summary>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
            return Original.GetCurrentValue(parameterType);
        }

        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            get { return Original.ListOfPropertiesForReset; }
        }

        /// <summary>
        /// Edits are forwarded, so they change the source settings object itself rather than this
        /// occurrence alone.
        /// </summary>
        public void RemoveFacesFromSettings(ICollection<INominalFace> nomFaces)
        {
            Original.RemoveFacesFromSettings(nomFaces);
        }

        public void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            Original.RevertPropertyListToTheirDefaults(propertyList);
        }

        public void ClearSettings()
        {
            Original.ClearSettings();
        }

        public void CopyAllSettings(IAnalysisMeshFaceSettings other)
        {
            Original.CopyAllSettings(other);
        }

        /// <summary>
        /// Each mesh parameter below is read and written through the source's
        /// IMelmedexMeshSettingsParameters view; null means the parameter is not set.
        /// </summary>
        public PhysicsType? Physics
        {
            // The cast to IMelmedexMeshSettingsParameters runs on each get and set of every
            // property below; if Original does not implement it, the access throws
            // InvalidCastException.
            get { return ((IMelmedexMeshSettingsParameters)Original).Physics; }
            set { ((IMelmedexMeshSettingsParameters)Original).Physics = value; }
        }

        public bool? RetryOnMeshFailure
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).RetryOnMeshFailure; }
            set { ((IMelmedexMeshSettingsParameters)Original).RetryOnMeshFailure = value; }
        }
        
        public SizeFunctionType? SizeFunction
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).SizeFunction; }
            set { ((IMelmedexMeshSettingsParameters)Original).SizeFunction = value; }
        }

        public ElementShapeType? ElementShape
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ElementShape; }
            set { ((IMelmedexMeshSettingsParameters)Original).ElementShape = value; }
        }
        public ElementShapeType? SolidElementShape
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).SolidElementShape; }
            set { ((IMelmedexMeshSettingsParameters)Original).SolidElementShape = value; }
        }
        public bool? UseFixedSizeFunctionForSheets
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).UseFixedSizeFunctionForSheets; }
            set { ((IMelmedexMeshSettingsParameters)Original).UseFixedSizeFunctionForSheets = value; }
        }

        public double? MinimumSize
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).MinimumSize; }
            set { ((IMelmedexMeshSettingsParameters)Original).MinimumSize = value; }
        }
        public double? ProximityMinimumSize
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ProximityMinimumSize; }
            set { ((IMelmedexMeshSettingsParameters)Original).ProximityMinimumSize = value; }
        }
        public double? MaximumFaceSize
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).MaximumFaceSize; }
            set { ((IMelmedexMeshSettingsParameters)Original).MaximumFaceSize = value; }
        }
        public double? MaximumSize
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).MaximumSize; }
            set { ((IMelmedexMeshSettingsParameters)Original).MaximumSize = value; }
        }
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ProximitySizeFunctionSources; }
            set { ((IMelmedexMeshSettingsParameters)Original).ProximitySizeFunctionSources = value; }
        }
        public ProximityDirectionType? ProximityDirection
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ProximityDirection; }
            set { ((IMelmedexMeshSettingsParameters)Original).ProximityDirection = value; }
        }
        public double? GrowthRate
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).GrowthRate; }
            set { ((IMelmedexMeshSettingsParameters)Original).GrowthRate = value; }
        }
        public double? GrowthHeight
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).GrowthHeight; }
            set { ((IMelmedexMeshSettingsParameters)Original).GrowthHeight = value; }
        }
        public double? CurvatureNormalAngle
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).CurvatureNormalAngle; }
            set { ((IMelmedexMeshSettingsParameters)Original).CurvatureNormalAngle = value; }
        }

        public uint? NumberOfCellsAcrossGap
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).NumberOfCellsAcrossGap; }
            set { ((IMelmedexMeshSettingsParameters)Original).NumberOfCellsAcrossGap = value; }
        }


        public SmoothingType? Smoothing
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).Smoothing; }
            set { ((IMelmedexMeshSettingsParameters)Original).Smoothing = value; }
        }

        public double? AdaptiveResolution
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).AdaptiveResolution; }
            set { ((IMelmedexMeshSettingsParameters)Original).AdaptiveResolution = value; }
        }

        public bool? AutomaticElementSize
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).AutomaticElementSize; }
            set { ((IMelmedexMeshSettingsParameters)Original).AutomaticElementSize = value; }
        }

        public double? ElementSeedSize
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ElementSeedSize; }
            set { ((IMelmedexMeshSettingsParameters)Original).ElementSeedSize = value; }
        }
        public ShapeCheckingType? ShapeChecking
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ShapeChecking; }
            set { ((IMelmedexMeshSettingsParameters)Original).ShapeChecking = value; }
        }

        public MidsideNodesType? SheetMidsideNodes
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).SheetMidsideNodes; }
            set { ((IMelmedexMeshSettingsParameters)Original).SheetMidsideNodes = value; }
        }
        public MidsideNodesType? MidsideNodes
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).MidsideNodes; }
            set { ((IMelmedexMeshSettingsParameters)Original).MidsideNodes = value; }
        }

        public bool? ForceStraightEdgeSides
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ForceStraightEdgeSides; }
            set { ((IMelmedexMeshSettingsParameters)Original).ForceStraightEdgeSides = value; }
        }
        public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).PatchConformingTriangleSurfaceMesher; }
            set { ((IMelmedexMeshSettingsParameters)Original).PatchConformingTriangleSurfaceMesher = value; }
        }
        public MeshBasedDefeaturingType? MeshBasedDefeaturing
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).MeshBasedDefeaturing; }
            set { ((IMelmedexMeshSettingsParameters)Original).MeshBasedDefeaturing = value; }
        }
        public CartesianSizeType? CartesianSizeType
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).CartesianSizeType; }
            set { ((IMelmedexMeshSettingsParameters)Original).CartesianSizeType = value; }
        }
        public double? DefeaturingTolerance
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).DefeaturingTolerance; }
            set { ((IMelmedexMeshSettingsParameters)Original).DefeaturingTolerance = value; }
        }
        public bool? RemoveSmallHoles
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).RemoveSmallHoles; }
            set { ((IMelmedexMeshSettingsParameters)Original).RemoveSmallHoles = value; }
        }
        public double? HoleRemovalTolerance
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).HoleRemovalTolerance; }
            set { ((IMelmedexMeshSettingsParameters)Original).HoleRemovalTolerance = value; }
        }
        public bool? UseAllProcessors
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).UseAllProcessors; }
            set { ((IMelmedexMeshSettingsParameters)Original).UseAllProcessors = value; }
        }
        public uint? ProcessorLimit
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ProcessorLimit; }
            set { ((IMelmedexMeshSettingsParameters)Original).ProcessorLimit = value; }
        }
        public BlockingDecompositionType? BlockingDecomposition
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).BlockingDecomposition; }
            set { ((IMelmedexMeshSettingsParameters)Original).BlockingDecomposition = value; }
        }
        public bool? CreateOGridInflation
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).CreateOGridInflation; }
            set { ((IMelmedexMeshSettingsParameters)Original).CreateOGridInflation = value; }
        }
        public double? ConnectTolerance
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ConnectTolerance; }
            set { ((IMelmedexMeshSettingsParameters)Original).ConnectTolerance = value; }
        }
        public double? KeyPointTolerance
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).KeyPointTolerance; }
            set { ((IMelmedexMeshSettingsParameters)Original).KeyPointTolerance = value; }
        }
        public double? CartesianSize
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).CartesianSize; }
            set { ((IMelmedexMeshSettingsParameters)Original).CartesianSize = value; }
        }
        public CartesianGridSpacingType? CartesianGridSpacing
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).CartesianGridSpacing; }
            set { ((IMelmedexMeshSettingsParameters)Original).CartesianGridSpacing = value; }
        }
        public BlockMaterialOptionType? BlockMaterialOption
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).BlockMaterialOption; }
            set { ((IMelmedexMeshSettingsParameters)Original).BlockMaterialOption = value; }
        }
        public bool? ImproveAssociation
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ImproveAssociation; }
            set { ((IMelmedexMeshSettingsParameters)Original).ImproveAssociation = value; }
        }
        public double? Thickness
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).Thickness; }
            set { ((IMelmedexMeshSettingsParameters)Original).Thickness = value; }
        }
        public int? SweepNumDivisions
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).SweepNumDivisions; }
            set { ((IMelmedexMeshSettingsParameters)Original).SweepNumDivisions = value; }
        }
        public MeshMethod? MeshMethod
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).MeshMethod; }
            set { ((IMelmedexMeshSettingsParameters)Original).MeshMethod = value; }
        }
        public bool? AssociateInner
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).AssociateInner; }
            set { ((IMelmedexMeshSettingsParameters)Original).AssociateInner = value; }
        }
        public bool? NormalProjection
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).NormalProjection; }
            set { ((IMelmedexMeshSettingsParameters)Original).NormalProjection = value; }
        }
        public double? SplitAngle
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).SplitAngle; }
            set { ((IMelmedexMeshSettingsParameters)Original).SplitAngle = value; }
        }
        public double? CharacteristicLength
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).CharacteristicLength; }
            set { ((IMelmedexMeshSettingsParameters)Original).CharacteristicLength = value; }
        }
        public double? ElementQuality
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ElementQuality; }
            set { ((IMelmedexMeshSettingsParameters)Original).ElementQuality = value; }
        }
    }

    #endregion

    #region Definition

    /// <summary>
    /// Stored definition of face mesh settings: face monikers kept here, parameter values kept in
    /// the base ParameterMap, with evaluations created per context and copies made by Clone.
    /// </summary>
    [Serializable]
    public class AnalysisMeshFaceSettingsDef : ObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IAnalysisMeshFaceSettingsDef, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Mutated in place by RemoveFacesFromSettings and ClearSettings and replaced by
        /// SetObjectData; after the deserialization constructor it stays null until SetObjectData
        /// receives non-null data.
        /// </summary>
        Set<IMoniker<INominalFace>> faces;
        /// <summary>
        /// Assigned once in the static constructor from the same no-post-update worker type that
        /// CreateDefinitionUpdateWorker instantiates, so the key and the worker match.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey DefinitionUpdateWorkerKey;
        /// <summary>
        /// The face collection is wrapped in a new Set held by this definition, while parameterMap
        /// is handed to the base class.
        /// </summary>
        internal AnalysisMeshFaceSettingsDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faces, IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap) : base(parent, parameterMap)
        {
            this.faces = new Set<IMoniker<INominalFace>>(faces);
        }

        /// <summary>
        /// Used by Clone; the clone gets its own Set instance built from other.faces, so adding or
        /// removing faces on one definition does not change the other's set object.
        /// </summary>
        protected AnalysisMeshFaceSettingsDef(AnalysisMeshFaceSettingsDef other) : base(other)
        {
            faces = new Set<IMoniker<INominalFace>>(other.faces);
        }

        /// <summary>
        /// Narrows the base evaluation to the face settings type; the instance itself comes from
        /// CreateEvaluation below.
        /// </summary>
        public new IAnalysisMeshFaceSettings GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshFaceSettings)base.GetEvaluation(context);
        }

        /// <summary>
        /// Sealed so every evaluation of this definition is an AnalysisMeshFaceSettings bound to
        /// the given context.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshFaceSettings(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshFaceSettingsDef(this);
        }

        static AnalysisMeshFaceSettingsDef()
        {
            DefinitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        /// <summary>
        /// Returns a worker of the type whose StaticKey UpdateWorkerKey reports.
        /// </summary>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return DefinitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Runs four checks in order, and any failure removes this definition from the settings
        /// cache and returns false; for example, faces {A, B} with a non-empty map where neither A
        /// nor B resolves in the document's context fails the last check.
        /// </summary>
        public override bool Update()
        {
            // The null test covers a definition built by the deserialization constructor whose
            // SetObjectData never assigned faces.
            if (Faces == null || !Faces.Any())
            {
                AnalysisMeshFaceSettings.RemoveSettingsCache(this);
                return false;
            }
            // The base update must succeed before the parameter map is examined.
            if (!base.Update())
            {
                AnalysisMeshFaceSettings.RemoveSettingsCache(this);
                return false;
            }
            // Settings that carry no parameter values are treated like settings with no faces.
            if (ParameterMap.IsEmpty())
            {
                AnalysisMeshFaceSettings.RemoveSettingsCache(this);
                return false;
            }
            // Faces are resolved in the evaluation context of this definition's own document,
            // obtained from DocManager.
            IDocument doc = Document;
            IEvalContext context = DocManager.Instance.GetContext(doc);
            // One resolvable face is enough to keep the settings, and All stops at the first
            // non-null result; faces is known to be non-empty here, so the vacuous true of All on
            // an empty sequence cannot occur.
            if (faces.Select((faceMoniker) => faceMoniker.Resolve(context)).All((nomFace) => nomFace == null))
            {
                AnalysisMeshFaceSettings.RemoveSettingsCache(this);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Leaves faces unassigned; SetObjectData fills it from the versioned data.
        /// </summary>
        protected internal AnalysisMeshFaceSettingsDef(IDeserializationProxy proxy)
            : base(proxy)
        { }

        #region ISerializable Members

        /// <summary>
        /// Because the class lists ISerializable again, this public method re-implements the
        /// interface and is what serialization calls, even though it hides rather than overrides
        /// the base method; base data is written first, then the faces as an array.
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("faces", faces.ToArray());
            // Marks the stored data so that deserialization goes through
            // AnalysisMeshFaceSettingsDef_v1, whose data SetObjectData later consumes.
            DeserializationProxy.SetType(info, typeof(AnalysisMeshFaceSettingsDef_v1));
        }
        #endregion

         /// <summary>
         /// Null data returns without touching faces; otherwise the set is rebuilt by adding each
         /// stored moniker in order.
         /// </summary>
         internal void SetObjectData(AnalysisMeshFaceSettingsDef_v1 data)
        {
            if (data == null) return;

            faces = new Set<IMoniker<INominalFace>>();
            foreach (IMoniker<INominalFace> vv in data.faces)
                faces.Add(vv);
        }

        /// <summary>
        /// The getter returns the live set, so changes made through it change this definition; the
        /// setter always throws NotSupportedException.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces
        {
            get { return faces; }
            set { throw new System.NotSupportedException(); }
        }
        /// <summary>
        /// Returns null for a parameter that is not in the map; TryGetValue avoids the
        /// KeyNotFoundException an indexer would throw.
        /// </summary>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
             IFlexibleParameterValue value;
             if (!base.ParameterMap.TryGetValue(parameterType, out value))
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Builds a fresh list of the map's keys on each read, so changing the list does not change
        /// the map; for example a map holding MinimumSize and GrowthRate yields a list of those
        /// two, and an empty map yields an empty list.
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            get
            {
                return ParameterMap.Select(entry => entry.Key).Select(value => (AnalysisMeshSettingsParameterType)value).ToList();
            }
        }


        /// <summary>
        /// Removes the input faces from the settings.
        /// </summary>
        public void RemoveFacesFromSettings(ICollection<IMoniker<INominalFace>> nomFaces)
        {
            // Backup runs before the face set changes, the same order ClearSettings and
            // CopyAllSettings use.
            Backup();
            faces.RemoveRange(nomFaces);
            // The cache is told that no faces were added and that every face in nomFaces was
            // removed, including any that were not in the set.
            AnalysisMeshFaceSettings.UpdateSettingsCache(this, EmptyCollection<IMoniker<INominalFace>>.Default, nomFaces);
        }

        /// <summary>
        /// Parameters missing from the map are skipped, and unlike the other edits this method does
        /// not call Backup.
        /// </summary>
        public void RemovePropertyListFromMap(ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            // The loop enumerates propertyList rather than ParameterMap, so RemoveParameter can
            // change the map during the loop without breaking the enumeration.
            foreach (AnalysisMeshSettingsParameterType propType in propertyList.Where((item) => ParameterMap.ContainsKey(item)))
            {
                RemoveParameter(propType);
            }
        }

        public void ClearSettings()
        {
            Backup();
            // The cache is updated before Clear because it receives the same set object; clearing
            // first would report no removed faces.
            AnalysisMeshFaceSettings.UpdateSettingsCache(this, EmptyCollection<IMoniker<INominalFace>>.Default, faces);
            faces.Clear();
        }

        public void CopyAllSettings(IAnalysisMeshFaceSettingsDef otherDef)
        {
            Backup();
            // Only parameters are replaced, with a new list built from the other definition's map,
            // while this definition's faces stay as they are.
            ReplaceParameters(new FlexibleParameterList<AnalysisMeshSettingsParameterType>(otherDef.ParameterMap, true));
        }
    }

    #endregion
}
