/*
 * Declares kDispId_GeneralAxisymmetric, fifteen members with explicit values from 10 through 24
 * and no gaps.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // GeneralAxisymmetric enums
    public enum kDispId_GeneralAxisymmetric
    {
        DISPID_GeneralAxisymmetricGeometryDefineBy = 10,
        DISPID_GeneralAxisymmetricGeometrySelection = 11,
        DISPID_GeneralAxisymmetricNodalPlanes = 12,
        DISPID_GeneralAxisymmetricCoordinateSystem = 13,
        DISPID_GeneralAxisymmetricAxisSelection = 14,
        DISPID_GeneralAxisymmetricSuppressed = 15,
        DISPID_GeneralAxisymmetricComments = 16,
        DISPID_GeneralAxisymmetricAddComment = 17,
        DISPID_GeneralAxisymmetricFigures = 18,
        DISPID_GeneralAxisymmetricAddFigure = 19,
        DISPID_GeneralAxisymmetricImages = 20,
        DISPID_GeneralAxisymmetricAddImage = 21,
        /// <summary>
        /// NodalPlanesVisible, StartPlane and EndPlane take 22 to 24 and come after the image
        /// members. As a result, the plane-related members are not next in value to NodalPlanes at
        /// 12.
        /// </summary>
        DISPID_GeneralAxisymmetricNodalPlanesVisible = 22,
        DISPID_GeneralAxisymmetricStartPlane = 23,
        DISPID_GeneralAxisymmetricEndPlane = 24,
    }
}
