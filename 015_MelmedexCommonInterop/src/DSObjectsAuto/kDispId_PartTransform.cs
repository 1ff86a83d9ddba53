/*
 * Names int codes for part transform members in a single run from 11 to 44 with no gaps. Each
 * literal is fixed, so the number a consumer sees for a member changes only if that literal is
 * edited.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PartTransform : int
    {
        DISPID_PartTransformDefineBy = 11,
        /// <summary>
        /// Translate X, Y and Z take 12–14 and rotate X, Y and Z take 15–17, so each axis's rotate
        /// code is its translate code plus 3.
        /// </summary>
        DISPID_PartTransformTranslateX = 12,
        DISPID_PartTransformTranslateY = 13,
        DISPID_PartTransformTranslateZ = 14,
        DISPID_PartTransformRotateX = 15,
        DISPID_PartTransformRotateY = 16,
        DISPID_PartTransformRotateZ = 17,
        DISPID_PartTransformSourceCoordinateSystemSelection = 18,
        DISPID_PartTransformTargetCoordinateSystemSelection = 19,
        DISPID_PartTransformUnitTypeByDispid = 20,
        DISPID_PartTransformUnitStringByDispid = 21,
        DISPID_PartTransformParamNameByDispid = 22,
        DISPID_PartTransformScopedObjectIds = 23,
        DISPID_PartTransformTransformGeometry = 24,
        /// <summary>
        /// Solved 25 and NotSolved 26 are two separate codes, not one value with two states.
        /// </summary>
        DISPID_PartTransformSolved = 25,
        DISPID_PartTransformNotSolved = 26,
        DISPID_PartTransformSuppressed = 27,
        DISPID_PartTransformAnsTransform = 28,
        DISPID_PartTransformState = 29,
        DISPID_PartTransformCoordinateSystemSelection = 30,
        DISPID_PartTransformAnsTranslation = 31,
        DISPID_PartTransformScopedParts = 32,
        DISPID_PartTransformAddComment = 33,
        DISPID_PartTransformAddFigure = 34,
        DISPID_PartTransformFigure = 35,
        DISPID_PartTransformComments = 36,
        DISPID_PartTransformGeometrySelection = 37,
        DISPID_PartTransformComponentSelection = 38,
        DISPID_PartTransformGeometryDefineBy = 39,
        DISPID_PartTransformCoordSys = 40,
        DISPID_PartTransformSourceTargetCoordSys = 41,
        DISPID_PartTransformShowWarningMessage = 42,
        DISPID_PartTransformAddImage = 43,
        DISPID_PartTransformImages = 44,
    }
}
