/*
 * Internal unit categories: length, area, volume, angle, mass and system.
 */
namespace OblaLio.Api.V19
{
    internal enum UnitType
    {
        Length,
        Area,
        Volume,
        Angle,
        Mass,
        System
    }
}
