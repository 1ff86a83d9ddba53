/*
 * Edge split hit given either as 0, a fraction, or 1, a location.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansHitLocationType
    {
        ANS_EDGESPLIT_FRACTION = 0,
        ANS_EDGESPLIT_LOCATION = 1,
    }
}
