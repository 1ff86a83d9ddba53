/*
 * Drawing line styles, from solid and hidden to chained and phantom.
 */
namespace OblaLio.Api.V19
{
    public enum LineStyle
    {
        Solid,
        Hidden,
        Dashed,
        Dotted,
        Chained,
        Phantom
    }
}
