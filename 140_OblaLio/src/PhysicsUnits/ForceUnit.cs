/*
 * Lists five force units, each with its own explicit value.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.PhysicsUnits
{
    public enum ForceUnit
    {
        Newton = 9,
        Kilonewton = 4,
        KilogramForce = 3,
        PoundForce = 12,
        OunceForce = 10
    }
}
