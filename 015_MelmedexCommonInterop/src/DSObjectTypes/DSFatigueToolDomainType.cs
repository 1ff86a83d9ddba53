/*
 * Fatigue domain: time 0, frequency 1, harmonic 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueToolDomainType
    {
       kFatTime = 0,
       kFatFrequency,
       kFatHarmonic
    }
}
