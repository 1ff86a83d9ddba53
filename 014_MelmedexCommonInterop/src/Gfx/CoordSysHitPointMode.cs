/*
 * eNotSet is 0, so an unassigned field of this type reads as eNotSet.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum CoordSysHitPointMode
    {
        eHitDetectFail = 1,
        eNormalOutOfRange = 2,
        eNotSet = 0,
        eSuccess = 3
    }
}
