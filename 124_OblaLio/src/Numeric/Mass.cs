using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Masses held in kilograms, shown and read in the mass units of the units given; moments of
    /// inertia held in kilogram square metres, shown in the mass and length units.
    /// </summary>
    public static class Mass
    {
        /// <summary>The mass in the shown units, rounded to their decimal places, with the mass symbol when <paramref name="includeLabel"/> is set.</summary>
        public static string FormatMass(double kilograms, IUnits units, bool includeLabel = true)
        {
            LengthProperties properties = units.LengthProperties;
            string text = Length.FormatNumber(kilograms * units.MassFactor, properties.DecimalPlaces, properties.TrailingZeros);
            return includeLabel ? text + units.MassSymbol : text;
        }

        /// <summary>A moment of inertia in the mass units times the square of the length units (kg·mm²).</summary>
        public static string FormatMoment(double kilogramSquareMetres, IUnits units)
        {
            LengthProperties properties = units.LengthProperties;
            double factor = units.MassFactor * properties.Factor * properties.Factor;
            return Length.FormatNumber(kilogramSquareMetres * factor, properties.DecimalPlaces, properties.TrailingZeros)
                + units.MassSymbol + "\u00B7" + properties.Symbol + "\u00B2";
        }

        /// <summary>Reads a mass typed in the mass units given, with or without their symbol, into kilograms.</summary>
        public static bool Parse(string text, IUnits units, out double kilograms)
        {
            kilograms = 0;
            if (text == null)
                return false;
            text = text.Trim();
            if (text.EndsWith(units.MassSymbol, StringComparison.OrdinalIgnoreCase))
                text = text.Substring(0, text.Length - units.MassSymbol.Length);
            double number;
            if (!double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                return false;
            kilograms = number / units.MassFactor;
            return true;
        }
    }
}
