/*
 * Text direction as horizontal or rotated by 90, 180 or 270 degrees.
 */
namespace OblaLio.Annotations
{
    public enum TextDirection
    {
        Horizontal,
        Rotated90,
        Rotated180,
        Rotated270
    }
}
