/*
 * Internal list of unit kinds for published values, including constrained numbers like positive
 * integers.
 */
namespace OblaLio.ViewModels.Script
{
    internal enum PublishedUnits
    {
        Length,
        Area,
        Volume,
        Angle,
        Percentage,
        None,
        Curvature,
        Double,
        PositiveLength,
        PositiveInteger,
        PositiveDouble,
        NonNegativeDouble
    } 
}
