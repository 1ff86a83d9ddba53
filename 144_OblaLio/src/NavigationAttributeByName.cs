/*
 * Named view navigation attributes: schema, spin, pan and zoom variants.
 */
namespace OblaLio
{
    public enum NavigationAttributeByName
    {
        Schema,
        Spin,
        Pan,
        Zoom,
        ZoomInDirection,
        ZoomInWheelDirection
    }
}
