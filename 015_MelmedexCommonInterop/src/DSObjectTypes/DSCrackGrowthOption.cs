/*
 * Chooses static or fatigue crack growth; value 0, Unknown, is the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCrackGrowthOption
    {
        DSCrackGrowthOptionUnknown,
        DSCrackGrowthOptionStatic,
        DSCrackGrowthOptionFatigue
    }
}
