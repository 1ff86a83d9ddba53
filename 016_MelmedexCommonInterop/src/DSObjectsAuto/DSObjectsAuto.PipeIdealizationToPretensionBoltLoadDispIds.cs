/*
 * Declares four enums of explicit integer dispatch IDs, one for each kind of simulation object,
 * naming the properties and actions of that object's automation interface. The types hold no logic
 * or state; only their numeric values carry meaning. Every member has an explicit value, so the
 * numbers define the contract, not the declaration order. The same numbers recur across the enums,
 * so each enum is its own ID space.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Enum for Pipe Idealization property IDs.
    /// </summary>
    public enum kDispId_PipeIdealization
    {
        /// <summary>
        /// Numbering starts at 10, not 0, and runs without gaps to 25. No member maps to 0, so
        /// default(kDispId_PipeIdealization) is not a named value.
        /// </summary>
        DISPID_AllSectionDeformation = 10,
        DISPID_RadialExpansion = 11,
        DISPID_Ovalization = 12,
        DISPID_Warping = 13,
        DISPID_ShellRotationA = 14,
        DISPID_ShellRotationT = 15,
        DISPID_PipeIdealizationGeometryDefineBy = 16,
        DISPID_PipeIdealizationGeometrySelection = 17,
        DISPID_PipeIdealizationComponentSelection = 18,
        DISPID_PipeIdealizationHasValidGeoSelection = 19,
        DISPID_PipeIdealizationSuppressed = 20,
        DISPID_PipeIdealizationFormulation = 21,
        DISPID_PipeIdealizationGrowElementsBy = 22,
        DISPID_PipeIdealizationFactor = 23,
        DISPID_PipeIdealizationNumElements = 24,
        DISPID_PipeIdealizationLength = 25,
    }

    /// <summary>
    /// Enum for Plastic Heating property IDs.
    /// </summary>
    public enum kDispId_PlasticHeating
    {
        /// <summary>
        /// Numbering starts at 11, one higher than the other three enums, and runs without gaps to
        /// 23. A value of 10 has no name here, though it does in the others.
        /// </summary>
        DISPID_PlasticHeatingComment = 11,
        DISPID_PlasticHeatingSuppressed = 12,
        DISPID_PlasticHeatingGeometryDefineBy = 13,
        DISPID_PlasticHeatingGeometrySelection = 14,
        DISPID_PlasticHeatingComponentSelection = 15,
        DISPID_PlasticHeatingHeatRateCoefficient = 16,
        DISPID_PlasticHeatingAddComment = 17,
        DISPID_PlasticHeatingAddFigure = 18,
        DISPID_PlasticHeatingImages = 19,
        DISPID_PlasticHeatingAddImage = 20,
        DISPID_PlasticHeatingUnitTypeByDispid = 21,
        DISPID_PlasticHeatingUnitStringByDispid = 22,
        DISPID_PlasticHeatingParamNameByDispid = 23,
    }

    public enum kDispId_PointMass
    {
        DISPID_PointMassGeometryDefineBy = 10,
        DISPID_PointMassGeometrySelection = 11,
        DISPID_PointMassLocationX = 12,
        DISPID_PointMassLocationY = 13,
        DISPID_PointMassLocationZ = 14,
        DISPID_PointMassLocationSelection = 15,
        DISPID_PointMassMagnitude = 16,
        DISPID_PointMassSuppressed = 17,
        DISPID_PointMassUnitString = 18,
        DISPID_PointMassCoordinateSystemSelection = 19,
        DISPID_PointMassPrototypes = 20,
        DISPID_PointMassComment = 21,
        DISPID_PointMassFigure = 22,
        DISPID_PointMassBehavior = 23,
        DISPID_PointMassMassMomentOfInertiaX = 24,
        DISPID_PointMassMassMomentOfInertiaY = 25,
        DISPID_PointMassMassMomentOfInertiaZ = 26,
        DISPID_PointMassImages = 27,
        DISPID_PointMassUnitTypeByDispid = 28,
        DISPID_PointMassUnitStringByDispid = 29,
        DISPID_PointMassParamNameByDispid = 30,
        DISPID_PointMassPinballSize = 31,
        DISPID_PointMassRemotePointSelection = 32,
        DISPID_PointMassComponentSelection = 33,
        DISPID_PointMassHasValidGeoSelection = 34,
        /// <summary>
        /// The number 35 is skipped between HasValidGeoSelection (34) and AppliedBy (36). Casting
        /// 35 to this enum yields an unnamed value, and Enum.IsDefined returns false for it.
        /// </summary>
        DISPID_PointMassAppliedBy = 36,
        DISPID_PointMassNodalCoordinateSystem = 37,
        /// <summary>
        /// These two distributed-mass members lack the PointMass prefix but belong to this enum,
        /// taking 38 and 39 in its ID space. Giving any other member here either number would make
        /// two names share one value.
        /// </summary>
        DISPID_DistributedMassInputTotalMass = 38,
        DISPID_DistributedMassInputMassPerUnitArea = 39,
        DISPID_PointMassBeamMaterialName = 40,
        DISPID_PointMassBeamRadius = 41,
        /// <summary>
        /// The sequence jumps from 41 to 50, leaving 42 through 49 unnamed. From here the members
        /// run from 50 to 59 without gaps.
        /// </summary>
        DISPID_PointMassAddFigure = 50,
        DISPID_PointMassAddComment = 51,
        DISPID_PointMassAddImage = 52,

        DISPID_PointMassThermalCapacitance = 53,
        DISPID_PointMassPhysicsType = 54,
        DISPID_IsDistributedMassObject = 55,
        DISPID_DistributedMassInputType = 56,
        DISPID_PointMassUncheckRemotePointRelatedParameters = 57,
        DISPID_PointMassAddCommandEditor = 58,
        DISPID_PointMassCommandEditors = 59
    }

    /// <summary>
    /// Enum for Pretension Bolt Load property IDs.
    /// </summary>
    public enum kDispId_PretensionBoltLoad
    {
        /// <summary>
        /// Values run from 10 through 45 with no gaps, so the 36 members map one-to-one onto that
        /// range.
        /// </summary>
        DISPID_PretensionBoltLoadLoadVariation = 10,
        DISPID_PretensionBoltLoadGeometrySelection = 11,
        DISPID_PretensionBoltLoadPreload = 12,
        DISPID_PretensionBoltLoadPreadjustment = 13,
        DISPID_PretensionBoltLoadAdjustmentReaction = 14,
        DISPID_PretensionBoltLoadPreloadReaction = 15,
        DISPID_PretensionBoltLoadWorkingLoadReaction = 16,
        DISPID_PretensionBoltLoadHasValidGeoSelection = 17,
        DISPID_PretensionBoltLoadGeometryDefineBy = 18,
        DISPID_PretensionBoltLoadComponentSelection = 19,
        DISPID_PretensionBoltLoadCoordinateSystemSelection = 20,
        DISPID_PretensionBoltLoadBoltLoadDefineBy = 21,
        DISPID_PretensionBoltLoadScopedType = 22,
        DISPID_PretensionBoltLoadPrototypes = 23,
        DISPID_PretensionBoltLoadComments = 24,
        DISPID_PretensionBoltLoadFigures = 25,
        DISPID_PretensionBoltLoadSuppressed = 26,
        DISPID_PretensionBoltLoadDeleteSequenceEntry = 27,
        DISPID_PretensionBoltLoadInsertSequenceEntry = 28,
        DISPID_PretensionBoltLoadSequenceEntryPasteAfter = 29,
        DISPID_PretensionBoltLoadAddComment = 30,
        DISPID_PretensionBoltLoadAddFigure = 31,
        DISPID_PretensionBoltLoadAddImage = 32,
        DISPID_PretensionBoltLoadImages = 33,
        DISPID_PretensionBoltLoadAnsBCType = 34,
        /// <summary>
        /// From 35 to 37 the names drop the Load part of the prefix. They are still members of this
        /// enum and take the next consecutive values.
        /// </summary>
        DISPID_PretensionBoltUnitTypeByDispid = 35,
        DISPID_PretensionBoltUnitStringByDispid = 36,
        DISPID_PretensionBoltParamNameByDispid = 37,
        DISPID_PretensionBoltLoadIncrement = 38,
        DISPID_PretensionBoltSetPropertyByStep = 39,
        DISPID_PretensionBoltLoadBeamConnectionSelection = 40,
        DISPID_PretensionBoltLoadImportedPretensionSelection = 41,
        DISPID_PretensionBoltLoadSolveBehaviourType = 42,
        DISPID_PretensionBoltLoadTolerance = 43,
        DISPID_PretensionBoltLoadLargeRotation = 44,
        DISPID_PretensionBoltLoadCoordinateSystemBehavior = 45
    }
}
