/*
 * Presents one mesh-settings object for beam bodies as an occurrence, meaning a view of it reached
 * through a transform instance, and passes almost every read and write straight to that original
 * object. Values set through the occurrence are written to Original, so they change the shared
 * object and not a per-occurrence copy. Beams is the exception on the read side: it maps the
 * original's beams into this occurrence's context through GetOccurrences. AddPropertyList is the
 * one member that goes through Definition rather than Original. The mesh parameters cast Original
 * to IMelmedexMeshSettingsParameters on every access, so the original must implement that
 * interface or the access throws InvalidCastException.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The base class is typed on AnalysisMeshSettingsParameterType, the same key used by the
    /// GetCurrentValue, GetDefaultValue, UpdateDefaults and Revert members below. The members
    /// marked new hide the base Original, Master, Definition and Parent with narrower types.
    /// Original, Master and Definition use direct casts, so a base value of another type throws
    /// InvalidCastException instead of returning null. CreateOccurrence casts its instance to
    /// ITransformInstance in the same way and passes this object as the new occurrence's original,
    /// which lets occurrences nest. Moniker is built from this object's own Context, while
    /// GetTargetMoniker uses the context the caller passes in. The setters of Parent and Beams
    /// throw ErrorNotSupported, so both are read-only here even though the interface offers
    /// setters.
    /// </summary>
    [IncludeAs(typeof(IAnalysisMeshBeamBodySettingsOcc), "AnalysisMeshBeamBodySettingsOcc")]
    public class AnalysisMeshBeamBodySettingsOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>, IAnalysisMeshBeamBodySettingsOcc
    {
        #region Constructor

        //-------------------------------------------------------------------------
        public AnalysisMeshBeamBodySettingsOcc(ITransformInstance instance, IAnalysisMeshBeamBodySettings original) : base(instance, original)
        {
        }
        #endregion

        #region Overrides
        //-------------------------------------------------------------------------
        public new IAnalysisMeshBeamBodySettings Original => (IAnalysisMeshBeamBodySettings)base.Original;

        //-------------------------------------------------------------------------
        public new IAnalysisMeshBeamBodySettings Master => (IAnalysisMeshBeamBodySettings)base.Master;

        //-------------------------------------------------------------------------
        public void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
        {
            // Definition is base.Definition cast to IAnalysisMeshBeamBodySettingsDef, so it comes
            // out null only when the base has no definition. A base definition of a different type
            // fails in the cast inside the property before this check runs.
            if (Definition == null)
            {
                // With no definition, the method returns without adding anything and without
                // raising an error. The caller's propertyList stays exactly as it was passed in.
                return;
            }
            // Unlike the interface members below, this call goes to the definition and not to
            // Original. What is added to propertyList, and in what form, is decided entirely by
            // AddPropertyListToMap.
            Definition.AddPropertyListToMap(propertyList);
        }

        //-------------------------------------------------------------------------
        public IMoniker<IAnalysisMeshBeamBodySettings> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IAnalysisMeshBeamBodySettings>(sourceContext);

        //-------------------------------------------------------------------------
        public IMoniker<IAnalysisMeshBeamBodySettings> Moniker => GetMoniker<IAnalysisMeshBeamBodySettings>(Context);

        //-------------------------------------------------------------------------
        public new IAnalysisMeshBeamBodySettingsDef Definition => (IAnalysisMeshBeamBodySettingsDef)base.Definition;

        //-------------------------------------------------------------------------
        public new IPart Parent { get => base.Parent; set => throw ErrorNotSupported; }

        //-------------------------------------------------------------------------
        public override sealed IOccurrence CreateOccurrence(IInstance instance) => new AnalysisMeshBeamBodySettingsOcc((ITransformInstance)instance, this);
        #endregion
        #region IAnalysisMeshBeamBodySettings
        //-------------------------------------------------------------------------
        public System.Collections.Generic.ICollection<IBeam> Beams { get => GetOccurrences<IBeam>(Original.Beams); set => throw ErrorNotSupported; }

        //-------------------------------------------------------------------------
        public double BodyDiagonal { get => Original.BodyDiagonal; set => Original.BodyDiagonal = value; }

        //-------------------------------------------------------------------------
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType) => Original.GetCurrentValue(parameterType);

        //-------------------------------------------------------------------------
        public System.Collections.Generic.IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues() => Original.GetAllCurrentValues();

        //-------------------------------------------------------------------------
        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType) => Original.GetDefaultValue(parameterType);

        //-------------------------------------------------------------------------
        public System.Collections.Generic.IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues() => Original.GetAllDefaultValues();

        //-------------------------------------------------------------------------
        public void UpdateDefaults(System.Collections.Generic.IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults) => Original.UpdateDefaults(newDefaults);

        //-------------------------------------------------------------------------
        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType) => Original.GetPropertyModifiedByUser(parameterType);

        //-------------------------------------------------------------------------
        public System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser => Original.ListOfPropertiesModifiedByUser;

        //-------------------------------------------------------------------------
        public void RevertAllModifiedSettingsToDefaults() => Original.RevertAllModifiedSettingsToDefaults();

        //-------------------------------------------------------------------------
        public System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset => Original.ListOfPropertiesForReset;
        //-------------------------------------------------------------------------
        public void RemoveBeamBodiesFromSettings(System.Collections.Generic.ICollection<IBeam> beamBodies) => Original.RemoveBeamBodiesFromSettings(beamBodies);

        //-------------------------------------------------------------------------
        public void RevertPropertyListToTheirDefaults(System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> propertyList) => Original.RevertPropertyListToTheirDefaults(propertyList);
        #endregion

        #region IMelmedexMeshSettingsParameters
        //-------------------------------------------------------------------------
        /// <summary>
        /// The current indicator for what physics should be used, structural or thermal, when meshing
        /// </summary>
        public System.Nullable<PhysicsType> Physics { get => ((IMelmedexMeshSettingsParameters)Original).Physics; set => ((IMelmedexMeshSettingsParameters)Original).Physics = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> RetryOnMeshFailure { get => ((IMelmedexMeshSettingsParameters)Original).RetryOnMeshFailure; set => ((IMelmedexMeshSettingsParameters)Original).RetryOnMeshFailure = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<SizeFunctionType> SizeFunction { get => ((IMelmedexMeshSettingsParameters)Original).SizeFunction; set => ((IMelmedexMeshSettingsParameters)Original).SizeFunction = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<ElementShapeType> ElementShape { get => ((IMelmedexMeshSettingsParameters)Original).ElementShape; set => ((IMelmedexMeshSettingsParameters)Original).ElementShape = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<ElementShapeType> SolidElementShape { get => ((IMelmedexMeshSettingsParameters)Original).SolidElementShape; set => ((IMelmedexMeshSettingsParameters)Original).SolidElementShape = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> UseFixedSizeFunctionForSheets { get => ((IMelmedexMeshSettingsParameters)Original).UseFixedSizeFunctionForSheets; set => ((IMelmedexMeshSettingsParameters)Original).UseFixedSizeFunctionForSheets = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> MinimumSize { get => ((IMelmedexMeshSettingsParameters)Original).MinimumSize; set => ((IMelmedexMeshSettingsParameters)Original).MinimumSize = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> ProximityMinimumSize { get => ((IMelmedexMeshSettingsParameters)Original).ProximityMinimumSize; set => ((IMelmedexMeshSettingsParameters)Original).ProximityMinimumSize = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> MaximumFaceSize { get => ((IMelmedexMeshSettingsParameters)Original).MaximumFaceSize; set => ((IMelmedexMeshSettingsParameters)Original).MaximumFaceSize = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> MaximumSize { get => ((IMelmedexMeshSettingsParameters)Original).MaximumSize; set => ((IMelmedexMeshSettingsParameters)Original).MaximumSize = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<ProximitySizeFunctionSourcesType> ProximitySizeFunctionSources { get => ((IMelmedexMeshSettingsParameters)Original).ProximitySizeFunctionSources; set => ((IMelmedexMeshSettingsParameters)Original).ProximitySizeFunctionSources = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<ProximityDirectionType> ProximityDirection { get => ((IMelmedexMeshSettingsParameters)Original).ProximityDirection; set => ((IMelmedexMeshSettingsParameters)Original).ProximityDirection = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> GrowthRate { get => ((IMelmedexMeshSettingsParameters)Original).GrowthRate; set => ((IMelmedexMeshSettingsParameters)Original).GrowthRate = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> GrowthHeight { get => ((IMelmedexMeshSettingsParameters)Original).GrowthHeight; set => ((IMelmedexMeshSettingsParameters)Original).GrowthHeight = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> CurvatureNormalAngle { get => ((IMelmedexMeshSettingsParameters)Original).CurvatureNormalAngle; set => ((IMelmedexMeshSettingsParameters)Original).CurvatureNormalAngle = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<uint> NumberOfCellsAcrossGap { get => ((IMelmedexMeshSettingsParameters)Original).NumberOfCellsAcrossGap; set => ((IMelmedexMeshSettingsParameters)Original).NumberOfCellsAcrossGap = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<SmoothingType> Smoothing { get => ((IMelmedexMeshSettingsParameters)Original).Smoothing; set => ((IMelmedexMeshSettingsParameters)Original).Smoothing = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> AdaptiveResolution { get => ((IMelmedexMeshSettingsParameters)Original).AdaptiveResolution; set => ((IMelmedexMeshSettingsParameters)Original).AdaptiveResolution = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> AutomaticElementSize { get => ((IMelmedexMeshSettingsParameters)Original).AutomaticElementSize; set => ((IMelmedexMeshSettingsParameters)Original).AutomaticElementSize = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> ElementSeedSize { get => ((IMelmedexMeshSettingsParameters)Original).ElementSeedSize; set => ((IMelmedexMeshSettingsParameters)Original).ElementSeedSize = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<ShapeCheckingType> ShapeChecking { get => ((IMelmedexMeshSettingsParameters)Original).ShapeChecking; set => ((IMelmedexMeshSettingsParameters)Original).ShapeChecking = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<MidsideNodesType> SheetMidsideNodes { get => ((IMelmedexMeshSettingsParameters)Original).SheetMidsideNodes; set => ((IMelmedexMeshSettingsParameters)Original).SheetMidsideNodes = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<MidsideNodesType> MidsideNodes { get => ((IMelmedexMeshSettingsParameters)Original).MidsideNodes; set => ((IMelmedexMeshSettingsParameters)Original).MidsideNodes = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> ForceStraightEdgeSides { get => ((IMelmedexMeshSettingsParameters)Original).ForceStraightEdgeSides; set => ((IMelmedexMeshSettingsParameters)Original).ForceStraightEdgeSides = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<PatchConformingTriangleSurfaceMesherType> PatchConformingTriangleSurfaceMesher { get => ((IMelmedexMeshSettingsParameters)Original).PatchConformingTriangleSurfaceMesher; set => ((IMelmedexMeshSettingsParameters)Original).PatchConformingTriangleSurfaceMesher = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<MeshBasedDefeaturingType> MeshBasedDefeaturing { get => ((IMelmedexMeshSettingsParameters)Original).MeshBasedDefeaturing; set => ((IMelmedexMeshSettingsParameters)Original).MeshBasedDefeaturing = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<CartesianSizeType> CartesianSizeType { get => ((IMelmedexMeshSettingsParameters)Original).CartesianSizeType; set => ((IMelmedexMeshSettingsParameters)Original).CartesianSizeType = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> DefeaturingTolerance { get => ((IMelmedexMeshSettingsParameters)Original).DefeaturingTolerance; set => ((IMelmedexMeshSettingsParameters)Original).DefeaturingTolerance = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> RemoveSmallHoles { get => ((IMelmedexMeshSettingsParameters)Original).RemoveSmallHoles; set => ((IMelmedexMeshSettingsParameters)Original).RemoveSmallHoles = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> HoleRemovalTolerance { get => ((IMelmedexMeshSettingsParameters)Original).HoleRemovalTolerance; set => ((IMelmedexMeshSettingsParameters)Original).HoleRemovalTolerance = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> UseAllProcessors { get => ((IMelmedexMeshSettingsParameters)Original).UseAllProcessors; set => ((IMelmedexMeshSettingsParameters)Original).UseAllProcessors = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<uint> ProcessorLimit { get => ((IMelmedexMeshSettingsParameters)Original).ProcessorLimit; set => ((IMelmedexMeshSettingsParameters)Original).ProcessorLimit = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<BlockingDecompositionType> BlockingDecomposition { get => ((IMelmedexMeshSettingsParameters)Original).BlockingDecomposition; set => ((IMelmedexMeshSettingsParameters)Original).BlockingDecomposition = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> CreateOGridInflation { get => ((IMelmedexMeshSettingsParameters)Original).CreateOGridInflation; set => ((IMelmedexMeshSettingsParameters)Original).CreateOGridInflation = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> ConnectTolerance { get => ((IMelmedexMeshSettingsParameters)Original).ConnectTolerance; set => ((IMelmedexMeshSettingsParameters)Original).ConnectTolerance = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> KeyPointTolerance { get => ((IMelmedexMeshSettingsParameters)Original).KeyPointTolerance; set => ((IMelmedexMeshSettingsParameters)Original).KeyPointTolerance = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> CartesianSize { get => ((IMelmedexMeshSettingsParameters)Original).CartesianSize; set => ((IMelmedexMeshSettingsParameters)Original).CartesianSize = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<CartesianGridSpacingType> CartesianGridSpacing { get => ((IMelmedexMeshSettingsParameters)Original).CartesianGridSpacing; set => ((IMelmedexMeshSettingsParameters)Original).CartesianGridSpacing = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<BlockMaterialOptionType> BlockMaterialOption { get => ((IMelmedexMeshSettingsParameters)Original).BlockMaterialOption; set => ((IMelmedexMeshSettingsParameters)Original).BlockMaterialOption = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> ImproveAssociation { get => ((IMelmedexMeshSettingsParameters)Original).ImproveAssociation; set => ((IMelmedexMeshSettingsParameters)Original).ImproveAssociation = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> Thickness { get => ((IMelmedexMeshSettingsParameters)Original).Thickness; set => ((IMelmedexMeshSettingsParameters)Original).Thickness = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<int> SweepNumDivisions { get => ((IMelmedexMeshSettingsParameters)Original).SweepNumDivisions; set => ((IMelmedexMeshSettingsParameters)Original).SweepNumDivisions = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<MeshMethod> MeshMethod { get => ((IMelmedexMeshSettingsParameters)Original).MeshMethod; set => ((IMelmedexMeshSettingsParameters)Original).MeshMethod = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> AssociateInner { get => ((IMelmedexMeshSettingsParameters)Original).AssociateInner; set => ((IMelmedexMeshSettingsParameters)Original).AssociateInner = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<bool> NormalProjection { get => ((IMelmedexMeshSettingsParameters)Original).NormalProjection; set => ((IMelmedexMeshSettingsParameters)Original).NormalProjection = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> SplitAngle { get => ((IMelmedexMeshSettingsParameters)Original).SplitAngle; set => ((IMelmedexMeshSettingsParameters)Original).SplitAngle = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> CharacteristicLength { get => ((IMelmedexMeshSettingsParameters)Original).CharacteristicLength; set => ((IMelmedexMeshSettingsParameters)Original).CharacteristicLength = value; }

        //-------------------------------------------------------------------------
        public System.Nullable<double> ElementQuality { get => ((IMelmedexMeshSettingsParameters)Original).ElementQuality; set => ((IMelmedexMeshSettingsParameters)Original).ElementQuality = value; }
        #endregion
    }
}
