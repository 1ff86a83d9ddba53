/*
 * Assigns int codes to point mass members from 10 to 59, with 35 and 42–49 unnamed. Several
 * members use other prefixes, such as DISPID_DistributedMassInputTotalMass at 38 and
 * DISPID_IsDistributedMassObject at 55, yet they share this numbering. A new member must therefore
 * avoid every listed value, whatever its prefix.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PointMass : int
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
        /// AppliedBy is 36, one past the unnamed 35 that follows HasValidGeoSelection at 34.
        /// </summary>
        DISPID_PointMassAppliedBy = 36,
        DISPID_PointMassNodalCoordinateSystem = 37,
        DISPID_DistributedMassInputTotalMass = 38,
        DISPID_DistributedMassInputMassPerUnitArea = 39,
        DISPID_PointMassBeamMaterialName = 40,
        DISPID_PointMassBeamRadius = 41,
        /// <summary>
        /// The add actions 50–52 resume the numbering after the 42–49 gap, in the order figure,
        /// comment, image.
        /// </summary>
        DISPID_PointMassAddFigure = 50,
        DISPID_PointMassAddComment = 51,
        DISPID_PointMassAddImage = 52,
        DISPID_PointMassThermalCapacitance = 53,
        DISPID_PointMassPhysicsType = 54,
        DISPID_IsDistributedMassObject = 55,
        DISPID_DistributedMassInputType = 56,
        DISPID_PointMassUncheckRemotePointRelatedParameters = 57,
        /// <summary>
        /// The command editor codes 58 and 59 are the highest values in this enum.
        /// </summary>
        DISPID_PointMassAddCommandEditor = 58,
        DISPID_PointMassCommandEditors = 59,
    }
}
