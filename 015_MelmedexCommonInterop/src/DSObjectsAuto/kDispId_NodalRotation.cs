/*
 * Names the int codes for a nodal rotation object's members. Each value is written out, so casting
 * a member always gives that fixed number.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_NodalRotation : int
    {
        DISPID_NodalRotationComment = 10,
        DISPID_NodalRotationSuppressed = 11,
        DISPID_NodalRotationGeometryDefineBy = 12,
        DISPID_NodalRotationGeometrySelection = 13,
        DISPID_NodalRotationComponentSelection = 14,
        DISPID_NodalRotationLocalCoordinates = 16,
        /// <summary>
        /// Numbering jumps from 16 to 61 here, and 15 sits unnamed between 14 and 16.
        /// </summary>
        DISPID_NodalRotationAddComment = 61,
        DISPID_NodalRotationAddFigure = 62,
        DISPID_NodalRotationHasValidGeoSelection = 63,
        DISPID_NodalRotationImages = 64,
        DISPID_NodalRotationAddImage = 65,
    }
}
