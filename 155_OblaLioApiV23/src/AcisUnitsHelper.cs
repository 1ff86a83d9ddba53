/*
 * Converts length units in both directions between the internal LengthType and the external
 * AcisUnits enum, as extension methods. Any value without a matching case becomes meters, so only
 * the five listed units survive a round trip unchanged.
 */
using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
    internal static class AcisUnitsHelper
    {
        public static AcisUnits ToExternal(this LengthType units)
        {
            switch (units)
            {
                case LengthType.Inch: return AcisUnits.Inches;
                case LengthType.Foot: return AcisUnits.Feet;
                case LengthType.Millimeter: return AcisUnits.Millimeters;
                case LengthType.Centimeter: return AcisUnits.Centimeters;
                case LengthType.Meter: return AcisUnits.Meters;
                // Any LengthType value without a case of its own falls back to AcisUnits.Meters.
                default: return AcisUnits.Meters;
            }
        }

        public static LengthType ToInternal(this AcisUnits units)
        {
            switch (units)
            {
                case AcisUnits.Inches: return LengthType.Inch;
                case AcisUnits.Feet: return LengthType.Foot;
                case AcisUnits.Millimeters: return LengthType.Millimeter;
                case AcisUnits.Centimeters: return LengthType.Centimeter;
                // Meters has no case of its own: it reaches LengthType.Meter through this default,
                // as does any unlisted value.
                default: return LengthType.Meter;
            }
        }
    }
}
