/*
 * Outlet plenum shape; unlike the inlet enum, hemisphere is 0 and none 3.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansICOutletPlenumType
    {
        hemisphere = 0,
        cylinder = 1,
        box = 2,
        none = 3
    }
}
