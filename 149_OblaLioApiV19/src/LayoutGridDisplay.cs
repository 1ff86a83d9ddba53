/*
 * Layout grid display with one axis or two axes.
 */
namespace OblaLio.Api.V19
{
    public enum LayoutGridDisplay
    {
        OneAxis, 
        TwoAxes
    }
}
