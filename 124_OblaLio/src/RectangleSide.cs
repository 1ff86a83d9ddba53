/*
 * The four sides of a rectangle; Top is zero, the default.
 */
namespace OblaLio
{
    public enum RectangleSide
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
