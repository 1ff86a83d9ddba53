/*
 * Sets whether crack growth has stop criteria; kStopCriteriaNone is 0, the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCrackGrowthStopCriteriaType
    {
        kStopCriteriaNone,
        kStopCriteriaSpecify,
    }
}
