/*
 * Cylindrical support kind: 0 pinned, 1 fixed cylindrically.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCylSupportType
    {
        kPinnedSupport = 0,
        kFixedCylindrically = 1
    }
}
