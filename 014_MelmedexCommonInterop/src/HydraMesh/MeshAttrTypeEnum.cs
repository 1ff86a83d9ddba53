/*
 * Attribute value kinds, implicitly numbered 0 through 3 in declaration order.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    public enum MeshAttrTypeEnum
    {
        ATTR_TYPE_DOUBLE,
        ATTR_TYPE_INT,
        ATTR_TYPE_BSTR,
        ATTR_TYPE_DISPATCH
    }
}
