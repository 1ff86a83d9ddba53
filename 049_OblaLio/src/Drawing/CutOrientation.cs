/*
 * Lists the two orientations a cut can take: horizontal or vertical.
 */
namespace OblaLio.Drawing
{
    public enum CutOrientation
    {
        Horizontal,
        Vertical
    }
}
