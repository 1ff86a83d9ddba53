using System;

namespace OblaLio.Numeric
{
    /// <summary>
    /// How lengths are shown: the unit, its scale and the places after the decimal point, and
    /// the precision of angles shown beside them.
    /// </summary>
    [Serializable]
    public class LengthProperties
    {
        // Fields, not auto-properties: the document serializer writes each field by its name.
        private LengthType type;
        private LengthScale lengthScale;
        private int decimalPlaces = 3;
        private bool trailingZeros;
        private int angularPrecision = 2;
        private bool angularTrailingZeros;
        private double minorTickInterval;
        private int minorsInMajor;
        private int largestDenominator;
        private bool symbolDisplay = true;
        private bool annotationSymbolDisplay = true;
        private string secondSymbol = string.Empty;
        private string fractionSeparator = " ";

        public LengthType Type { get { return type; } set { type = value; } }
        public LengthScale LengthScale { get { return lengthScale; } set { lengthScale = value; } }
        public int DecimalPlaces { get { return decimalPlaces; } set { decimalPlaces = value; } }
        public bool TrailingZeros { get { return trailingZeros; } set { trailingZeros = value; } }
        public int AngularPrecision { get { return angularPrecision; } set { angularPrecision = value; } }
        public bool AngularTrailingZeros { get { return angularTrailingZeros; } set { angularTrailingZeros = value; } }
        /// <summary>The grid spacing, in metres; 0 when none is set.</summary>
        public double MinorTickInterval { get { return minorTickInterval; } set { minorTickInterval = value; } }
        /// <summary>The minor grid lines to one major one; 0 when none is set.</summary>
        public int MinorsInMajor { get { return minorsInMajor; } set { minorsInMajor = value; } }
        /// <summary>The largest denominator of lengths shown as fractions (1 1/2"); 0 shows decimals.</summary>
        public int LargestDenominator { get { return largestDenominator; } set { largestDenominator = value; } }

        /// <summary>Whether lengths are shown as fractions.</summary>
        public bool IsFractional
        {
            get { return LargestDenominator > 0; }
        }

        /// <summary>Whether lengths are shown in metres or feet in the large length scale.</summary>
        public bool IsMetersOrFeetInLargeLengthScale
        {
            get { return (Type == LengthType.Meter || Type == LengthType.Foot) && LengthScale == LengthScale.Large; }
        }

        /// <summary>Whether values show their unit symbol.</summary>
        public bool SymbolDisplay { get { return symbolDisplay; } set { symbolDisplay = value; } }
        /// <summary>Whether the values of annotations (dimensions, notes) show their unit symbol.</summary>
        public bool AnnotationSymbolDisplay { get { return annotationSymbolDisplay; } set { annotationSymbolDisplay = value; } }

        public LengthProperties()
        {
        }

        /// <summary>
        /// Properties with every setting given. The factor follows from the type (Factor is shown
        /// units per metre of the type), so it is not kept apart from it.
        /// </summary>
        public LengthProperties(LengthScale lengthScale, LengthType type, double factor, bool symbolDisplay,
            bool annotationSymbolDisplay, bool trailingZeros, string symbol, string secondSymbol, string fractionSeparator,
            int decimalPlaces, int largestDenominator, int minorsInMajor, int angularPrecision, bool angularTrailingZeros)
        {
            this.lengthScale = lengthScale;
            this.type = type;
            this.symbolDisplay = symbolDisplay;
            this.annotationSymbolDisplay = annotationSymbolDisplay;
            this.trailingZeros = trailingZeros;
            this.symbol = symbol;
            this.secondSymbol = secondSymbol;
            this.fractionSeparator = fractionSeparator;
            this.decimalPlaces = decimalPlaces;
            this.largestDenominator = largestDenominator;
            this.minorsInMajor = minorsInMajor;
            this.angularPrecision = angularPrecision;
            this.angularTrailingZeros = angularTrailingZeros;
        }

