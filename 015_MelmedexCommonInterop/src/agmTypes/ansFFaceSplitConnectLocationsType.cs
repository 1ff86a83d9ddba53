/*
 * How split locations are joined: 0 spline, 1 straight line, 2 3D spline.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFFaceSplitConnectLocationsType
    {
        ANS_CONNECT_BY_SPLINE = 0,
        ANS_CONNECT_BY_STRAIGHTLINE = 1,
        ANS_CONNECT_BY_3D_SPLINE = 2,
    }
}
