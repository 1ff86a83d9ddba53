/*
 * Lists pressure units with explicit values; Atmosphere is declared last yet holds the smallest,
 * 1.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.PhysicsUnits
{
    public enum PressureUnit
    {
        Pascal = 34,
        Kilopascal = 19,
        Megapascal = 24,
        PoundForcePerSquareFoot = 35,
        PoundForcePerSquareInch = 36,
        Atmosphere =1
    }
}
