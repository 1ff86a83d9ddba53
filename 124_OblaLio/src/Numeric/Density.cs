using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Densities held in kilograms per cubic metre, read in mass per cubed length units.
    /// </summary>
    public static class Density
    {
        /// <summary>
        /// The density (kilograms per cubic metre) in the density units of the units given, rounded to their decimal
        /// places, with the density symbol (kg/m³) when <paramref name="includeLabel"/> is set.
        /// </summary>
        public static string Format(double value, bool includeLabel, IUnits units)
        {
            LengthProperties properties = units.LengthProperties;
            string text = Length.FormatNumber(value * units.DensityFactor, properties.DecimalPlaces, properties.TrailingZeros);
            return includeLabel ? text + units.CreateLocalCopy().DensitySymbol : text;
        }

        /// <summary>
        /// Reads a density typed as a number and a mass per cubed length unit (7850 kg/m^3, 7.85 g/cm³), or as a
        /// number alone in the density units given, into kilograms per cubic metre; null when the text is no
        /// density.
        /// </summary>
        public static double? Parse(string text, IUnits units)
        {
            if (text == null)
                return null;
            text = text.Trim();
            string number = text;
            double factor = units.DensityFactor;
            int slash = text.LastIndexOf('/');
            if (slash >= 0)
            {
                int start = slash;
                while (start > 0 && char.IsLetter(text[start - 1]))
                    start--;
                string massSymbol = text.Substring(start, slash - start);
                string lengthSymbol = text.Substring(slash + 1).Trim();
                if (lengthSymbol.EndsWith("^3", StringComparison.Ordinal))
                    lengthSymbol = lengthSymbol.Substring(0, lengthSymbol.Length - 2);
                else if (lengthSymbol.EndsWith("\u00B3", StringComparison.Ordinal))
                    lengthSymbol = lengthSymbol.Substring(0, lengthSymbol.Length - 1);
                else
                    return null;

                MassType? massType = null;
                foreach (MassType type in Enum.GetValues(typeof(MassType)))
                {
                    if (string.Equals(Units.GetMassSymbol(type), massSymbol, StringComparison.OrdinalIgnoreCase))
                        massType = type;
                }
                LengthType? lengthType = null;
                foreach (LengthType type in Enum.GetValues(typeof(LengthType)))
                {
                    if (lengthType == null && string.Equals(LengthProperties.GetSymbol(type), lengthSymbol.Trim(), StringComparison.Ordinal))
                        lengthType = type;
                }
                if (massType == null || lengthType == null)
                    return null;
                factor = Math.Pow(Units.MetersPer(lengthType.Value), 3) / Units.KilogramsPer(massType.Value);
                number = text.Substring(0, start);
            }
            double value;
            if (!double.TryParse(number.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return null;
            return value / factor;
        }
    }
}
