/*
 * Offers two vertical positions; Below is an alias of Bottom, value 0.
 */
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    public enum ToleranceVerticalPosition
    {
        Bottom,
        Middle,
        Below = Bottom
    }
}
