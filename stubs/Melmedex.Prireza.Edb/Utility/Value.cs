// Stand-in for the electronics layout database library's Value: a number or a number with its unit ("1.5mm",
// "10GHz", "0.2"), kept as the text it was given; ToDouble reads it in SI units. No native engine stands behind it,
// so there is no native handle.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Melmedex.Prireza.Edb.Utility
{
    public class Value
    {
        private static readonly Regex NumberWithUnit = new Regex(@"^\s*([-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?)\s*([A-Za-z%]*)\s*$");

        private readonly string text;
        private readonly double number;

        public Value(double val)
        {
            number = val;
            text = val.ToString("R", CultureInfo.InvariantCulture);
        }

        public Value(string val)
        {
            text = val ?? "";
            number = Parse(text);
        }

        public static implicit operator Value(double val)
        {
            return new Value(val);
        }

        public static implicit operator Value(string val)
        {
            return new Value(val);
        }

        /// <summary>
        /// The value in SI units (ToDouble), where a number is asked for.
        /// </summary>
        public static implicit operator double(Value val)
        {
            return val.ToDouble();
        }

        /// <summary>
        /// The value in SI units (metres, hertz, ohms, henries, farads); NaN when the text is no number.
        /// </summary>
        public double ToDouble()
        {
            return number;
        }

        public override string ToString()
        {
            return text;
        }

        /// <summary>
        /// The native engine's handle of the value: no engine stands behind this stand-in, so none.
        /// </summary>
        public IntPtr GetValueHandle(object context)
        {
            return IntPtr.Zero;
        }

        private static double Parse(string s)
        {
            Match m = NumberWithUnit.Match(s);
            if (!m.Success)
            {
                return double.NaN;
            }
            double val = double.Parse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            return val * UnitScale(m.Groups[4].Value);
        }

        // The factor to SI of a unit: the length units of layouts, else an SI prefix before a base unit.
        private static double UnitScale(string unit)
        {
            switch (unit.ToLowerInvariant())
            {
                case "":
                    return 1;
                case "mil":
                case "mils":
                    return 2.54e-5;
                case "in":
                case "inch":
                    return 0.0254;
                case "ft":
                    return 0.3048;
                case "m":
                case "meter":
                    return 1;
                case "cm":
                    return 1e-2;
                case "mm":
                    return 1e-3;
                case "um":
                case "micron":
                    return 1e-6;
                case "nm":
                    return 1e-9;
                case "%":
                    return 0.01;
            }
            foreach (string baseUnit in new[] { "ohm", "hz", "h", "f", "s", "v", "a", "w" })
            {
                if (unit.EndsWith(baseUnit, StringComparison.OrdinalIgnoreCase))
                {
                    string prefix = unit.Substring(0, unit.Length - baseUnit.Length);
                    switch (prefix)
                    {
                        case "": return 1;
                        case "f": return 1e-15;
                        case "p": return 1e-12;
                        case "n": return 1e-9;
                        case "u": return 1e-6;
                        case "m": return 1e-3;
                        case "k": case "K": return 1e3;
                        case "M": case "meg": case "Meg": return 1e6;
                        case "G": case "g": return 1e9;
                        case "T": case "t": return 1e12;
                    }
                }
            }
            return 1;
        }
    }
}
