/*
 * Vertical alignment: top, center or bottom.
 */
namespace OblaLio.Api.V19
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }
}
