/*
 * Detection goal: evaluate all 0, retrieve a single result 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFeatureDetectionGoal
    {
        kFDEvaluateAll = 0,
        kFDRetrieveSingleResult
    }
}
