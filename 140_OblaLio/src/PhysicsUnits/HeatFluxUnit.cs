/*
 * Lists heat flux units with explicit values that don't follow declaration order, so reordering
 * members changes no stored number.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.PhysicsUnits
{
    public enum HeatFluxUnit
    {
        WattPerSquareMeter = 18,
        KilowattPerSquareMeter = 10,
        MicrowattPerSquareMeter = 11,
        MilliwattPerSquareMeter = 12,
        NanowattPerSquareMeter = 13,
        BtuPerHourSquareFoot = 1,
        BtuPerSecondSquareInch = 4
    }
}
