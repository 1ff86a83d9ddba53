/*
 * Detection criteria: radius kinds at 0 and 1, length and angle kinds at 2 to 5.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFeatureDetectionCriterion
    {
        kFDRadius = 0,
        kFDVariableRadius,
        kFDDistanceAndAngle,
        kFDHypoteneuseAndAngle,
        kFDSideLengthAndAngle,
        kFDSideLengths
    }
}
