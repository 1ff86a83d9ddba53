/*
 * Outcome codes from 0 to 3; eNotSet is 0, the default value.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum CoordSysHitPointMode
    {
        eNotSet = 0,
        eHitDetectFail = 1,
        eNormalOutOfRange = 2,
        eSuccess = 3,
    }
}
