/*
 * Presents a per-part set of analysis mesh settings as an occurrence tied to a transform instance,
 * so the settings can be reached through that instance while their data stays on the wrapped
 * original. Nearly every member reads from or writes to Original, which holds parameter values,
 * defaults, user-modified flags and mesh-context state. The occurrence stores none of these
 * itself, so a write made here lands on the original and is seen by anything else that reads that
 * original. Parts is passed through GetOccurrences instead of being returned as is, and monikers
 * are built from an evaluation context. Parent and Parts cannot be assigned through this class,
 * and CreateOccurrence nests a further occurrence over this one.
 */
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Binds the flexible-parameter base to AnalysisMeshSettingsParameterType, the same key type
    /// used by the current-value, default-value and revert methods below.
    /// </summary>
    public class AnalysisMeshPartSettingsOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>, IAnalysisMeshPartSettingsOcc
    {
        /// <summary>
        /// Only forwards both arguments to the base, and the instance parameter is typed as
        /// ITransformInstance, which is why CreateOccurrence casts before calling it.
        /// </summary>
        public AnalysisMeshPartSettingsOcc(ITransformInstance instance, IAnalysisMeshPartSettings original)
            : base(instance, original)
        { }

        /// <summary>
        /// Hides the base member with the narrower interface type, and the cast throws
        /// InvalidCastException if the base holds an object that does not implement
        /// IAnalysisMeshPartSettings; a caller holding a base-typed reference still reaches the
        /// base member instead.
        /// </summary>
        public new IAnalysisMeshPartSettings Original
        {
            get { return (IAnalysisMeshPartSettings)base.Original; }
        }

        /// <summary>
        /// Applies the same narrowing cast to whatever the base reports as the master, with no
        /// check beyond the cast itself.
        /// </summary>
        public new IAnalysisMeshPartSettings Master
        {
            get { return (IAnalysisMeshPartSettings)base.Master; }
        }

        /// <summary>
        /// Builds the moniker against a context supplied by the caller, while Moniker below uses
        /// this occurrence's own Context; both go through the same GetMoniker call, so
        /// GetTargetMoniker(Context) and Moniker give the same result.
        /// </summary>
        public IMoniker<IAnalysisMeshPartSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshPartSettings>(sourceContext);
        }

        public new IMoniker<IAnalysisMeshPartSettings> Moniker
        {
            get { return this.GetMoniker<IAnalysisMeshPartSettings>(Context); }
        }

        /// <summary>
        /// Narrows the base definition by cast, so a definition that does not implement
        /// IAnalysisMeshPartSettingsDef throws InvalidCastException here.
        /// </summary>
        public new IAnalysisMeshPartSettingsDef Definition
        {
            get { return (IAnalysisMeshPartSettingsDef)base.Definition; }
        }

        /// <summary>
        /// Reading returns the base parent unchanged, but assignment always throws
        /// ErrorNotSupported, so the parent cannot be reassigned through an occurrence.
        /// </summary>
        public new IPart Parent
        {
            get { return base.Parent; }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Sealed, so subclasses cannot change how nesting works. Any instance that is not an
        /// ITransformInstance makes the cast throw InvalidCastException. Passing this as the
        /// original means the new occurrence wraps this occurrence, not this one's Original.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshPartSettingsOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Each read passes the original's part collection through GetOccurrences, so callers get
        /// whatever that helper yields for this occurrence rather than the original's own list;
        /// assignment always throws ErrorNotSupported.
        /// </summary>
        public ICollection<IPart> Parts
        {
            get { return this.GetOccurrences<IPart>(Original.Parts); }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Unlike the mesh parameters below, this value is not nullable, and the setter writes
        /// straight into the original, so the new diagonal is seen by every reader of that
        /// original.
        /// </summary>
        public double PartDiagonal
        {
            get { return Original.PartDiagonal; }
            set { Original.PartDiagonal = value; }
        }

        /// <summary>
        /// The value and default methods from here to UpdateDefaults pass their argument through
        /// unchanged, so which keys exist and what an unknown parameter type yields is decided by
        /// the original.
        /// </summary>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
            return Original.GetCurrentValue(parameterType);
        }

        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
        {
            return Original.GetAllCurrentValues();
        }

        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
        {
            return Original.GetDefaultValue(parameterType);
        }

        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
        {
            return Original.GetAllDefaultValues();
        }

        /// <summary>
        /// The dictionary goes to the original as given, and no merge or validation happens here,
        /// so the new defaults apply wherever that original is used.
        /// </summary>
        public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
        {
            Original.UpdateDefaults(newDefaults);
        }

        /// <summary>
        /// The user-modified state lives on the original, so an edit made through any wrapper of
        /// the same original can make this return true.
        /// </summary>
        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
        {
            return Original.GetPropertyModifiedByUser(parameterType);
        }

        /// <summary>
        /// Returns the original's collection directly, and nothing here copies or filters it.
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            get { return Original.ListOfPropertiesModifiedByUser; }
        }

        /// <summary>
        /// Resets values on the original, so the revert is seen through every occurrence that
        /// shares it, not only this one.
        /// </summary>
        public void RevertAllModifiedSettingsToDefaults()
        {
            Original.RevertAllModifiedSettingsToDefaults();
        }

        /// <summary>
        /// Only the listed parameter types are handed on, and how the original treats an empty list
        /// or a duplicate type is up to the original.
        /// </summary>
        public void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            Original.RevertPropertyListToTheirDefaults(propertyList);
        }

        /// <summary>
        /// The occurrence keeps no mesh context of its own, so the value is whatever the original
        /// holds after the Switch, Cache and Resume calls below.
        /// </summary>
        public MeshContext CurrentMeshContext
        {
            get { return Original.CurrentMeshContext; }
        }

        /// <summary>
        /// All three context calls are forwarded as is, and no ordering or pairing is checked here,
        /// so any rule about following CacheMeshingContext with ResumeCachedMeshingContext belongs
        /// to the original.
        /// </summary>
        public void SwitchMeshingContext(MeshContext oldContext, MeshContext newContext)
        {
            Original.SwitchMeshingContext(oldContext, newContext);
        }

        public void CacheMeshingContext(MeshContext currentContext)
        {
            Original.CacheMeshingContext(currentContext);
        }

        public void ResumeCachedMeshingContext(MeshContext cachedContext)
        {
            Original.ResumeCachedMeshingContext(cachedContext);
        }

        /// <summary>
        /// Every parameter from here on casts Original to IMelmedexMeshSettingsParameters on each get
        /// and set. If the original does not implement that interface, the cast throws
        /// InvalidCastException. A null value is stored as given, and the original decides whether
        /// null means "not set".
        /// </summary>
        public PhysicsType? Physics
        {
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

        /// <summary>
        /// Kept apart from ElementShape, and each of these setters writes only its own property on
        /// the original.
        /// </summary>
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

        /// <summary>
        /// No range check and no ordering against MaximumSize happens here, so a minimum larger
        /// than the maximum is forwarded unchanged.
        /// </summary>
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

        /// <summary>
        /// A compound assignment such as GrowthRate += 0.1 runs the getter and then the setter,
        /// casting Original twice; with a null current value the lifted sum is null, so null is
        /// written back rather than 0.1.
        /// </summary>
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

        /// <summary>
        /// As uint?, this rules out negative cell counts at the type level, unlike
        /// SweepNumDivisions below, which is int? and lets negative values through to the original.
        /// </summary>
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

        /// <summary>
        /// The property has the same name as its enum type but is typed as the nullable form, so
        /// inside this class the bare name resolves to the property, and naming the enum's members
        /// here may need a qualified type name.
        /// </summary>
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

        /// <summary>
        /// This setter writes only the tolerance and does not touch RemoveSmallHoles, so any link
        /// between the two is left to the original.
        /// </summary>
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

        /// <summary>
        /// Forwarded independently of UseAllProcessors, and no interaction between the flag and the
        /// limit is enforced here.
        /// </summary>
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

        /// <summary>
        /// The same name clash as CartesianSizeType applies: inside this class the simple name
        /// MeshMethod means this nullable property, not the enum type.
        /// </summary>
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

        /// <summary>
        /// Nothing here forwards mesh parameters generically, so any further parameter meant to be
        /// reachable through this occurrence needs its own property following the same
        /// cast-and-forward pattern.
        /// </summary>
        public double? ElementQuality
        {
            get { return ((IMelmedexMeshSettingsParameters)Original).ElementQuality; }
            set { ((IMelmedexMeshSettingsParameters)Original).ElementQuality = value; }
        }
    }

}
