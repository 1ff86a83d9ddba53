/*
 * Numbers physics region members in three runs, 11–21, 41–43 and 51–74, with 22–40 and 44–50
 * unnamed. The per-physics selection codes lie in the first run, and acoustic settings fill most
 * of the last run, with the add actions 58 and 69 placed among them. Because the values are
 * explicit, reordering these lines changes nothing a consumer sees.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PhysicsRegion : int
    {
        DISPID_PhysicsRegionGeometryDefineBy = 11,
        DISPID_PhysicsRegionGeometrySelection = 12,
        /// <summary>
        /// The physics selections are not in one block: electric current is 13, thermal 14,
        /// structural 16, acoustics 17, electric charge 20 and electric 21, with other members in
        /// between.
        /// </summary>
        DISPID_PhysicsRegionElectricCurrentPhySelection = 13,
        DISPID_PhysicsRegionThermalPhySelection = 14,
        DISPID_PhysicsRegionSuppressed = 15,
        DISPID_PhysicsRegionStructuralPhySelection = 16,
        DISPID_PhysicsRegionAcousticsPhySelection = 17,
        DISPID_PhysicsRegionComponentSelection = 18,
        DISPID_PhysicsRegionSelectInvalidBodies = 19,
        DISPID_PhysicsRegionElectricChargePhySelection = 20,
        DISPID_PhysicsRegionElectricPhySelection = 21,
        DISPID_PhysicsRegionUnitTypeByDispid = 41,
        DISPID_PhysicsRegionUnitStringByDispid = 42,
        DISPID_PhysicsRegionParamNameByDispid = 43,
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
        /// <summary>
        /// The reflection coefficients go negative, then positive, for each axis: X at 61–62, Y at
        /// 63–64 and Z at 65–66. The single coefficient follows at 67, and its type is at 70.
        /// </summary>
        DISPID_PhysicsRegionAcousticPMLNegXReflectionCoeff = 61,
        DISPID_PhysicsRegionAcousticPMLPosXReflectionCoeff = 62,
        DISPID_PhysicsRegionAcousticPMLNegYReflectionCoeff = 63,
        DISPID_PhysicsRegionAcousticPMLPosYReflectionCoeff = 64,
        DISPID_PhysicsRegionAcousticPMLNegZReflectionCoeff = 65,
        DISPID_PhysicsRegionAcousticPMLPosZReflectionCoeff = 66,
        DISPID_PhysicsRegionAcousticPMLReflectionCoeff = 67,
        DISPID_PhysicsRegionAcousticPMLEvanescentWaveAttenuation = 68,
        DISPID_PhysicsRegionAddImage = 69,
        DISPID_PhysicsRegionAcousticPMLReflectionCoeffType = 70,
        DISPID_PhysicsRegionThermalStrain = 71,
        DISPID_PhysicsRegionThermoelasticDamping = 72,
        DISPID_PhysicsRegionIsMoreThanOnePhysicsDefined = 73,
        DISPID_PhysicsRegionPiezoelectric = 74,
    }
}
