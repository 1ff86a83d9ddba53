/*
 * Lists two temperature units, valued 1 and 3; no member has the value 2.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.PhysicsUnits
{
    public enum TemperatureUnit
    {
        DegreeCelsius = 1,
        DegreeFahrenheit = 3,
    }
}
