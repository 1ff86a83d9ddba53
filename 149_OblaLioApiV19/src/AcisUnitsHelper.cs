/*
 * Converts length units between OblaLio.Numeric's LengthType and AcisUnits as extension methods;
 * the two switches mirror each other, so each of the five listed units survives a round trip
 * unchanged.
 */
using OblaLio.Numeric;

namespace OblaLio.Api.V19
{
    internal static class AcisUnitsHelper
    {
        public static AcisUnits ToExternal(this LengthType units)
        {
            switch (units)
            {
                // Default shares its section with Meter, so any value outside the five cases, such
                // as a cast integer, returns Meters instead of throwing.
                default:
                case LengthType.Meter:
                    return AcisUnits.Meters;
                case LengthType.Centimeter:
                    return AcisUnits.Centimeters;
                case LengthType.Millimeter:
                    return AcisUnits.Millimeters;
                case LengthType.Foot:
                    return AcisUnits.Feet;
                case LengthType.Inch:
                    return AcisUnits.Inches;
            }
        }
        public static LengthType ToInternal(this AcisUnits units)
        {
            switch (units)
            {
                // Same fallback as ToExternal: any unmatched AcisUnits value yields Meter.
                default:
                case AcisUnits.Meters:
                    return LengthType.Meter;
                case AcisUnits.Centimeters:
                    return LengthType.Centimeter;
                case AcisUnits.Millimeters:
                    return LengthType.Millimeter;
                case AcisUnits.Feet:
                    return LengthType.Foot;
                case AcisUnits.Inches:
                    return LengthType.Inch;
            }
        }
    }
}
