/*
 * Damping measure: 0 ratio, 1 loss factor, 2 quality factor.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDampingMeasure
    {
        kDAMPING_MEASURE_DAMPING_RATIO,
        kDAMPING_MEASURE_LOSS_FACTOR,
        kDAMPING_MEASURE_QUALITY_FACTOR
    }
}
