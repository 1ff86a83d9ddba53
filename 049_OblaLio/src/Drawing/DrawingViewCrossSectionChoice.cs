/*
 * Lists the cross section choices None, Area and Total.
 */
namespace OblaLio.Drawing
{
    public enum DrawingViewCrossSectionChoice
    {
        None,
        Area,
        Total
    }
}
