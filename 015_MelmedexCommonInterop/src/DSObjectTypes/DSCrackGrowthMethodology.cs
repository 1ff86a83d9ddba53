/*
 * Selects the crack growth methodology; the default value 0 is DSCrackGrowthMethodologyUnknown.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCrackGrowthMethodology
    {
        DSCrackGrowthMethodologyUnknown,
        DSCrackGrowthMethodologyLCP,
        DSCrackGrowthMethodologyCBC
    }
}
