/*
 * Assigns explicit integers to the properties and actions of a point mass, spanning 10 to 57 with
 * gaps at 35 and at 42 through 49. The members at 38, 39, 55 and 56 are named for distributed mass
 * rather than point mass, yet they share this enum and its numbering. The default value 0 names no
 * member.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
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
        /// No member takes 35; AppliedBy follows HasValidGeoSelection (34) directly at 36.
        /// </summary>
        DISPID_PointMassAppliedBy = 36,
        DISPID_PointMassNodalCoordinateSystem = 37,
        DISPID_DistributedMassInputTotalMass = 38,
        DISPID_DistributedMassInputMassPerUnitArea = 39,
        DISPID_PointMassBeamMaterialName = 40,
        DISPID_PointMassBeamRadius = 41,
        /// <summary>
        /// Values jump from 41 to 50 here, which leaves 42 to 49 unassigned.
        /// </summary>
        DISPID_PointMassAddFigure = 50,
        DISPID_PointMassAddComment = 51,
        DISPID_PointMassAddImage = 52,
        DISPID_PointMassThermalCapacitance = 53,
        DISPID_PointMassPhysicsType = 54,
        DISPID_IsDistributedMassObject = 55,
        DISPID_DistributedMassInputType = 56,
        DISPID_PointMassUncheckRemotePointRelatedParameters = 57
    }
}
