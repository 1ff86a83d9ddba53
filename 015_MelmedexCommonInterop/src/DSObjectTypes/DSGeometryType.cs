/*
 * Geometry kinds 0 to 6; unknown is 6, so a default value means solid.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGeometryType
    {
        kSolidGeometry = 0,
        kSheetGeometry = 1,
        kMixedGeometry = 2,
        kWireGeometry = 3,
        kEmptyGeometry = 4,
        kLightweightGeometry = 5,
        kUnknownGeometry = 6
    }
}
