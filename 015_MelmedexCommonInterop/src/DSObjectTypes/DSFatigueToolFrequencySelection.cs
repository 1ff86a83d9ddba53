/*
 * Frequency selection: single 0, table 1, sine sweep 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueToolFrequencySelection
    {
        kDSSingleFrequency = 0,
        kDSFrequencyTable,
        kDSSineSweep
    }
}
