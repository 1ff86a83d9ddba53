/*
 * Lists region kinds as fixed integer codes 0 to 14; each member has an explicit value, so
 * reordering members never changes a code.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    public enum RegionTypeEnum
    {
        /// <summary>
        /// Zero is the value an uninitialized field of this type holds.
        /// </summary>
        REGION_TYPE_UNDEFINED = 0,
        REGION_TYPE_ASSEMBLY = 1,
        REGION_TYPE_PART = 2,
        REGION_TYPE_PRINCIPAL_SOLID = 3,
        REGION_TYPE_PRINCIPAL_SHEET = 4,
        REGION_TYPE_PRINCIPAL_WIRE = 5,
        REGION_TYPE_PRINCIPAL_USERDEF = 6,
        REGION_TYPE_FACE = 7,
        REGION_TYPE_EDGE = 8,
        REGION_TYPE_POINT = 9,
        REGION_TYPE_PRIME = 10,
        REGION_TYPE_USER_DEFINED = 11,
        REGION_TYPE_INDEPENDENT = 12,
        REGION_TYPE_INDEPENDENT_ASSEMBLY = 13,
        REGION_TYPE_PRINCIPAL_AXISYMMETRY = 14
    }
}