        /// <summary>Shown units per metre.</summary>
        public double Factor
        {
            get { return 1.0 / Units.MetersPer(Type); }
        }

        private string symbol;

        /// <summary>
        /// The symbol shown after lengths: the unit's own until one is set (the options and the
        /// units journal set their own, which may be empty).
        /// </summary>
        public string Symbol
        {
            get { return symbol ?? GetSymbol(Type); }
            set { symbol = value; }
        }

        /// <summary>The symbol of the smaller unit of lengths shown in two units (the inches of feet and inches); empty for none.</summary>
        public string SecondSymbol { get { return secondSymbol; } set { secondSymbol = value; } }

        /// <summary>What stands between the whole number and the fraction of a length shown as a fraction (1 1/2).</summary>
        public string FractionSeparator { get { return fractionSeparator; } set { fractionSeparator = value; } }

        /// <summary>The symbol of the length unit raised to <paramref name="power"/>: mm² for 2, mm³ for 3.</summary>
        public string FormatSymbol(int power)
        {
            return Symbol + Length.PowerSuffix(power);
        }

        public LengthProperties CreateLocalCopy()
        {
            var copy = new LengthProperties();
            copy.CopyFrom(this);
            return copy;
        }

        public void CopyFrom(LengthProperties other)
        {
            Type = other.Type;
            LengthScale = other.LengthScale;
            DecimalPlaces = other.DecimalPlaces;
            TrailingZeros = other.TrailingZeros;
            AngularPrecision = other.AngularPrecision;
            AngularTrailingZeros = other.AngularTrailingZeros;
            MinorTickInterval = other.MinorTickInterval;
            MinorsInMajor = other.MinorsInMajor;
            LargestDenominator = other.LargestDenominator;
            SymbolDisplay = other.SymbolDisplay;
            AnnotationSymbolDisplay = other.AnnotationSymbolDisplay;
            symbol = other.symbol;
            SecondSymbol = other.SecondSymbol;
            FractionSeparator = other.FractionSeparator;
        }

        /// <summary>
        /// Metric symbols: the default (millimetre), metre, the large (centimetre), small
        /// (micrometre) and extra small (nanometre) scales, and kilometre.
        /// </summary>
        public static readonly string[] MetricSymbols = { "mm", "m", "cm", "µm", "nm", "km" };

        /// <summary>
        /// Imperial symbols: inch, foot, yard, mil (extra small scale) and mile.
        /// </summary>
        public static readonly string[] ImperialSymbols = { "in", "ft", "yd", "mil", "mi" };

        /// <summary>
        /// The imperial symbols in their alternate form: inch and foot as marks.
        /// </summary>
        public static readonly string[] AlternateImperialSymbols = { "\"", "'", "yd", "mil", "mi" };

        /// <summary>
        /// Whether the symbol is written as an inch or foot mark.
        /// </summary>
        public bool IsAlternateSymbol
        {
            get { return Symbol == AlternateImperialSymbols[0] || Symbol == AlternateImperialSymbols[1]; }
        }

        public static string GetSymbol(LengthType type)
        {
            switch (type)
            {
                case LengthType.Meter: return "m";
                case LengthType.Centimeter: return "cm";
                case LengthType.Millimeter: return "mm";
                case LengthType.Micrometer: return "µm";
                case LengthType.Nanometer: return "nm";
                case LengthType.Kilometer: return "km";
                case LengthType.Inch: return "in";
                case LengthType.Foot:
                case LengthType.FeetAndInches: return "ft";
                case LengthType.Mil: return "mil";
                case LengthType.Yard: return "yd";
                case LengthType.Mile: return "mi";
                case LengthType.Angstroms: return "Å";
                case LengthType.SystemUnits: return "m";
                default: throw new ArgumentOutOfRangeException(nameof(type));
            }
        }
    }
}
