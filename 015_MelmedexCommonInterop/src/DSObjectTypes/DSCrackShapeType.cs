/*
 * Crack shape with explicit values: 0 unknown, 1 elliptical, 2 arbitrary.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCrackShapeType
    {
        kDSCrackShapeUnknown = 0,
        kDSCrackShapeElliptical = 1,
        kDSCrackShapeArbitrary = 2
    }
}
