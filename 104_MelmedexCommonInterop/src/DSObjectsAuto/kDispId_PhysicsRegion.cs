/*
 * Maps the properties and actions of a physics region to explicit integers in three runs: 11 to
 * 19, 41 to 43 and 51 to 70. Members are grouped by number rather than by topic. AddFigure (58)
 * and AddImage (69) sit among the acoustic entries, and PMLReflectionCoeffType takes 70 after
 * AddImage. Integers 20 to 40 and 44 to 50 name nothing, and neither does the default 0.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PhysicsRegion
    {
        DISPID_PhysicsRegionGeometryDefineBy = 11,
        DISPID_PhysicsRegionGeometrySelection = 12,
        DISPID_PhysicsRegionElectricCondPhySelection = 13,
        DISPID_PhysicsRegionThermalPhySelection = 14,
        DISPID_PhysicsRegionSuppressed = 15,
        DISPID_PhysicsRegionStructuralPhySelection = 16,
        DISPID_PhysicsRegionAcousticsPhySelection = 17,
        DISPID_PhysicsRegionComponentSelection = 18,
        DISPID_PhysicsRegionSelectInvalidBodies = 19,
        DISPID_PhysicsRegionUnitTypeByDispid = 41,
        DISPID_PhysicsRegionUnitStringByDispid = 42,
        DISPID_PhysicsRegionParamNameByDispid = 43,
        /// <summary>
        /// Acoustic settings start at 51, which leaves 44 to 50 unused between this run and the one
        /// above.
        /// </summary>
        DISPID_PhysicsRegionAcousticReferencePressure = 51,
        DISPID_PhysicsRegionAcousticReferenceStaticPressure = 52,
        DISPID_PhysicsRegionAcousticElementType = 53,
        DISPID_PhysicsRegionAcousticSymmetricModalFormulation = 54,
        DISPID_PhysicsRegionAcousticElementMorphing = 55,
        DISPID_PhysicsRegionAcousticFluidBehavior = 56,
        DISPID_PhysicsRegionAcousticArtificiallyMatchedLayers = 57,
        DISPID_PhysicsRegionAddFigure = 58,
        DISPID_PhysicsRegionAcousticPMLElementCSSelection = 59,
        DISPID_PhysicsRegionAcousticPMLRegionType = 60,
        DISPID_PhysicsRegionAcousticPMLNegXReflectionCoeff = 61,
        DISPID_PhysicsRegionAcousticPMLPosXReflectionCoeff = 62,
        DISPID_PhysicsRegionAcousticPMLNegYReflectionCoeff = 63,
        DISPID_PhysicsRegionAcousticPMLPosYReflectionCoeff = 64,
        DISPID_PhysicsRegionAcousticPMLNegZReflectionCoeff = 65,
        DISPID_PhysicsRegionAcousticPMLPosZReflectionCoeff = 66,
        DISPID_PhysicsRegionAcousticPMLReflectionCoeff = 67,
        DISPID_PhysicsRegionAcousticPMLEvanescentWaveAttenuation = 68,
        DISPID_PhysicsRegionAddImage = 69,
        DISPID_PhysicsRegionAcousticPMLReflectionCoeffType = 70
    }
}
