/*
 * Declares kDispId_GenPlaneStrain, whose members run consecutively from 10 to 32 and then jump to
 * 50 for the three Add members, leaving 33 through 49 unused. Because the values are explicit,
 * that jump stays fixed if members are added or moved.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // GenPlaneStrain enums
    public enum kDispId_GenPlaneStrain
    {
        DISPID_GenPlaneStrainGeometrySelection = 10,
        DISPID_GenPlaneStrainXCoordRefPoint = 11,
        DISPID_GenPlaneStrainYCoordRefPoint = 12,
        DISPID_GenPlaneStrainCoordinateSystemSelection = 13,
        DISPID_GenPlaneStrainBoundCondAlongFiber = 14,
        DISPID_GenPlaneStrainMagnitudeAlongFiber = 15,
        DISPID_GenPlaneStrainBoundCondRotationX = 16,
        DISPID_GenPlaneStrainMagnitudeRotationX = 17,
        DISPID_GenPlaneStrainBoundCondRotationY = 18,
        DISPID_GenPlaneStrainMagnitudeRotationY = 19,
        DISPID_GenPlaneStrainSuppressed = 20,
        DISPID_GenPlaneStrainComment = 21,
        DISPID_GenPlaneStrainFigure = 22,
        DISPID_GenPlaneStrainFiberLengthChange = 23,
        DISPID_GenPlaneStrainRotationComponentX = 24,
        DISPID_GenPlaneStrainRotationComponentY = 25,
        DISPID_GenPlaneStrainReactionForce = 26,
        DISPID_GenPlaneStrainMomentComponentX = 27,
        DISPID_GenPlaneStrainMomentComponentY = 28,
        DISPID_GenPlaneStrainImages = 29,
        DISPID_GenPlaneStrainUnitTypeByDispid = 30,
        DISPID_GenPlaneStrainUnitStringByDispid = 31,
        DISPID_GenPlaneStrainParamNameByDispid = 32,
        /// <summary>
        /// The Add members sit at 50 to 52 rather than beside their counterparts, so AddFigure (50)
        /// cannot be found from Figure (22) by adding a fixed step.
        /// </summary>
        DISPID_GenPlaneStrainAddFigure = 50,
        DISPID_GenPlaneStrainAddComment = 51,
        DISPID_GenPlaneStrainAddImage = 52,
    }
}
