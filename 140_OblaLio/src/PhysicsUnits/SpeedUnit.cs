/*
 * Lists speed units with explicit values; for each length unit, per second, per minute and per
 * hour count down by one, such as 18, 17 and 16 for meters.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.PhysicsUnits
{
    public enum SpeedUnit
    {
        MeterPerSecond = 18,
        MeterPerMinute = 17,
        MeterPerHour = 16,
        KilometerPerSecond = 14,
        KilometerPerMinute = 13,
        KilometerPerHour = 12,
        FootPerSecond = 8,
        FootPerMinute = 7,
        FootPerHour = 6,
        InchPerSecond = 11,
        InchPerMinute = 10,
        InchPerHour = 9
    }
}
